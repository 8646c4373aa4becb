using System.IO;
using System.Windows.Forms;
using Launcher.Wrappers;
using Microsoft.Win32;
using Xunit;

namespace SoldeRo.Tests
{
    public class GameFolderTests
    {
        [Fact]
        public void FileBesideTheLauncherGivesTheFolderAndStoresIt()
        {
            string marker = Application.StartupPath + "32314";
            File.WriteAllText(marker, string.Empty);
            try
            {
                Support.SetStatic(typeof(Map), "gamePath", string.Empty);
                string expected = Path.GetDirectoryName(marker);
                Assert.Equal(expected, Map.GetGamePath());
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey("32270"))
                {
                    Assert.Equal(expected, key.GetValue("32281"));
                }
            }
            finally
            {
                File.Delete(marker);
            }
        }

        [Fact]
        public void StoredValueGivesTheFolderWithoutTheFile()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("32462"))
            {
                key.SetValue("32473", "/games/stored");
            }
            try
            {
                Support.SetStatic(typeof(Map), "gamePath", string.Empty);
                Assert.Equal("/games/stored", Map.GetGamePath());
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree("32462");
            }
        }

        [Fact]
        public void ParentPathIsTheGameFolderCutAtItsLastPart()
        {
            string parent = Path.GetTempPath().TrimEnd('/');
            Support.SetStatic(typeof(Map), "gamePath", parent + "32460game");
            Support.SetStatic(typeof(Map), "parentPath", string.Empty);
            Assert.Equal(parent, Map.GetParentPath());
        }
    }
}
