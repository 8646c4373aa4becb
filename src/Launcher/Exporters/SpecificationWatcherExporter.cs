/*
 * Keeps a per-name process ID file in the user's roaming application data folder, so another
 * running copy can be found and stopped. WritePidFile stores the current process ID.
 * GetRunningProcessId reads it back and returns it only when a process with that ID exists,
 * otherwise -1. KillProcessAndDeletePidFile and DeletePidFile remove the file. Every path is built
 * by GetPidFilePath, which creates the folder if needed, and exceptions inside the try blocks are
 * swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SoldeRo.Consumers;

namespace Launcher.Exporters
{
	internal class SpecificationWatcherExporter
	{
		internal static void KillCurrentProcess()
		{
			Process.GetCurrentProcess().Kill();
		}

		internal static void DeletePidFile(string name)
		{
			string text = GetPidFilePath(name);
			try
			{
				if (File.Exists(text))
				{
					File.Delete(text);
				}
			}
			catch (Exception)
			{
			}
		}

		internal static void KillProcessAndDeletePidFile(string name, int processId)
		{
			string text = GetPidFilePath(name);
			try
			{
				// The parsed value is not used. A missing or non-numeric file throws here and
				// stops the method before anything is killed or deleted.
				int.Parse(File.ReadAllText(text).Trim());
				// Kills the ID passed in, not the one in the file. GetProcessById throws when no
				// such process runs, and that also skips the delete.
				Process processById = Process.GetProcessById(processId);
				if (processById != null)
				{
					processById.Kill();
				}
				// Waits one second after the kill before removing the file.
				Thread.Sleep(1000);
				if (File.Exists(text))
				{
					File.Delete(text);
				}
			}
			catch (Exception)
			{
			}
		}

		internal static void WritePidFile(string name)
		{
			string text = GetPidFilePath(name);
			try
			{
				File.WriteAllText(text, Process.GetCurrentProcess().Id.ToString());
			}
			catch (Exception)
			{
			}
		}

		internal static int GetRunningProcessId(string name)
		{
			string text = GetPidFilePath(name);
			if (File.Exists(text))
			{
				try
				{
					int num = int.Parse(File.ReadAllText(text).Trim());
					// GetProcessById throws for an ID with no running process, so a stale file
					// falls through to -1.
					if (Process.GetProcessById(num) != null)
					{
						return num;
					}
				}
				catch (Exception)
				{
				}
			}
			return -1;
		}

		private static string GetPidFilePath(string name)
		{
			return Path.Combine(GetAppDataFolder(name), name + ContextConsumer.smethod_0(30778));
		}

		/// <summary>
		/// Creates the folder as a side effect, so every caller gets a path in a folder that
		/// exists.
		/// </summary>
		private static string GetAppDataFolder(string name)
		{
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name);
			if (!Directory.Exists(text))
			{
				Directory.CreateDirectory(text);
			}
			return text;
		}

		internal static bool InstantiateWrapper()
		{
			return true;
		}

		internal static bool ViewWrapper()
		{
			return false;
		}
	}
}
