using System;

namespace Launcher.Structs
{
    /// <summary>
    /// The program's log. Messages and exceptions go to the console with the time they were written.
    /// </summary>
    internal class ParserTagStruct
    {
        private static ParserTagStruct instance;

        internal static ParserTagStruct GetInstance()
        {
            if (instance == null)
            {
                instance = new ParserTagStruct();
            }
            return instance;
        }

        private ParserTagStruct()
        {
        }

        internal void LogException(Exception exception)
        {
            Log(exception.ToString());
        }

        internal void Log(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + message);
        }
    }
}
