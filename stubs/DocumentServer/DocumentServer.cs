// Stand-in for the document system's web API and storage server, which can't be had here.
// It answers the calls of UploadTask (the code lookup and the file upload) and of MainForm (the
// waiting barcode and label requests) from one JSON data file and from what is posted to it.
// Start: mono DocumentServer.exe <data.json> <port> <storageFolder>; it listens on loopback only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace DocumentServer
{
    public class UserItem
    {
        public string Loginname { get; set; }
        public string Password { get; set; }
    }

    public class CodeItem
    {
        public string Code { get; set; }
        public string ControllerName { get; set; }
        public string Id { get; set; }
        public string StorageServer { get; set; }
        public string Database { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Layout of the data file. Barcodes and Etiquettes hold the waiting requests of each login;
    /// they are passed on as written in the file.
    /// </summary>
    public class DataFile
    {
        public List<UserItem> Users { get; set; } = new List<UserItem>();
        public List<CodeItem> Codes { get; set; } = new List<CodeItem>();
        public Dictionary<string, JArray> Barcodes { get; set; } = new Dictionary<string, JArray>();
        public Dictionary<string, JArray> Etiquettes { get; set; } = new Dictionary<string, JArray>();
    }

    public static class Program
    {
        private static DataFile data;
        private static string storageFolder;

        public static int Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: mono DocumentServer.exe <data.json> <port> <storageFolder>");
                return 2;
            }

            // Dates stay the strings of the file, so the requests go out exactly as written.
            data = JsonConvert.DeserializeObject<DataFile>(File.ReadAllText(args[0], Encoding.UTF8),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
            int port = int.Parse(args[1]);
            storageFolder = args[2];

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://localhost:{0}/", port));
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            Console.WriteLine("listening on {0}", port);
            Console.Out.Flush();

            // One request at a time, so a waiting request is handed out only once.
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context.Request, context.Response);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("{0} {1}: {2}", context.Request.HttpMethod, context.Request.RawUrl, ex);
                    Answer(context.Response, 500, null);
                }
            }
        }

        private static void Handle(HttpListenerRequest request, HttpListenerResponse response)
        {
            string[] rawUrl = request.RawUrl.Split(new[] { '?' }, 2);
            string[] segments = rawUrl[0].Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();

            if (request.HttpMethod != "POST")
            {
                Answer(response, 404, null);
            }
            else if (segments.Length == 1 && segments[0] == "Upload")
            {
                CodeItem datas = ReadJson<CodeItem>(request);
                CodeItem item = data.Codes.FirstOrDefault(c => c.Code == datas.Code);
                Answer(response, 200, JsonConvert.SerializeObject(item == null ? null : new
                {
                    item.ControllerName, item.Id, item.StorageServer, item.Database, item.Description
                }));
            }
            else if (segments.Length == 1 && (segments[0] == "Barcode" || segments[0] == "Etiquette"))
            {
                UserItem auth = ReadJson<UserItem>(request);
                if (!data.Users.Any(u => u.Loginname == auth.Loginname && u.Password == auth.Password))
                {
                    Answer(response, 401, null);
                    return;
                }

                Dictionary<string, JArray> waiting = segments[0] == "Barcode" ? data.Barcodes : data.Etiquettes;
                JArray requests;
                if (!waiting.TryGetValue(auth.Loginname, out requests))
                {
                    requests = new JArray();
                }

                // Each request is handed out once.
                waiting.Remove(auth.Loginname);
                Answer(response, 200, requests.ToString(Formatting.None));
            }
            else if (segments.Length == 4 && segments[0] == "Scanner")
            {
                StoreUpload(request, segments[1], segments[2], segments[3], rawUrl.Length > 1 ? rawUrl[1] : "");
                Answer(response, 200, null);
            }
            else
            {
                Answer(response, 404, null);
            }
        }

        private static T ReadJson<T>(HttpListenerRequest request)
        {
            using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Stores the file part of a multipart/form-data body under
        /// storageFolder/Database/ControllerName/Id with its original name, and the Description
        /// beside it in [name].description.txt.
        /// </summary>
        private static void StoreUpload(HttpListenerRequest request, string database, string controllerName, string id, string query)
        {
            Match boundaryMatch = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)", RegexOptions.IgnoreCase);
            if (!boundaryMatch.Success)
            {
                throw new InvalidDataException("No multipart boundary");
            }

            string boundary = boundaryMatch.Groups[1].Value;
            byte[] body;
            using (MemoryStream ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                body = ms.ToArray();
            }

            byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
            byte[] headerEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            int partStart = IndexOf(body, delimiter, 0);
            while (partStart >= 0)
            {
                int headersStart = partStart + delimiter.Length + 2;
                int headersStop = IndexOf(body, headerEnd, headersStart);
                if (headersStop < 0)
                {
                    break;
                }

                int dataStart = headersStop + headerEnd.Length;
                int next = IndexOf(body, Encoding.ASCII.GetBytes("\r\n--" + boundary), dataStart);
                if (next < 0)
                {
                    break;
                }

                string headers = Encoding.UTF8.GetString(body, headersStart, headersStop - headersStart);
                Match fileNameMatch = Regex.Match(headers, "filename=\"([^\"]+)\"", RegexOptions.IgnoreCase);
                if (fileNameMatch.Success)
                {
                    string fileName = Path.GetFileName(fileNameMatch.Groups[1].Value);

                    string folder = Path.Combine(storageFolder, database, controllerName, id);
                    Directory.CreateDirectory(folder);
                    using (FileStream file = File.Create(Path.Combine(folder, fileName)))
                    {
                        file.Write(body, dataStart, next - dataStart);
                    }

                    File.WriteAllText(Path.Combine(folder, fileName + ".description.txt"), QueryParameter(query, "Description"), new UTF8Encoding(false));
                    Console.WriteLine("stored {0}", Path.Combine(folder, fileName));
                    return;
                }

                partStart = next + 2;
            }

            throw new InvalidDataException("No file part in the request");
        }

        private static string QueryParameter(string query, string name)
        {
            foreach (string pair in query.Split('&'))
            {
                string[] kv = pair.Split(new[] { '=' }, 2);
                if (kv.Length == 2 && kv[0] == name)
                {
                    return Uri.UnescapeDataString(kv[1].Replace('+', ' '));
                }
            }

            return "";
        }

        private static int IndexOf(byte[] haystack, byte[] needle, int start)
        {
            for (int i = start; i >= 0 && i <= haystack.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && haystack[i + j] == needle[j])
                {
                    j++;
                }

                if (j == needle.Length)
                {
                    return i;
                }
            }

            return -1;
        }

        private static void Answer(HttpListenerResponse response, int status, string json)
        {
            response.StatusCode = status;
            if (json != null)
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(json);
                response.ContentType = "application/json; charset=utf-8";
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }

            response.Close();
        }
    }
}
