/*
 * Starts external processes in several ways and runs shell commands whose output can be captured.
 * The static helpers start a program directly or through the shell, then release the Process
 * handle without waiting for it to exit. RunShellCommand is the only instance method, and all its
 * calls go through one static lock. It deletes the old output file, runs the command hidden and
 * waits for it to exit, then copies the output lines into the request when capture is on. It
 * stores the success flag in the request and also returns it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using SoldeRo.Consumers;
using Launcher.Structs;

namespace Launcher.Wrappers
{
	internal class Tag
	{
		private static object syncRoot;

		private const string OutputFileName = "PriroVelShellOutput.dat";

		internal static int CountProcesses(string processName)
		{
			return Process.GetProcessesByName(processName).Length;
		}

		internal static Process StartProcess(string fileName)
		{
			// With UseShellExecute off, fileName must name an executable that can be run directly,
			// not a document.
			return Process.Start(new ProcessStartInfo
			{
				FileName = fileName,
				UseShellExecute = false
			});
		}

		internal static Process StartProcessWithArguments(string fileName, string arguments)
		{
			return Process.Start(new ProcessStartInfo
			{
				FileName = fileName,
				UseShellExecute = false,
				Arguments = arguments
			});
		}

		/// <summary>
		/// Shell execute opens the path with its associated program. Close releases the handle
		/// right after the start, so the method does not wait for that program.
		/// </summary>
		internal static void ShellOpen(string path)
		{
			Process process = new Process();
			try
			{
				process.StartInfo.FileName = path;
				process.StartInfo.UseShellExecute = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
				process.EnableRaisingEvents = false;
				process.Start();
				process.Close();
			}
			finally
			{
				if (process != null)
				{
					process.Dispose();
				}
			}
		}

		internal static void ShellOpenIfSet(string path)
		{
			// Null or empty paths are ignored and nothing is started.
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			Process process = new Process();
			try
			{
				process.StartInfo.FileName = path;
				process.StartInfo.UseShellExecute = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
				process.EnableRaisingEvents = false;
				process.Start();
				process.Close();
			}
			finally
			{
				if (process != null)
				{
					process.Dispose();
				}
			}
		}

		/// <summary>
		/// Starts a fixed program with fixed arguments, hidden and without a window, and does not
		/// wait for it.
		/// </summary>
		internal static void StartFixedProcessHidden()
		{
			Process process = new Process();
			try
			{
				process.StartInfo.FileName = ContextConsumer.smethod_0(30769);
				process.StartInfo.Arguments = ContextConsumer.smethod_0(30733);
				process.StartInfo.UseShellExecute = false;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
				process.Start();
				process.Close();
			}
			finally
			{
				if (process != null)
				{
					process.Dispose();
				}
			}
		}

		internal Tag()
		{
		}

		internal bool RunShellCommand(PublisherMockWrapper request)
		{
			try
			{
				// The output file has one fixed name, so concurrent calls are run one at a time to
				// keep them from overwriting each other's output.
				lock (syncRoot)
				{
					// Removes the previous run's output so that a command producing no file cannot
					// return stale lines.
					if (System.IO.File.Exists(ContextConsumer.smethod_0(30747)))
					{
						System.IO.File.Delete(ContextConsumer.smethod_0(30747));
					}
					using (Process process = new Process())
					{
						ProcessStartInfo processStartInfo = new ProcessStartInfo();
						processStartInfo.FileName = ContextConsumer.smethod_0(30945);
						// In capture mode the arguments also include the output file path.
						// Otherwise only the command is wrapped.
						if (request.InitMethod())
						{
							processStartInfo.Arguments = ContextConsumer.smethod_0(30969) + request.RevertSingleton() + ContextConsumer.smethod_0(30964) + ContextConsumer.smethod_0(30747) + ContextConsumer.smethod_0(30960);
						}
						else
						{
							processStartInfo.Arguments = ContextConsumer.smethod_0(30969) + request.RevertSingleton() + ContextConsumer.smethod_0(30960);
						}
						processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
						processStartInfo.CreateNoWindow = true;
						processStartInfo.UseShellExecute = false;
						process.StartInfo = processStartInfo;
						process.Start();
						// Blocks with no timeout while holding the lock, so a command that never
						// exits stalls every later call.
						process.WaitForExit();
					}
					if (request.InitMethod())
					{
						// If the command did not create the file, ReadAllLines throws and the call
						// ends in the catch with false.
						string[] array = System.IO.File.ReadAllLines(ContextConsumer.smethod_0(30747));
						// An empty file leaves the request's earlier line list unchanged.
						if (array != null && array.Length != 0)
						{
							request.CollectMethod(new List<string>(array));
						}
					}
					request.LoginMethod(true);
					return true;
				}
			}
			catch (Exception ex)
			{
				ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(30962));
				ParserTagStruct.GetInstance().LogException(ex);
				request.LogState();
			}
			request.LoginMethod(false);
			return false;
		}

		static Tag()
		{
			// Creates the lock object before any RunShellCommand call can use it.
			syncRoot = new object();
		}

		internal static bool VerifyWrapper()
		{
			return true;
		}

		internal static bool DestroyWrapper()
		{
			return false;
		}
	}
}
