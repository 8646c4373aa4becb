using System;

namespace Launcher.Structs
{
    /// <summary>
    /// The program's log. Messages and exceptions go to the console with the time they were written.
    /// </summary>
    internal class ParserTagStruct
    {
        private static ParserTagStruct instance;

        internal static ParserTagStruct smethod_0()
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

        internal void method_0(Exception exception)
        {
            method_1(exception.ToString());
        }

        internal void method_1(string message)
        {
            Console.Error.WriteLine(DateTime.Now.ToString("s") + " " + message);
        }
    }
}
