using System;
using System.Diagnostics;
using System.Threading;
using System.IO.Pipes;
using System.IO;
using SoldeRo.Candidates;
using SoldeRo.Consumers;
using Launcher.Structs;
using Launcher.Wrappers;
namespace SoldeRo.Filter
{
	internal class SystemConfigFilter
	{
		private string path;

		private IndexerReponseCandidate candidate;

		private byte[] payload;

		private string argument;

		internal SystemConfigFilter(string path, IndexerReponseCandidate candidate, byte[] payload, string argument)
		{
			this.path = path;
			this.candidate = candidate;
			this.payload = payload;
			this.argument = argument;
		}

		internal void Start()
		{
			try
			{
				ThreadPool.QueueUserWorkItem(new WaitCallback(this.ServePipe), null);
				using (Process process = Tag.StartProcessWithArguments(this.path, this.argument))
				{
					new Config().WriteEncodedConfig();
					Thread.Sleep(50);
					this.candidate.OnClientStarted(process.Id);
					process.Close();
				}
			}
			catch (Exception exception)
			{
				ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(21843));
				ParserTagStruct.GetInstance().LogException(exception);
			}
		}

		private void ServePipe(object state)
		{
			try
			{
				using (NamedPipeServerStream namedPipeServerStream = new NamedPipeServerStream(ContextConsumer.smethod_0(21812), PipeDirection.InOut, 5, PipeTransmissionMode.Byte))
				{
					namedPipeServerStream.WaitForConnection();
					using (BinaryWriter binaryWriter = new BinaryWriter(namedPipeServerStream))
					{
						binaryWriter.Write(this.payload);
						namedPipeServerStream.WaitForPipeDrain();
						binaryWriter.Close();
					}
					namedPipeServerStream.Close();
				}
			}
			catch (Exception exception)
			{
				ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(21764));
				ParserTagStruct.GetInstance().LogException(exception);
			}
		}

		internal static bool ViewVisitor()
		{
			return true;
		}

		internal static bool VerifyVisitor()
		{
			return false;
		}
	}
}
