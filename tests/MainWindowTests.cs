using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Launcher.Templates;
using SoldeRo.Bridges;
using SoldeRo.Candidates;
using SoldeRo.Common;
using SoldeRo.Lists;
using SoldeRo.Pools;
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
                Assert.Equal(new[] { "World - One", "World - Two" }, servers.GetItems());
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
                Assert.True(form.RunInBackground(context => { workThread = Thread.CurrentThread.ManagedThreadId; release.WaitOne(); }, new object[0], () => done = true, 5, 100));
                Assert.False(form.RunInBackground(context => { }, new object[0], () => { }, 5, 100));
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

        [Fact]
        public void ImagesHandedBackToTheirControlsStayUsable()
        {
            Support.UseData();
            using (Configuration window = new Configuration())
            {
                Broadcaster titleBar = (Broadcaster)window.Controls["titleBar"];
                titleBar.SetTitleImage(titleBar.GetTitleImage());
                titleBar.SetBackgroundImage(new Bitmap(4, 4));
                titleBar.SetBackgroundImage(titleBar.GetBackgroundImage());
                GetterSingletonBridge argumentsBox = (GetterSingletonBridge)window.Controls["argumentsBox"];
                argumentsBox.SetHoverImage(new Bitmap(4, 4));
                argumentsBox.SetHoverImage(argumentsBox.GetHoverImage());
                foreach (Bitmap image in new[] { titleBar.GetTitleImage(), titleBar.GetBackgroundImage(), argumentsBox.GetHoverImage() })
                {
                    using (Graphics graphics = Graphics.FromImage(new Bitmap(8, 8)))
                    {
                        graphics.DrawImage(image, 0, 0);
                    }
                }
            }
        }

        [Fact]
        public void ServerListPopupGrowsToItsFullHeightWhenTheIntervalIsLongerThanItsHeight()
        {
            Support.UseData();
            using (Configuration window = new Configuration())
            {
                ValInstanceTemplate servers = (ValInstanceTemplate)window.Controls["serverBox"];
                servers.SetDropDownInterval(100);
                using (Indexer popup = new Indexer(null, servers))
                {
                    Support.Call(popup, "Indexer_Shown", popup, EventArgs.Empty);
                    for (int i = 0; i < 100; i++)
                    {
                        Support.Call(popup, "GrowTimer_Tick", popup, EventArgs.Empty);
                    }
                    // Two rows of 30 px with a 1 px border: 2 * 31 + 2.
                    Assert.Equal(64, popup.Height);
                }
            }
        }
    }
}
