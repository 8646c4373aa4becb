/*
 * Runs one client launch as background work on the form. Launch hands Run to the form, and Run
 * then works through its steps. Unless the client mode is DEFAULT, Run first downloads the main
 * client files. It then makes sure the remote file named in the shared launch data is present at
 * its expected size, and may run the prepare rule. Last, it starts SystemConfigFilter with packed
 * server data and the launch arguments. Progress and status text go back to the form throughout,
 * and each failing step ends with ReportError.
 */
using System;
using System.IO;
using System.Threading;
using SoldeRo.Candidates;
using SoldeRo.Common;
using SoldeRo.Consumers;
using SoldeRo.Filter;
using SoldeRo.Lists;
using SoldeRo.Rules;
using SoldeRo.Serialization;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Structs;
using Launcher.Templates;
using Launcher.Wrappers;
using Resolver = SoldeRo.Resolver;

namespace Launcher.Exceptions
{
	/// <summary>
	/// Runs one launch of the client for the chosen server against the form. The steps are
	/// download, check, an optional prepare step, then start. Instances come only from Create.
	/// </summary>
	internal class CandidateWatcherException
	{
		/// <summary>
		/// Receives every status, progress and error update and runs the work, so all UI traffic
		/// goes through it.
		/// </summary>
		private Resolver.Reponse form;

		private string launchArguments;

		private TestReponseAnnotation settings;

		/// <summary>
		/// When true, Run executes ReaderSingletonRule between the file checks and the start.
		/// </summary>
		private bool prepare;

		/// <summary>
		/// Selects the server entry in settings.CountParameter whose address and port go into the
		/// launch data.
		/// </summary>
		private int serverIndex;

		internal static CandidateWatcherException Create(global::SoldeRo.Resolver.Reponse form, TestReponseAnnotation settings, string launchArguments, bool prepare, int serverIndex)
		{
			return new CandidateWatcherException(form, settings, launchArguments, prepare, serverIndex);
		}

		private CandidateWatcherException(global::SoldeRo.Resolver.Reponse form, TestReponseAnnotation settings, string launchArguments, bool prepare, int serverIndex)
		{
			this.form = form;
			this.launchArguments = launchArguments;
			this.settings = settings;
			this.prepare = prepare;
			this.serverIndex = serverIndex;
		}

		internal bool Launch()
		{
			// Run is handed to the form with OnCancel as the cancel action. OnLaunchStarted is called
			// only when RunInBackground reports success.
			if (form.RunInBackground(new Action<CollectionInstanceTemplate>(Run), new object[0], new Action(OnCancel), 5, 500))
			{
				form.OnLaunchStarted();
				return true;
			}
			return false;
		}

		private void SetProgress(int value, int maximum)
		{
			form.SetProgress(value, maximum);
		}

		/// <summary>
		/// Used as the download progress handler, so each value is shown against a maximum of 100.
		/// </summary>
		private void ReportProgress(int value)
		{
			SetProgress(value, 100);
		}

		private void SetStatus(string text)
		{
			form.SetStatus(text);
		}

		/// <summary>
		/// The status line is updated before the error is shown, so the form shows the message even
		/// after the dialog is dismissed.
		/// </summary>
		private void ReportError(string text)
		{
			SetStatus(text);
			Method.GetInstance().ShowError(text, form);
		}

		private void Run(CollectionInstanceTemplate template)
		{
			try
			{
				// In DEFAULT mode the main download is skipped, and Run goes straight to the
				// remote file check.
				if (settings.GetParameter.GetMode() != TestReponseAnnotation.T.DEFAULT)
				{
					if (!DownloadMainFiles())
					{
						ReportError(ContextConsumer.smethod_0(31320));
						return;
					}
					Thread.Sleep(500);
				}
				if (!EnsureRemoteFile())
				{
					// Clears the shared launch data before reporting, so later code does not keep
					// using the entry whose file could not be fetched.
					Method.GetInstance().SetLaunchData(null);
					ReportError(ContextConsumer.smethod_0(31245));
				}
				else
				{
					if (prepare)
					{
						new ReaderSingletonRule(form, settings.ReflectParameter, new Action<string>(SetStatus), new Action<int, int>(SetProgress)).Run();
						Thread.Sleep(500);
					}
					// Only the server at serverIndex is used, and the launch data is built for
					// that entry alone.
					FactoryMethodDeSerializer factoryMethodDeSerializer = settings.CountParameter[serverIndex];
					IndexerReponseCandidate indexerReponseCandidate = new IndexerReponseCandidate(Method.GetInstance().GetLaunchData().VerifyParameter.GetLocalPath());
					new SystemConfigFilter(settings.GetParameter.GetLocalPath(), indexerReponseCandidate, BuildLaunchData(factoryMethodDeSerializer), launchArguments).Start();
					SetStatus(ContextConsumer.smethod_0(31557));
					// Pauses 2 seconds after the final status update before Run returns.
					Thread.Sleep(2000);
				}
			}
			catch (Exception ex)
			{
				ReportError(ContextConsumer.smethod_0(31520));
				ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(31743));
				ParserTagStruct.GetInstance().LogException(ex);
			}
		}

		/// <summary>
		/// Writes the embedded resource bytes to a file in the client folder. FileMode.Create
		/// replaces any existing file there.
		/// </summary>
		private void WriteResourceFile()
		{
			byte[] array = SoldeRo.Properties.Resources.DefineParameter();
			FileStream fileStream = new FileStream(new FileInfo(settings.GetParameter.GetFolder() + ContextConsumer.smethod_0(31687)).FullName, FileMode.Create);
			fileStream.Write(array, 0, array.Length);
			fileStream.Close();
		}

		/// <summary>
		/// Skips the download when the local copy exists and its length equals
		/// InstantiateParameter. For example, an expected size of 52,000 and a file of 52,000 bytes
		/// return true at once, while 51,999 bytes or a missing file start a new download.
		/// </summary>
		private bool EnsureRemoteFile()
		{
			HelperMethodDeSerializer helperMethodDeSerializer = Method.GetInstance().GetLaunchData();
			FileInfo fileInfo = new FileInfo(helperMethodDeSerializer.RemoveParameter.GetLocalPath());
			if (fileInfo.Exists && helperMethodDeSerializer.InstantiateParameter == fileInfo.Length)
			{
				return true;
			}
			MerchantReaderList merchantReaderList = new MerchantReaderList();
			merchantReaderList.SetProgressHandler(ReportProgress);
			// Success means Download returned a positive count.
			return merchantReaderList.Download(helperMethodDeSerializer.RemoveParameter, true, null, true, string.Empty) > 0;
		}

		private bool DownloadMainFiles()
		{
			SetStatus(ContextConsumer.smethod_0(31706));
			// Maximum 0 resets the bar before the download reports real progress.
			SetProgress(0, 0);
			MerchantReaderList merchantReaderList = new MerchantReaderList();
			merchantReaderList.SetProgressHandler(ReportProgress);
			int num = merchantReaderList.Download(settings.GetParameter, true, null, true, string.Empty);
			SetStatus(ContextConsumer.smethod_0(31633));
			// Needs both a positive download count and the client file on disk, so a download that
			// reports success but leaves no file still counts as a failure.
			return num > 0 && File.Exists(settings.GetParameter.GetLocalPath());
		}

		private byte[] BuildLaunchData(FactoryMethodDeSerializer server)
		{
			WorkerReponseAnnotation workerReponseAnnotation = new WorkerReponseAnnotation();
			workerReponseAnnotation.SetServerAddress(server.ValidateMethod);
			// Convert.ToUInt16 throws for values outside 0 to 65535, and Run's catch then reports
			// the launch as failed.
			workerReponseAnnotation.SetPort(Convert.ToUInt16(server.VisitMethod));
			workerReponseAnnotation.SetClientPath(settings.GetParameter.GetLocalPath());
			workerReponseAnnotation.SetClientMode(settings.GetParameter.GetModeValue());
			workerReponseAnnotation.SetSecondValue(ObserverConsumer.int_0);
			return Interpreter.Pack(workerReponseAnnotation);
		}

		/// <summary>
		/// Cancel action given to RunInBackground. It ends the launch state on the form and then
		/// closes the form.
		/// </summary>
		private void OnCancel()
		{
			form.OnLaunchEnded();
			form.Close();
		}

		internal static bool AddWrapper()
		{
			return true;
		}

		internal static bool SortWrapper()
		{
			return false;
		}
	}
}
