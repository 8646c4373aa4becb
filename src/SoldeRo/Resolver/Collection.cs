using System;
using System.IO;
using SoldeRo.Consumers;
using ICSharpCode.SharpZipLib.Zip;
using Launcher.Structs;
namespace SoldeRo.Resolver
{
	internal class Collection
	{
		private ModelTagStruct source;

		private Action<int> progress;

		internal Collection(ModelTagStruct source, Action<int> progress)
		{
			this.source = source;
			this.progress = progress;
		}

		private DirectoryInfo EnsureDirectory(string path)
		{
			DirectoryInfo directoryInfo = new DirectoryInfo(path);
			if (!directoryInfo.Exists)
			{
				directoryInfo.Create();
			}
			return directoryInfo;
		}

		private string GetParentPath(string path)
		{
			string result = string.Empty;
			int num = path.LastIndexOf('\\');
			if (num > 0)
			{
				result = path.Substring(0, num);
			}
			else
			{
				num = path.LastIndexOf('/');
				if (num > 0)
				{
					result = path.Substring(0, num);
				}
			}
			return result;
		}

		private void EnsureParentDirectory(DirectoryInfo root, string path)
		{
			string text = this.GetParentPath(path);
			if (!string.IsNullOrEmpty(text))
			{
				if (!Directory.Exists(Path.Combine(root.FullName, text)))
				{
					root.CreateSubdirectory(text);
				}
			}
		}

		private bool IsInsideDirectory(DirectoryInfo root, string fullPath)
		{
			string rootPath = root.FullName;
			if (!rootPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				rootPath += Path.DirectorySeparatorChar;
			}
			return fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
		}

		private void WriteEntry(ZipInputStream zip, byte[] buffer, FileInfo file)
		{
			using (FileStream fileStream = file.Create())
			{
				for (;;)
				{
					int num = zip.Read(buffer, 0, buffer.Length);
					if (num <= 0)
					{
						break;
					}
					fileStream.Write(buffer, 0, num);
				}
				fileStream.Close();
			}
		}

		internal bool Extract()
		{
			bool result;
			if (this.source == null)
			{
				result = false;
			}
			else
			{
				try
				{
					using (FileStream fileStream = new FileStream(this.source.GetLocalPath(), FileMode.Open, FileAccess.Read))
					{
						long length = fileStream.Length;
						using (ZipInputStream zipInputStream = new ZipInputStream(fileStream))
						{
							byte[] array = new byte[2048];
							DirectoryInfo targetDirectory = this.EnsureDirectory(this.source.GetFolder());
							ZipEntry nextEntry;
							while ((nextEntry = zipInputStream.GetNextEntry()) != null)
							{
								try
								{
									string entryPath = Path.GetFullPath(Path.Combine(targetDirectory.FullName, nextEntry.Name));
									if (this.IsInsideDirectory(targetDirectory, entryPath))
									{
										this.EnsureParentDirectory(targetDirectory, nextEntry.Name);
										FileInfo fileInfo = new FileInfo(entryPath);
										if (fileInfo.Attributes != FileAttributes.Directory)
										{
											this.WriteEntry(zipInputStream, array, fileInfo);
										}
									}
								}
								catch (Exception)
								{
								}
								bool flag3 = this.progress == null;
								if (!flag3)
								{
									long num = zipInputStream.Position;
									this.progress((int)((double)num / (double)length * 100.0));
								}
							}
						}
					}
					result = true;
				}
				catch (Exception exception)
				{
					ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(21835));
					ParserTagStruct.GetInstance().LogException(exception);
					result = false;
				}
			}
			return result;
		}

		internal static bool StopVisitor()
		{
			return true;
		}

		internal static bool SearchVisitor()
		{
			return false;
		}
	}
}
