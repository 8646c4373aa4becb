using System;
using System.IO;
using System.Net;
using SoldeRo.Consumers;
using SoldeRo.Resolver;
using Launcher.Annotations;
using Launcher.Structs;

namespace SoldeRo.Lists
{
    /// <summary>
    /// Downloads one file of the launch data into the game folder and unpacks it when it is an
    /// archive.
    /// </summary>
    internal class MerchantReaderList
    {
        private Action<int> progress;

        internal void SetProgressHandler(Action<int> value)
        {
            progress = value;
        }

        /// <summary>
        /// Gets file from its URL with suffix appended. An existing file is kept unless replace is
        /// set; a ZIP file is unpacked when unpack is set. Returns the count of files got, 0 on
        /// failure.
        /// </summary>
        internal int Download(ModelTagStruct file, bool replace, Action<string> status, bool unpack, string suffix)
        {
            try
            {
                string path = file.GetLocalPath();
                if (replace || !File.Exists(path))
                {
                    status?.Invoke(file.PostMethod);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(file.FindMethod + suffix);
                    using (WebResponse response = request.GetResponse())
                    using (Stream input = response.GetResponseStream())
                    using (FileStream output = new FileStream(path, FileMode.Create))
                    {
                        long length = response.ContentLength;
                        long total = 0;
                        byte[] buffer = new byte[8192];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            total += read;
                            if (length > 0)
                            {
                                progress?.Invoke((int)(total * 100 / length));
                            }
                        }
                    }
                }
                if (unpack && file.GetMode() == TestReponseAnnotation.T.ZIP && !new Collection(file, progress).Extract())
                {
                    return 0;
                }
                return 1;
            }
            catch (Exception exception)
            {
                ParserTagStruct.GetInstance().Log(file.FindMethod + suffix);
                ParserTagStruct.GetInstance().LogException(exception);
                return 0;
            }
        }
    }
}
