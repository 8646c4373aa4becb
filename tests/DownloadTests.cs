using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Launcher.Structs;
using SoldeRo.Consumers;
using SoldeRo.Lists;
using SoldeRo.Rules;
using Xunit;

namespace SoldeRo.Tests
{
    public class DownloadTests
    {
        private static byte[] Zip(string name, string text)
        {
            MemoryStream memory = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(memory))
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                zip.Write(bytes, 0, bytes.Length);
            }
            return memory.ToArray();
        }

        [Fact]
        public void ZipIsDownloadedWithProgressAndUnpackedIntoTheGameFolder()
        {
            string game = Support.UseGameFolder();
            using (DataServer server = new DataServer())
            {
                server.Files["data.zip"] = Zip("data/Map.idx", "maps");
                List<int> progress = new List<int>();
                MerchantReaderList downloader = new MerchantReaderList();
                downloader.SetProgressHandler(progress.Add);
                ModelTagStruct file = new ModelTagStruct { PostMethod = "data.zip", FindMethod = DataServer.BaseUrl + "data.zip", SetupMethod = "ZIP" };
                Assert.Equal(1, downloader.Download(file, true, null, true, string.Empty));
                Assert.Equal("maps", File.ReadAllText(Path.Combine(game, "data", "Map.idx")));
                Assert.Contains(100, progress);
            }
        }

        [Fact]
        public void FileMissingOnTheServerCountsNoFile()
        {
            Support.UseGameFolder();
            using (new DataServer())
            {
                ModelTagStruct file = new ModelTagStruct { PostMethod = "gone.zip", FindMethod = DataServer.BaseUrl + "gone.zip", SetupMethod = "ZIP" };
                Assert.Equal(0, new MerchantReaderList().Download(file, true, null, true, string.Empty));
            }
        }

        [Fact]
        public void ExistingFileIsKeptUnlessReplaced()
        {
            string game = Support.UseGameFolder();
            File.WriteAllText(Path.Combine(game, "client"), "old");
            using (DataServer server = new DataServer())
            {
                server.Files["client"] = Encoding.ASCII.GetBytes("new");
                ModelTagStruct file = new ModelTagStruct { PostMethod = "client", FindMethod = DataServer.BaseUrl + "client", SetupMethod = "FILE" };
                Assert.Equal(1, new MerchantReaderList().Download(file, false, null, true, string.Empty));
                Assert.Equal("old", File.ReadAllText(Path.Combine(game, "client")));
                Assert.Equal(1, new MerchantReaderList().Download(file, true, null, true, string.Empty));
                Assert.Equal("new", File.ReadAllText(Path.Combine(game, "client")));
            }
        }

        [Fact]
        public void PrepareStepStartsTheProgramAndPutsTheWatchersErrorInTheStatus()
        {
            Support.UseGameFolder();
            using (DataServer server = new DataServer())
            {
                // Any assembly is a program that Mono starts; this one has no entry point and ends.
                server.Files["prepare.exe"] = File.ReadAllBytes(typeof(DownloadTests).Assembly.Location);
                List<string> status = new List<string>();
                ModelTagStruct file = new ModelTagStruct { PostMethod = "prepare.exe", FindMethod = DataServer.BaseUrl + "prepare.exe", SetupMethod = "FILE" };
                Assert.Equal(1, new ReaderSingletonRule(null, file, status.Add, (value, maximum) => { }).Run());
                Assert.Equal(string.Format(ContextConsumer.smethod_0(32347), 1), status[status.Count - 1]);
            }
        }
    }
}
