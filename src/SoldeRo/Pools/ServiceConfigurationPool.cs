/*
 * Owns application-wide startup state: the executable path, the ApplicationContext whose MainForm
 * records the current window, a pid file for the running copy, and a resolver that serves four
 * assemblies from embedded resources. GetInstance builds the single instance. Its constructor
 * first deals with any other launcher process found by instanceName, asking the user whether to
 * end it. Forms are shown, closed and swapped through ShowForm, CloseForm and ReplaceMainForm; the
 * last two marshal to the form's UI thread when called from another thread. ReleaseInstance
 * deletes the pid file and clears the instance.
 */
using System;
using System.Windows.Forms;
using Launcher.Exporters;
using SoldeRo.Algorithms;
using SoldeRo.Consumers;
using System.Reflection;
using SoldeRo.Properties;
using Launcher.Attributes;
using Launcher.Structs;

namespace SoldeRo.Pools
{
    class ServiceConfigurationPool
    {
        internal static ServiceConfigurationPool GetInstance()
        {
            if (instance == null)
            {
                instance = new ServiceConfigurationPool();
            }

            return instance;
        }

        internal static void ReleaseInstance()
        {
            if (instance != null)
            {
                instance.Release();
                instance = null;
            }
        }

        private ServiceConfigurationPool()
        {
            executablePath = Application.ExecutablePath;
            applicationContext = new ApplicationContext();

            // A positive id means another process is registered under instanceName.
            int runningProcessId = SpecificationWatcherExporter.GetRunningProcessId(ObserverConsumer.instanceName);
            if (runningProcessId > 0)
            {
                // Yes ends that process and removes its pid file. No ends this process, so the pid
                // file and resolver are never set up.
                if(Method.GetInstance().AskQuestion(ContextConsumer.smethod_0(24798)))
                {
                    SpecificationWatcherExporter.KillProcessAndDeletePidFile(ObserverConsumer.instanceName, runningProcessId);
                }
                else
                {
                    SpecificationWatcherExporter.KillCurrentProcess();

                    return;
                }
            }
            SpecificationWatcherExporter.WritePidFile(ObserverConsumer.instanceName);
            // Registered after the pid file is written. It is consulted only for assemblies the
            // runtime cannot locate by itself.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        }

        private void Release()
        {
            SpecificationWatcherExporter.DeletePidFile(ObserverConsumer.instanceName);
        }

        internal string GetExecutablePath()
        {
            return executablePath;
        }

        /// <summary>
        /// The first call starts the message loop with Application.Run and blocks until that form
        /// closes. Later calls show the form modally and also block until it closes.
        /// </summary>
        internal void ShowForm(Form form)
        {
            if (applicationContext.MainForm == null)
            {
                Lists.FacadeReaderList.SetUseCustomDialogs(true);

                applicationContext.MainForm = form;
                Application.Run(form);
            }
            else
            {
                applicationContext.MainForm = form;
                form.ShowDialog();
            }
        }

        internal void CloseForm(Form form)
        {
            if (form.InvokeRequired)
            {
                // Re-enters on the form's own thread and returns, so Close and Dispose run there.
                form.Invoke(new Action<Form>(this.CloseForm), new object[]
                {
                    form
                });
                return;
            }

            form.Close();
            form.Dispose();
        }

        internal void ReplaceMainForm(Form currentForm, Form nextForm)
        {
            if (currentForm.InvokeRequired)
            {
                currentForm.Invoke(new Action<Form, Form>(this.ReplaceMainForm), new object[]
                {
                    currentForm,
                    nextForm
                });

                return;
            }

            // MainForm is switched before the current form is closed and disposed. The next form
            // is then shown non-modally.
            applicationContext.MainForm = nextForm;
            CloseForm(currentForm);
            nextForm.Show();
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                if (GetEmbeddedAssembly(args.Name.Split(new char[]
                {
                    ','
                })[0]) is byte[] bytes)
                {
                    return Assembly.Load(bytes);
                }
            }
            catch (Exception ex)
            {
                // Load errors are logged and reported as unresolved instead of propagating.
                ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(24879));
                ParserTagStruct.GetInstance().LogException(ex);
            }

            return null;
        }

        /// <summary>
        /// Maps four looked-up names to resource bytes; any other name returns null.
        /// </summary>
        private static byte[] GetEmbeddedAssembly(string assemblyName)
        {
            if (assemblyName == ContextConsumer.smethod_0(24839))
            {
                return Resources.OrderParameter();
            }

            if (assemblyName == ContextConsumer.smethod_0(25071))
            {
                return Resources.ForgotParameter();
            }

            if (assemblyName == ContextConsumer.smethod_0(25083))
            {
                return Resources.AwakeParameter();
            }

            if (assemblyName == ContextConsumer.smethod_0(25035))
            {
                return Resources.TestParameter();
            }

            return null;
        }

        internal static bool QueryAttribute()
        {
            return true;
        }

        internal static bool CountAttribute()
        {
            return false;
        }

        private static ServiceConfigurationPool instance;

        private string executablePath;

        private ApplicationContext applicationContext ;
    }
}
