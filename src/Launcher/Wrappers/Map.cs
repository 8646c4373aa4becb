using System;
using System.IO;
using System.Threading;
using SoldeRo.Common;
using SoldeRo.Consumers;
using SoldeRo.Pools;
using Launcher.Annotations;
using Launcher.Attributes;
using Launcher.Templates;
using Launcher.Structs;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Launcher.Wrappers;

/// <summary>
/// Resolves the game folder and caches it in static fields. Once gamePath is non-empty, every
/// getter but GetParentPath returns it unchanged; GetParentPath returns it cut at its last part.
/// </summary>
internal class Map
{
	private static ListReponseAnnotation searchForm;

	private static int registryPathIndex = 0;

	private static readonly string[] registryPaths = new string[] { ContextConsumer.smethod_0(31832) };

	private static string gamePath = string.Empty;

	private static string parentPath = string.Empty;

	private static string currentStatus;

	internal static string GetGamePath()
	{
		if (!string.IsNullOrEmpty(gamePath))
		{
			return gamePath;
		}
		// A file beside the launcher takes priority over the registry. Its folder is saved under
		// HKCU as ExpandString.
		FileInfo fileInfo = new FileInfo(Application.StartupPath + ContextConsumer.smethod_0(32314));
		if (fileInfo.Exists)
		{
			gamePath = Path.GetDirectoryName(fileInfo.FullName);
			RegistryKeyPermissionCheck readWriteSubTree = RegistryKeyPermissionCheck.ReadWriteSubTree;
			using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ContextConsumer.smethod_0(32270), readWriteSubTree))
			{
				key?.SetValue(ContextConsumer.smethod_0(32281), gamePath, RegistryValueKind.ExpandString);
			}
			return gamePath;
		}
		// Fallback order: HKCU through ReadUserRegistryPath, then HKLM through ReadMachineRegistryPath, then the drive
		// search form.
		if (string.IsNullOrEmpty(gamePath))
		{
			gamePath = ReadUserRegistryPath();
		}
		if (string.IsNullOrEmpty(gamePath))
		{
			gamePath = ReadMachineRegistryPath();
		}
		if (string.IsNullOrEmpty(gamePath))
		{
			Mapper mapper = CreateSearchForm();
			try
			{
				ServiceConfigurationPool.GetInstance().ShowForm(mapper);
			}
			finally
			{
				if (mapper != null)
				{
					((IDisposable)mapper).Dispose();
				}
			}
		}
		return gamePath;
	}

	private static void SearchDirectory(DirectoryInfo directory)
	{
		FileInfo[] files = null;
		try
		{
			// Folders that deny access, have vanished or cannot be read are skipped, and so are
			// their subfolders, because files stays null.
			files = directory.GetFiles(ContextConsumer.smethod_0(32273));
		}
		catch (UnauthorizedAccessException)
		{
		}
		catch (IOException)
		{
		}
		if (files != null)
		{
			// Each match overwrites gamePath and the registry value, and the search continues. The
			// last file found wins.
			foreach (FileInfo fileInfo in files)
			{
				gamePath = Path.GetDirectoryName(fileInfo.FullName);
				RegistryKeyPermissionCheck readWriteSubTree = RegistryKeyPermissionCheck.ReadWriteSubTree;
				using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ContextConsumer.smethod_0(32485), readWriteSubTree))
				{
					key?.SetValue(ContextConsumer.smethod_0(32500), gamePath, RegistryValueKind.ExpandString);
				}
			}
			// A folder whose subfolders cannot be listed is skipped like one whose files cannot.
			DirectoryInfo[] directories = new DirectoryInfo[0];
			try
			{
				directories = directory.GetDirectories();
			}
			catch (UnauthorizedAccessException)
			{
			}
			catch (IOException)
			{
			}
			foreach (DirectoryInfo subDirectory in directories)
			{
				SearchDirectory(subDirectory);
			}
		}
	}

	internal static string GetParentPath()
	{
		if (!string.IsNullOrEmpty(parentPath))
		{
			return parentPath;
		}
		// ReadMachineRegistryPath returns gamePath when that is set, or reads it from HKLM; either way the path
		// is cut below.
		string text = ReadMachineRegistryPath();
		if (string.IsNullOrEmpty(text))
		{
			text = GetGamePath();
		}
		if (string.IsNullOrEmpty(text))
		{
			return string.Empty;
		}
		// The path is cut at the last occurrence of this string. The result is kept only if that
		// folder exists.
		int num = text.LastIndexOf(ContextConsumer.smethod_0(32460));
		if (num != -1)
		{
			string text2 = text.Substring(0, num);
			if (Directory.Exists(text2))
			{
				parentPath = text2;
				return parentPath;
			}
		}
		return string.Empty;
	}

	internal static string ReadUserRegistryPath()
	{
		if (!string.IsNullOrEmpty(gamePath))
		{
			return gamePath;
		}
		string name = null;
		name = ContextConsumer.smethod_0(32462);
		RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(name);
		if (registryKey != null)
		{
			// A missing value yields null. A non-string value makes the cast throw.
			gamePath = (string)registryKey.GetValue(ContextConsumer.smethod_0(32473));
			registryKey.Close();
		}
		return gamePath;
	}

	internal static string ReadMachineRegistryPath()
	{
		// Increments before any check, so each entry in registryPaths is read at most once. Later
		// calls return gamePath as it stands.
		registryPathIndex++;
		if (!string.IsNullOrEmpty(gamePath))
		{
			return gamePath;
		}
		if (registryPathIndex > registryPaths.Length)
		{
			return gamePath;
		}
		string name = null;
		name = registryPaths[registryPathIndex - 1];
		RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(name);
		if (registryKey == null)
		{
			return gamePath;
		}
		gamePath = (string)registryKey.GetValue(ContextConsumer.smethod_0(32465));
		registryKey.Close();
		return gamePath;
	}

	private static Mapper CreateSearchForm()
	{
		searchForm = new ListReponseAnnotation(new Action<CollectionInstanceTemplate>(SearchDrives), new object[0]);
		return searchForm;
	}

	private static void SearchDrives(CollectionInstanceTemplate context)
	{
		try
		{
			SetSearchStatus(ContextConsumer.smethod_0(32425));
			string[] logicalDrives = Environment.GetLogicalDrives();
			foreach (string name in logicalDrives)
			{
				DriveInfo driveInfo = new DriveInfo(name);
				if (!driveInfo.IsReady)
				{
					Console.WriteLine(ContextConsumer.smethod_0(32639), driveInfo.Name);
				}
				else
				{
					SearchDirectory(driveInfo.RootDirectory);
				}
			}
			// If nothing is found, the status stays up for 5 s, DeletePidFile runs, and the process
			// exits with code 0.
			if (string.IsNullOrEmpty(gamePath))
			{
				SetSearchStatus(ContextConsumer.smethod_0(32607));
				Thread.Sleep(5000);
				DeletePidFile();
				Environment.Exit(0);
			}
			else
			{
				SetSearchStatus(ContextConsumer.smethod_0(32705));
				Thread.Sleep(1000);
			}
		}
		catch (Exception ex)
		{
			// An exception is logged and shown but does not exit, so gamePath may stay empty.
			ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(32703));
			ParserTagStruct.GetInstance().LogException(ex);
			ShowSearchError(ContextConsumer.smethod_0(32649));
			DeletePidFile();
		}
		finally
		{
			// Adds a 1 s pause after every outcome.
			Thread.Sleep(1000);
		}
	}

	protected static void SetSearchStatus(string message)
	{
		currentStatus = message;
		// Requires searchForm, which CreateSearchForm sets, so this must only run during the
		// search.
		searchForm.SetStatus(message);
	}

	protected static void ShowSearchError(string message)
	{
		searchForm.ShowError(message);
	}

	protected static void DeletePidFile()
	{
		// Calls DeleteLocalFile only when every link in the chain is non-null.
		if (!(Method.GetInstance().GetLaunchData()?.VerifyParameter == null))
		{
			Method.GetInstance().GetLaunchData().VerifyParameter.DeleteLocalFile();
		}
	}

	internal static bool StartVisitor()
	{
		return true;
	}

	internal static bool AwakeVisitor()
	{
		return false;
	}
}
