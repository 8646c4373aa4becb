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

        internal static PropertyInterceptorProperty GetInstance()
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

        internal void RunSteps()
        {
            try
            {
                using (List<SchemaIndexerClass>.Enumerator enumerator = PropertyInterceptorProperty.candidates.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        SchemaIndexerClass current = enumerator.Current;
                        // Each step runs ShowForm first. ShouldContinue then decides whether the
                        // remaining steps run.
                        current.ShowForm();
                        if (!current.ShouldContinue())
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the sequence. The message and the exception are logged, and a
                // notice is reported through ShowError.
                ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(29228));
                ParserTagStruct.GetInstance().LogException(ex);
                Method.GetInstance().ShowError(ContextConsumer.smethod_0(29196));
            }
            finally
            {
                // This runs whether the steps succeeded, stopped early or threw. Its own
                // exceptions are ignored so they cannot escape RunSteps.
                var elController = Method.GetInstance().GetLaunchData();
                if (elController != null && elController.VerifyParameter != null)
                {
                    try
                    {
                        elController.VerifyParameter.DeleteLocalFile();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        static PropertyInterceptorProperty()
        {
            // The list order is the execution order. Mock's ShouldContinue returns false, so it is the
            // last step that runs.
            PropertyInterceptorProperty.candidates = new List<SchemaIndexerClass>()
            {
                WatcherReponseCandidate.Create(),
                SoldeRo.Candidates.Mock.Create()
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
