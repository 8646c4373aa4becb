using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Launcher.Attributes;
using Launcher.Wrappers;
using Newtonsoft.Json;
using SoldeRo.Serialization;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SoldeRo.Tests
{
    /// <summary>
    /// Serves named files on 127.0.0.1:8766.
    /// </summary>
    internal sealed class DataServer : IDisposable
    {
        internal const string BaseUrl = "http://127.0.0.1:8766/";

        internal readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();

        private readonly HttpListener listener = new HttpListener();

        internal DataServer()
        {
            listener.Prefixes.Add(BaseUrl);
            listener.Start();
            listener.BeginGetContext(Serve, null);
        }

        private void Serve(IAsyncResult result)
        {
            try
            {
                HttpListenerContext context = listener.EndGetContext(result);
                listener.BeginGetContext(Serve, null);
                if (Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out byte[] body))
                {
                    context.Response.ContentLength64 = body.Length;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            listener.Close();
            // Mono ends the closed connections on pool threads; a test run that exits meanwhile
            // can crash in Mono's thread abort, so they are given time to end. No thread waits
            // in GetContext for the same reason.
            Thread.Sleep(500);
        }
    }

    internal static class Support
    {
        /// <summary>
        /// Launch data with one world of two servers, the second with a port that is no number.
        /// </summary>
        internal static string DataJson(string clientMode = "FILE")
        {
            return @"{""1"":{""1"":""launcher.pid""},""2"":{""1"":""1.0""},
""3"":[{""1"":""World"",""3"":{""1"":""client"",""2"":""" + DataServer.BaseUrl + @"client"",""3"":""" + clientMode + @"""},
""4"":{""1"":""patch.zip"",""2"":""" + DataServer.BaseUrl + @"patch.zip"",""3"":""ZIP""},
""5"":[{""1"":""One"",""2"":""10.1.2.3"",""3"":""7000""},{""1"":""Two"",""2"":""10.1.2.4"",""3"":""port""}]}],
""4"":{""1"":""data.zip"",""2"":""" + DataServer.BaseUrl + @"data.zip"",""3"":""ZIP""},""5"":""key"",""7"":10}";
        }

        internal static HelperMethodDeSerializer UseData(string json = null)
        {
            HelperMethodDeSerializer data = JsonConvert.DeserializeObject<HelperMethodDeSerializer>(json ?? DataJson());
            Method.GetInstance().SetLaunchData(data);
            return data;
        }

        /// <summary>
        /// Makes a new empty game folder the one that Map has found.
        /// </summary>
        internal static string UseGameFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "soldero-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            SetStatic(typeof(Map), "gamePath", folder);
            return folder;
        }

        internal static void SetStatic(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        internal static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException exception)
            {
                throw exception.InnerException;
            }
        }
    }
}
