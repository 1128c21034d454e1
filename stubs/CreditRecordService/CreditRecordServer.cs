// Stand-in for the credit-record (enterprise library) web service that the credit module calls.
// It serves, on a localhost address:
//   POST {Url}/api/api/accessToken?grant_type=&orgId=&secret=   a token valid for 7200 s when the
//        three values match the ones it was started with;
//   POST {Url}/api/api/getFiles?token=&orgId=&fileType=&organno= the files kept under
//        {dataDir}\{organno}\{fileType}: a flat list ("data": [file...]) when that folder holds files,
//        or one group per sub-folder ("data": [{"files": [file...]}]) when it holds folders;
//   GET  {Url}/files/{organno}/{fileType}/[group/]name            the file itself.
// A wrong credential or an unknown/expired token gets {"code":"0","msg":...}.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace CreditRecordService
{
    public class CreditRecordServer : IDisposable
    {
        private readonly string _baseUrl;
        private readonly string _grantType;
        private readonly string _orgId;
        private readonly string _secret;
        private readonly string _dataDir;
        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, DateTime> _tokens = new Dictionary<string, DateTime>();
        private Thread _thread;

        public CreditRecordServer(string baseUrl, string grantType, string orgId, string secret, string dataDir)
        {
            _baseUrl = baseUrl.TrimEnd('/');
            _grantType = grantType;
            _orgId = orgId;
            _secret = secret;
            _dataDir = dataDir;
            _listener.Prefixes.Add(_baseUrl + "/");
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public void Dispose()
        {
            if (_listener.IsListening) _listener.Stop();
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    try
                    {
                        Reply(context.Response, 500, "text/plain", Encoding.UTF8.GetBytes(e.Message));
                    }
                    catch (Exception)
                    {
                        // The listener has already answered and closed this request.
                    }
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var query = request.QueryString;
            if (request.HttpMethod == "POST" && path.Equals("/api/api/accessToken", StringComparison.OrdinalIgnoreCase))
            {
                if (query["grant_type"] != _grantType || query["orgId"] != _orgId || query["secret"] != _secret)
                {
                    Json(context.Response, new { code = "0", msg = "身份验证失败", data = (object)null });
                    return;
                }
                var token = Guid.NewGuid().ToString("N");
                lock (_tokens) _tokens[token] = DateTime.Now.AddSeconds(7200);
                Json(context.Response, new { code = "1", msg = "成功", data = new { accessToken = token, expiresIn = "7200" } });
            }
            else if (request.HttpMethod == "POST" && path.Equals("/api/api/getFiles", StringComparison.OrdinalIgnoreCase))
            {
                DateTime until;
                bool known;
                lock (_tokens) known = _tokens.TryGetValue(query["token"] ?? "", out until);
                if (!known || until < DateTime.Now || query["orgId"] != _orgId)
                {
                    Json(context.Response, new { code = "0", msg = "令牌无效或已过期", data = (object)null });
                    return;
                }
                Json(context.Response, new { code = "1", msg = "成功", data = ListFiles(query["organno"] ?? "", query["fileType"] ?? "") });
            }
            else if (request.HttpMethod == "GET" && path.StartsWith("/files/", StringComparison.OrdinalIgnoreCase))
            {
                var relative = Uri.UnescapeDataString(path.Substring("/files/".Length));
                var parts = relative.Split('/');
                var file = Path.Combine(new[] { _dataDir }.Concat(parts).ToArray());
                if (parts.Any(p => p == ".." || p.Length == 0) || !File.Exists(file))
                {
                    Reply(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
                    return;
                }
                Reply(context.Response, 200, ContentType(file), File.ReadAllBytes(file));
            }
            else
            {
                Reply(context.Response, 404, "text/plain", Encoding.UTF8.GetBytes("not found"));
            }
        }

        private object ListFiles(string organno, string fileType)
        {
            var dir = Path.Combine(_dataDir, organno, fileType);
            if (!Directory.Exists(dir))
                return new object[0];
            var groups = Directory.GetDirectories(dir).OrderBy(d => d, StringComparer.Ordinal).ToList();
            if (groups.Count == 0)
                return Files(dir, organno, fileType, fileType);
            return groups.Select(g => new { files = Files(g, organno, fileType, Path.GetFileName(g)) }).ToList();
        }

        private List<object> Files(string dir, string organno, string fileType, string datasetName)
        {
            var rootLength = _dataDir.TrimEnd(Path.DirectorySeparatorChar).Length + 1;
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal).Select(f =>
            {
                var relative = f.Substring(rootLength).Replace(Path.DirectorySeparatorChar, '/');
                return (object)new
                {
                    attachmentid = relative,
                    organno,
                    attachment = Path.GetFileName(f),
                    saveurl = _baseUrl + "/files/" + string.Join("/", relative.Split('/').Select(Uri.EscapeDataString)),
                    filetype = fileType,
                    fileName = Path.GetFileName(f),
                    filetypeName = fileType,
                    datasetName
                };
            }).ToList();
        }

        private static string ContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg": return "image/jpeg";
                default: return "application/octet-stream";
            }
        }

        private static void Json(HttpListenerResponse response, object body)
        {
            Reply(response, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(body)));
        }

        private static void Reply(HttpListenerResponse response, int status, string contentType, byte[] body)
        {
            // Each reply closes its connection, so a client that never closes its responses
            // does not use up its connections to this host.
            response.KeepAlive = false;
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }
    }
}
