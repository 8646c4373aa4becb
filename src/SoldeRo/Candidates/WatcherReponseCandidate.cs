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
    /// ObserverConsumer.dataUrls, and goes on only when the data is valid.
    /// </summary>
    internal class WatcherReponseCandidate : SchemaIndexerClass
    {
        private ListReponseAnnotation splash;

        internal static WatcherReponseCandidate Create()
        {
            return new WatcherReponseCandidate();
        }

        private WatcherReponseCandidate()
        {
        }

        protected override Mapper CreateForm()
        {
            splash = new ListReponseAnnotation(new Action<CollectionInstanceTemplate>(Load), new object[0]);
            return splash;
        }

        internal override bool ShouldContinue()
        {
            HelperMethodDeSerializer data = Method.GetInstance().GetLaunchData();
            return data != null && data.IsValid();
        }

        /// <summary>
        /// The first URL whose JSON is valid launch data wins. When none is, the failure is shown
        /// on the splash.
        /// </summary>
        private void Load(CollectionInstanceTemplate context)
        {
            foreach (string url in ObserverConsumer.dataUrls)
            {
                try
                {
                    using (WebClient webClient = new WebClient())
                    {
                        webClient.Encoding = Encoding.UTF8;
                        HelperMethodDeSerializer data = JsonConvert.DeserializeObject<HelperMethodDeSerializer>(webClient.DownloadString(url));
                        if (data != null && data.IsValid())
                        {
                            Method.GetInstance().SetLaunchData(data);
                            return;
                        }
                    }
                }
                catch (Exception exception)
                {
                    ParserTagStruct.GetInstance().Log(url);
                    ParserTagStruct.GetInstance().LogException(exception);
                }
            }
            splash.ShowError(ContextConsumer.smethod_0(29196));
        }
    }
}
