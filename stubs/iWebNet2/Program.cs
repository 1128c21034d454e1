// Stand-in for the seal vendor's local helper program (iWebNet2.exe). Started as
// "PDFType=29://CAType=107://port=NNNN", it listens on http://localhost:NNNN/ and answers the
// viewer page address with a blank page until it is killed.
using System;
using System.Linq;
using System.Net;
using System.Text;

namespace iWebNet2
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            var portArg = string.Join("", args).Split(new[] { "://" }, StringSplitOptions.None)
                .Select(a => a.Split('='))
                .FirstOrDefault(a => a.Length == 2 && a[0] == "port");
            int port;
            if (portArg == null || !int.TryParse(portArg[1], out port))
            {
                Console.Error.WriteLine("port=NNNN missing");
                return 1;
            }

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            var page = Encoding.UTF8.GetBytes("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>viewer</title></head><body></body></html>");
            while (true)
            {
                var context = listener.GetContext();
                var found = context.Request.Url.AbsolutePath.Equals("/generic/web/viewer.html", StringComparison.OrdinalIgnoreCase);
                context.Response.StatusCode = found ? 200 : 404;
                context.Response.ContentType = "text/html; charset=utf-8";
                if (found)
                    context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
            }
        }
    }
}
