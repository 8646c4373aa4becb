/*
 * Entry point for the launcher. It makes sure only one copy runs, then starts a scanner from an
 * assembly next to the executable. If the game data index file is present, it hands off to
 * ServiceConfigurationPool and PropertyInterceptorProperty. Failing to find, load or start the
 * scanner shows a message and exits with code 1, before the data file is checked. The startup
 * folder is stored in startupPath only when startup goes ahead.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Launcher.Attributes;
using Launcher.Wrappers;
using SoldeRo.Pools;
using Launcher.Structs;
using System.Reflection;
using SoldeRo.Consumers;
using System.IO;
using Launcher.Properties;

namespace SoldeRo.Candidates
{
    static class Singleton
    {
        [STAThread]
        static void Main()
        {
            // A second copy returns here with nothing else done.
            if (!AcquireSingleInstance())
            {
                return;
            }
            string scannerPath = Path.Combine(Application.StartupPath, "GameGuard.dll");
            if (File.Exists(scannerPath))
            {
                try
                {
                    Assembly scannerAssembly = Assembly.LoadFile(scannerPath);
                    // Looks up the type by its plain name and calls its public, static,
                    // parameterless StartScanning method before anything else runs.
                    Type autoProgramScannerType = scannerAssembly.GetType("AutoProgramScanner");
                    if (autoProgramScannerType != null)
                    {
                        MethodInfo startScanningMethod = autoProgramScannerType.GetMethod("StartScanning", BindingFlags.Public | BindingFlags.Static);
                        if (startScanningMethod != null)
                        {
                            startScanningMethod.Invoke(null, null);
                        }
                        else
                        {
                            MessageBox.Show("메서드에러 : 관리자 문의 해주세요");
                            Environment.Exit(1);
                        }
                    }
                    else
                    {
                        MessageBox.Show("타입에러 : 관리자 문의 해주세요");
                        Environment.Exit(1);
                    }
                }
                catch (Exception ex)
                {
                    // Also reached when StartScanning itself throws, since Invoke wraps that
                    // exception.
                    MessageBox.Show("로드에러: 관리자 문의 해주세요" + ex.Message);

                    Environment.Exit(1);
                }
            }
            else
            {
                MessageBox.Show("에러: 관리자 문의 해주세요");
                Environment.Exit(1);
            }

            if (File.Exists(Path.Combine(Application.StartupPath, "Sprite.idx")))
            {
                startupPath = Application.StartupPath;

                // Runs before RunSteps, so the pid file and the assembly resolver are in place by
                // then.
                ServiceConfigurationPool.GetInstance();

                PropertyInterceptorProperty.GetInstance().RunSteps();
            }

            else
            {
                MessageBox.Show(ContextConsumer.smethod_0(25258));

                return;
            }
        }

        internal static string startupPath;

        private static bool AcquireSingleInstance()
        {
            // Asks to own the named mutex at creation; createdNew is false when another process
            // already holds it. The Mutex is kept in a static field so it stays referenced while
            // the process runs.
            instanceMutex = new Mutex(true, ContextConsumer.smethod_0(25358), out bool createdNew);

            if (createdNew)
            {
                // Runs only on the path that goes on to show windows, and before any window
                // exists, which SetCompatibleTextRenderingDefault requires.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            else
            {
                MessageBox.Show(ContextConsumer.smethod_0(25366));
                
                // No message loop is running yet, so the false return is what actually stops Main.
                Application.Exit();
            }

            return createdNew;
        }

        internal static bool StartAttribute()
        {
            return true;
        }

        internal static bool AwakeAttribute()
        {
            return false;
        }

        private static Mutex instanceMutex ;
    }

}
