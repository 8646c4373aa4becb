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
        internal static ServiceConfigurationPool smethod_0()
        {
            if (instance == null)
            {
                instance = new ServiceConfigurationPool();
            }

            return instance;
        }

        internal static void smethod_1()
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

            int num = SpecificationWatcherExporter.smethod_4(ObserverConsumer.string_1);
            if (num > 0)
            {
                if(Method.smethod_0().AskQuestion(ContextConsumer.smethod_0(24798)))
                {
                    SpecificationWatcherExporter.smethod_2(ObserverConsumer.string_1, num);
                }
                else
                {
                    SpecificationWatcherExporter.smethod_0();

                    return;
                }
            }
            SpecificationWatcherExporter.smethod_3(ObserverConsumer.string_1);
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
        }

        private void Release()
        {
            SpecificationWatcherExporter.smethod_1(ObserverConsumer.string_1);
        }

        internal string method_1()
        {
            return executablePath;
        }

        internal void method_2(Form form_0)
        {
            if (applicationContext.MainForm == null)
            {
                Lists.FacadeReaderList.ManageReader(true);

                applicationContext.MainForm = form_0;
                Application.Run(form_0);
            }
            else
            {
                applicationContext.MainForm = form_0;
                form_0.ShowDialog();
            }
        }

        internal void method_3(Form form_0)
        {
            if (form_0.InvokeRequired)
            {
                form_0.Invoke(new Action<Form>(this.method_3), new object[]
                {
                    form_0
                });
                return;
            }

            form_0.Close();
            form_0.Dispose();
        }

        internal void method_4(Form form_0, Form form_1)
        {
            if (form_0.InvokeRequired)
            {
                form_0.Invoke(new Action<Form, Form>(this.method_4), new object[]
                {
                    form_0,
                    form_1
                });

                return;
            }

            applicationContext.MainForm = form_1;
            method_3(form_0);
            form_1.Show();
        }

        private Assembly OnAssemblyResolve(object object_0, ResolveEventArgs resolveEventArgs_0)
        {
            try
            {
                if (GetEmbeddedAssembly(resolveEventArgs_0.Name.Split(new char[]
                {
                    ','
                })[0]) is byte[] bytes)
                {
                    return Assembly.Load(bytes);
                }
            }
            catch (Exception ex)
            {
                ParserTagStruct.smethod_0().method_1(ContextConsumer.smethod_0(24879));
                ParserTagStruct.smethod_0().method_0(ex);
            }

            return null;
        }

        private static byte[] GetEmbeddedAssembly(string string_1)
        {
            if (string_1 == ContextConsumer.smethod_0(24839))
            {
                return Resources.OrderParameter();
            }

            if (string_1 == ContextConsumer.smethod_0(25071))
            {
                return Resources.ForgotParameter();
            }

            if (string_1 == ContextConsumer.smethod_0(25083))
            {
                return Resources.AwakeParameter();
            }

            if (string_1 == ContextConsumer.smethod_0(25035))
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
