using System.Threading;
using System.Windows.Forms;
using Launcher.Templates;
using SoldeRo.Candidates;
using SoldeRo.Common;
using Xunit;

namespace SoldeRo.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowListsEveryServerOfTheData()
        {
            Support.UseData();
            using (Configuration window = new Configuration())
            {
                ValInstanceTemplate servers = (ValInstanceTemplate)window.Controls["serverBox"];
                Assert.Equal(new[] { "World - One", "World - Two" }, servers.method_4());
            }
        }

        [Fact]
        public void WorkRunsOffTheUiThreadThenDoneAndASecondWorkIsRefused()
        {
            using (Mapper form = new Mapper())
            using (ManualResetEvent release = new ManualResetEvent(false))
            {
                Assert.NotEqual(System.IntPtr.Zero, form.Handle);
                bool done = false;
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                int workThread = uiThread;
                Assert.True(form.method_8(context => { workThread = Thread.CurrentThread.ManagedThreadId; release.WaitOne(); }, new object[0], () => done = true, 5, 100));
                Assert.False(form.method_8(context => { }, new object[0], () => { }, 5, 100));
                release.Set();
                for (int i = 0; i < 200 && !done; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.True(done);
                Assert.NotEqual(uiThread, workThread);
            }
        }
    }
}
