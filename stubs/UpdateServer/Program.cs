// Stand-in for PredictiveTyper's update server, which cannot be had here. It answers the
// addresses of updatesettings.settings on 127.0.0.1 from a release folder:
//   /version                           "<program version>#<updater version>" from version.settings
//   /update?type=<type>&from=<version> a zip of the files under <type>/ (application or updater)
//   /models                            the lines "name#file#version" of models/models.txt whose
//                                      models/<file>.lm exists
//   /models?model=<file>               a zip of models/<file>.lm
// Usage: mono UpdateServer.exe <port> <release folder>
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Ionic.Zip;
using PredictiveTyper.Versioning;

namespace PredictiveTyper.Stubs
{
    static class UpdateServer
    {
        static void Main(string[] args)
        {
            string folder = Path.GetFullPath(args[1]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("Update server stand-in on 127.0.0.1:" + args[0] + ", serving " + folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, folder);
                }
                catch (Exception e)
                {
                    context.Response.StatusCode = 404;
                    Console.WriteLine(e.Message);
                }
                context.Response.Close();
            }
        }

        static void Answer(HttpListenerContext context, string folder)
        {
            string path = context.Request.Url.AbsolutePath.Trim('/');
            string model = context.Request.QueryString["model"];
            Console.WriteLine(context.Request.Url);
            if (path == "version")
            {
                Versions versions = new Versions(Path.Combine(folder, "version.settings"));
                Write(context, Encoding.UTF8.GetBytes(versions.ProgramVersion.ToString(CultureInfo.InvariantCulture) + "#" + versions.UpdaterVersion.ToString(CultureInfo.InvariantCulture)));
            }
            else if (path == "update")
            {
                string type = context.Request.QueryString["type"];
                if (type != "application" && type != "updater")
                {
                    throw new ArgumentException("Unknown type " + type);
                }
                Zip(context, Directory.GetFiles(Path.Combine(folder, type), "*", SearchOption.AllDirectories), Path.Combine(folder, type));
            }
            else if (path == "models" && model == null)
            {
                StringBuilder list = new StringBuilder();
                foreach (string line in File.ReadAllLines(Path.Combine(folder, "models", "models.txt")))
                {
                    string[] parts = line.Split('#');
                    if (parts.Length == 3 && File.Exists(Path.Combine(folder, "models", parts[1] + ".lm")))
                    {
                        list.AppendLine(line);
                    }
                }
                Write(context, Encoding.UTF8.GetBytes(list.ToString()));
            }
            else if (path == "models")
            {
                string file = Path.Combine(folder, "models", Path.GetFileName(model) + ".lm");
                Zip(context, new string[] { file }, Path.Combine(folder, "models"));
            }
            else
            {
                throw new ArgumentException("Unknown address " + path);
            }
        }

        static void Zip(HttpListenerContext context, string[] files, string root)
        {
            MemoryStream stream = new MemoryStream();
            using (ZipFile zip = new ZipFile())
            {
                foreach (string file in files)
                {
                    string relative = Path.GetDirectoryName(file).Substring(root.Length).Trim('/');
                    zip.AddFile(file, relative);
                }
                zip.Save(stream);
            }
            Write(context, stream.ToArray());
        }

        static void Write(HttpListenerContext context, byte[] data)
        {
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }
    }
}
