// Stand-in for the game client. It connects to the launcher's named pipe, reads the packed launch
// data (a length-prefixed block whose bytes were XORed forward with their successor), unpacks
// the tagged fields and writes them to its output and to GameClient.txt beside itself.
using System;
using System.IO;
using System.IO.Pipes;
using System.Text;

internal static class Program
{
    private static int Main(string[] args)
    {
        using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", args.Length > 0 ? args[0] : "21812", PipeDirection.InOut))
        {
            pipe.Connect(10000);
            BinaryReader reader = new BinaryReader(pipe);
            byte[] data = reader.ReadBytes(reader.ReadInt32());
            for (int i = data.Length - 2; i >= 0; i--)
            {
                data[i] = (byte)(data[i] ^ data[i + 1]);
            }
            StringBuilder text = new StringBuilder();
            BinaryReader fields = new BinaryReader(new MemoryStream(data));
            for (int tag = fields.ReadInt32(); tag != 100; tag = fields.ReadInt32())
            {
                string value;
                switch (tag)
                {
                    case 0:
                    case 2:
                        value = Encoding.ASCII.GetString(fields.ReadBytes(fields.ReadInt32()));
                        break;
                    case 1:
                        value = fields.ReadUInt16().ToString();
                        break;
                    default:
                        value = fields.ReadInt32().ToString();
                        break;
                }
                text.AppendLine(tag + "=" + value);
            }
            Console.Write(text);
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GameClient.txt"), text.ToString());
        }
        return 0;
    }
}
