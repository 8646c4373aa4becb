using System;
using System.Threading;
using SoldeRo.Consumers;
using SoldeRo.Lists;
using Launcher.Attributes;
using Launcher.Exporters;
using Launcher.Structs;
using Launcher.Wrappers;
using Resolver = SoldeRo.Resolver;

namespace SoldeRo.Rules
{
    /// <summary>
    /// The optional prepare step of a launch: gets the prepare program, starts it and follows its
    /// window, reporting status and progress to the form.
    /// </summary>
    internal class ReaderSingletonRule
    {
        private readonly Resolver.Reponse form;

        private readonly ModelTagStruct file;

        private readonly Action<string> status;

        private readonly Action<int, int> progress;

        internal ReaderSingletonRule(Resolver.Reponse form, ModelTagStruct file, Action<string> status, Action<int, int> progress)
        {
            this.form = form;
            this.file = file;
            this.status = status;
            this.progress = progress;
        }

        /// <summary>
        /// Returns the count of files got; on failure the download error is shown over the form and
        /// nothing is started.
        /// </summary>
        internal int Run()
        {
            progress(0, 100);
            MerchantReaderList merchantReaderList = new MerchantReaderList();
            merchantReaderList.SetProgressHandler(value => progress(value, 100));
            int count = merchantReaderList.Download(file, true, status, true, string.Empty);
            if (count <= 0)
            {
                Method.GetInstance().ShowError(ContextConsumer.smethod_0(31320), form);
                return count;
            }
            Tag.StartProcess(file.GetLocalPath());
            InvocationWatcherExporter watcher = new InvocationWatcherExporter(progress);
            watcher.Start();
            while (watcher.IsRunning())
            {
                Thread.Sleep(100);
            }
            if (watcher.GetErrorMessage() != string.Empty)
            {
                status(watcher.GetErrorMessage());
            }
            return count;
        }
    }
}
