using System;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using SoldeRo.Common;
using SoldeRo.Consumers;
using SoldeRo.Serialization;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Classes;
using Launcher.Structs;
using Launcher.Templates;

namespace SoldeRo.Candidates
{
    /// <summary>
    /// The first start-up step: shows the splash while it gets the launch data from the URLs in
    /// ObserverConsumer.list_0, and goes on only when the data is valid.
    /// </summary>
    internal class WatcherReponseCandidate : SchemaIndexerClass
    {
        private ListReponseAnnotation splash;

        internal static WatcherReponseCandidate smethod_0()
        {
            return new WatcherReponseCandidate();
        }

        private WatcherReponseCandidate()
        {
        }

        protected override Mapper vmethod_0()
        {
            splash = new ListReponseAnnotation(new Action<CollectionInstanceTemplate>(Load), new object[0]);
            return splash;
        }

        internal override bool vmethod_1()
        {
            HelperMethodDeSerializer data = Method.smethod_0().ViewParameter();
            return data != null && data.IsValid();
        }

        /// <summary>
        /// The first URL whose JSON is valid launch data wins. When none is, the failure is shown
        /// on the splash.
        /// </summary>
        private void Load(CollectionInstanceTemplate context)
        {
            foreach (string url in ObserverConsumer.list_0)
            {
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        webClient.Encoding = Encoding.UTF8;
                        HelperMethodDeSerializer data = JsonConvert.DeserializeObject<HelperMethodDeSerializer>(webClient.DownloadString(url));
                        if (data != null && data.IsValid())
                        {
                            Method.smethod_0().InvokeParameter(data);
                            return;
                        }
                    }
                }
                catch (Exception exception)
                {
                    ParserTagStruct.smethod_0().method_1(url);
                    ParserTagStruct.smethod_0().method_0(exception);
                }
            }
            splash.method_16(ContextConsumer.smethod_0(29196));
        }
    }
}
