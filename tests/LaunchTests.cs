using System;
using System.IO;
using System.IO.Compression;
using System.IO.Pipes;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Launcher.Annotations;
using Launcher.Exceptions;
using Launcher.Properties;
using Launcher.Structs;
using SoldeRo.Filter;
using SoldeRo.Serialization;
using Xunit;

namespace SoldeRo.Tests
{
    public class LaunchTests
    {
        /// <summary>
        /// The packed launch data that a launch builds for a server, unpacked as the client does.
        /// </summary>
        private static BinaryReader Unpack(byte[] packed)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(packed));
            byte[] data = reader.ReadBytes(reader.ReadInt32());
            ImporterInterceptorProperty.XorBackward(data);
            return new BinaryReader(new MemoryStream(data));
        }

        private static byte[] Build(HelperMethodDeSerializer data, int server)
        {
            TestReponseAnnotation settings = data.PrintParameter[0];
            CandidateWatcherException launch = CandidateWatcherException.Create(null, settings, string.Empty, false, server);
            return (byte[])Support.Call(launch, "BuildLaunchData", settings.CountParameter[server]);
        }

        [Fact]
        public void LaunchDataCarriesTheChosenServerAndTheClientName()
        {
            Support.UseGameFolder();
            BinaryReader fields = Unpack(Build(Support.UseData(), 0));
            Assert.Equal(0, fields.ReadInt32());
            Assert.Equal("10.1.2.3", Encoding.ASCII.GetString(fields.ReadBytes(fields.ReadInt32())));
            Assert.Equal(1, fields.ReadInt32());
            Assert.Equal(7000, fields.ReadUInt16());
            Assert.Equal(2, fields.ReadInt32());
            Assert.Equal("client", Encoding.ASCII.GetString(fields.ReadBytes(fields.ReadInt32())));
            Assert.Equal(3, fields.ReadInt32());
            Assert.Equal((int)TestReponseAnnotation.T.FILE, fields.ReadInt32());
        }

        [Fact]
        public void PortThatIsNoNumberFails()
        {
            Support.UseGameFolder();
            Assert.Throws<FormatException>(() => Build(Support.UseData(), 1));
        }

        private static string Encrypt(string text, string key)
        {
            MemoryStream packed = new MemoryStream();
            byte[] raw = Encoding.UTF8.GetBytes(text);
            packed.Write(BitConverter.GetBytes(raw.Length), 0, 4);
            using (GZipStream gzip = new GZipStream(packed, CompressionMode.Compress, true))
            {
                gzip.Write(raw, 0, raw.Length);
            }
            byte[] inner = Encoding.ASCII.GetBytes(Convert.ToBase64String(packed.ToArray()));
            byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(key));
            byte[] aesKey = new byte[32];
            Array.Copy(hash, 0, aesKey, 0, 16);
            Array.Copy(hash, 0, aesKey, 15, 16);
            RijndaelManaged aes = new RijndaelManaged { Key = aesKey, Mode = CipherMode.ECB };
            return Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(inner, 0, inner.Length));
        }

        [Fact]
        public void StartServesTheDataOnThePipeWritesTheConfigAndFollowsTheClient()
        {
            string game = Support.UseGameFolder();
            HelperMethodDeSerializer data = Support.UseData();
            // Config builds its file path from the game folder once; it is built again here.
            typeof(Config).TypeInitializer.Invoke(null, null);
            File.WriteAllText(game + "25313data.zip", Encrypt("[A]\r\nB = 12\r\n@", "key"));
            string pidFile = data.VerifyParameter.GetLocalPath();
            string configFile = Environment.GetFolderPath(Environment.SpecialFolder.Templates) + "25143data.zip";
            File.Delete(configFile);
            byte[] payload = { 1, 2, 3 };
            new SystemConfigFilter("/bin/true", new IndexerReponseCandidate(pidFile), payload, string.Empty).Start();
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "21812", PipeDirection.InOut))
            {
                pipe.Connect(5000);
                Assert.Equal(payload, new BinaryReader(pipe).ReadBytes(payload.Length));
            }
            Assert.True(int.Parse(File.ReadAllText(pidFile)) > 0);
            // The 8-byte header, one byte for each of the 12 coded characters (letters are not
            // coded), then 4 zero bytes and the 132 bytes of Identifier.
            Assert.Equal(8 + 12 + 136, File.ReadAllBytes(configFile).Length);
        }

        [Fact]
        public void StartWithoutTheConfigStillServesAndFollowsTheClient()
        {
            Support.UseGameFolder();
            HelperMethodDeSerializer data = Support.UseData();
            typeof(Config).TypeInitializer.Invoke(null, null);
            string pidFile = data.VerifyParameter.GetLocalPath();
            File.Delete(pidFile);
            byte[] payload = { 1, 2, 3 };
            using (Timer closer = new Timer { Interval = 200 })
            {
                closer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(form => form.Close());
                // Closes the error box that the missing file brings up.
                closer.Start();
                new SystemConfigFilter("/bin/true", new IndexerReponseCandidate(pidFile), payload, string.Empty).Start();
            }
            using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", "21812", PipeDirection.InOut))
            {
                pipe.Connect(5000);
                Assert.Equal(payload, new BinaryReader(pipe).ReadBytes(payload.Length));
            }
            Assert.True(int.Parse(File.ReadAllText(pidFile)) > 0);
        }
    }
}
