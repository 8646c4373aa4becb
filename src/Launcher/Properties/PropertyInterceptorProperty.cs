using SoldeRo.Candidates;
using SoldeRo.Consumers;
using Launcher.Attributes;
using Launcher.Classes;
using Launcher.Structs;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Launcher.Properties
{
    /// <summary>
    /// Runs the fixed start-up steps in list order.
    /// </summary>
    internal class PropertyInterceptorProperty
    {
        private static List<SchemaIndexerClass> candidates;
        private static PropertyInterceptorProperty instance;

        internal static PropertyInterceptorProperty smethod_0()
        {
            // Created on first call and reused after that.
            if (PropertyInterceptorProperty.instance == null)
            {
                PropertyInterceptorProperty.instance = new PropertyInterceptorProperty();
            }
            return PropertyInterceptorProperty.instance;
        }

        private PropertyInterceptorProperty()
        {
        }

        internal void method_0()
        {
            try
            {
                using (List<SchemaIndexerClass>.Enumerator enumerator = PropertyInterceptorProperty.candidates.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SchemaIndexerClass current = enumerator.Current;
                        // Each step runs method_0 first. vmethod_1 then decides whether the
                        // remaining steps run.
                        current.method_0();
                        if (!current.vmethod_1())
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the sequence. The message and the exception are logged, and a
                // notice is reported through method_3.
                ParserTagStruct.smethod_0().method_1(ContextConsumer.smethod_0(29228));
                ParserTagStruct.smethod_0().method_0(ex);
                Method.smethod_0().ShowError(ContextConsumer.smethod_0(29196));
            }
            finally
            {
                // This runs whether the steps succeeded, stopped early or threw. Its own
                // exceptions are ignored so they cannot escape method_0.
                var elController = Method.smethod_0().ViewParameter();
                if (elController != null && elController.VerifyParameter != null)
                {
                    try
                    {
                        elController.VerifyParameter.method_0();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        static PropertyInterceptorProperty()
        {
            // The list order is the execution order. Mock's vmethod_1 returns false, so it is the
            // last step that runs.
            PropertyInterceptorProperty.candidates = new List<SchemaIndexerClass>()
            {
                WatcherReponseCandidate.smethod_0(),
                SoldeRo.Candidates.Mock.smethod_0()
            };
        }

        internal static bool FillWrapper()
        {
            return true;
        }

        internal static bool InitWrapper()
        {
            return false;
        }
    }
}
