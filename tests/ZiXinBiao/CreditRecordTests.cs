/*
 * Tests drive HttpPostHelper against a CreditRecordServer on a fresh loopback port, serving files
 * from a data tree laid out in a temporary folder. Start writes the tree and starts the server.
 * Each test then obtains a token and requests the file listing for one organization code and
 * category, parsing the JSON into the flat or grouped reply type. The nested using blocks stop the
 * server before the folder is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CreditRecordService;
using Newtonsoft.Json;
using PMSTBZiXinBiao.Data;
using PMSTBZiXinBiao.Services;
using Xunit;

namespace Tests.ZiXinBiao
{
    /// <summary>
    /// 001's calls to the credit-record service (HttpPostHelper), against the localhost stand-in.
    /// The module's view models hold WPF members (reader control, wait dialog), so the tests enter
    /// at HttpPostHelper and the JSON shapes the view models read.
    /// </summary>
    public class CreditRecordTests
    {
        /// <summary>
        /// Used both as the folder name under data and as the code queried, so listings resolve to
        /// that folder.
        /// </summary>
        private const string Organno = "91000000MA00000000";

        [Fact]
        public void A_token_lists_the_enterprise_files_flat_or_grouped_and_downloads_them()
        {
            using (var dir = new TempDir())
            using (var service = Start(dir, out var url))
            {
                var token = HttpPostHelper.GetAccessTokenInfo(url, "client_credentials", "ORG", "SECRET");
                Assert.False(string.IsNullOrEmpty(token));

                // Category 0103 is expected in the flat shape: its file nodes are the two files
                // Start writes directly in that category folder.
                var flat = JsonConvert.DeserializeObject<JsonTypeOne>(HttpPostHelper.GetEnterpriseDataInfo(url, token, "ORG", "0103", Organno));
                Assert.Equal("1", flat.Code);
                Assert.Equal(new[] { "执照.pdf", "执照副本.png" }, flat.FjFileNodes.Select(f => f.FileName));
                HttpPostHelper.DownloadFile(flat.FjFileNodes[0].Saveurl, dir.File("got.pdf"));
                // The downloaded bytes must equal the file Start wrote, so the save URL in the
                // listing points back at the served data tree.
                Assert.Equal(File.ReadAllBytes(dir.File(Path.Combine("data", Organno, "0103", "执照.pdf"))), File.ReadAllBytes(dir.File("got.pdf")));

                var grouped = JsonConvert.DeserializeObject<JsonTypeTwo>(HttpPostHelper.GetEnterpriseDataInfo(url, token, "ORG", "0132", Organno));
                // Category 0132 holds its file inside one subfolder, which comes back as exactly
                // one group whose single file node carries the subfolder name as its DatasetName.
                var group = Assert.Single(grouped.FjInfoNodes);
                Assert.Equal("张三", Assert.Single(group.FjFileNodes).DatasetName);
            }
        }

        [Fact]
        public void A_wrong_secret_gets_no_token_and_a_wrong_token_gets_the_error_reply()
        {
            using (var dir = new TempDir())
            using (var service = Start(dir, out var url))
            {
                // A secret different from the one the server was started with yields null, not an
                // empty string.
                Assert.Null(HttpPostHelper.GetAccessTokenInfo(url, "client_credentials", "ORG", "wrong"));

                var reply = JsonConvert.DeserializeObject<JsonTypeOne>(HttpPostHelper.GetEnterpriseDataInfo(url, "no-such-token", "ORG", "0103", Organno));
                Assert.Equal("0", reply.Code);
                Assert.Null(reply.FjFileNodes);
            }
            // The service is gone: the request fails and gives null.
            Assert.Null(HttpPostHelper.GetAccessTokenInfo("http://127.0.0.1:" + FreePort(), "client_credentials", "ORG", "SECRET"));
        }

        private static CreditRecordServer Start(TempDir dir, out string url)
        {
            var flat = Directory.CreateDirectory(dir.File(Path.Combine("data", Organno, "0103"))).FullName;
            File.WriteAllBytes(Path.Combine(flat, "执照.pdf"), new byte[] { 37, 80, 68, 70, 1, 2, 3 });
            File.WriteAllBytes(Path.Combine(flat, "执照副本.png"), new byte[] { 137, 80, 78, 71 });
            var person = Directory.CreateDirectory(dir.File(Path.Combine("data", Organno, "0132", "张三"))).FullName;
            File.WriteAllBytes(Path.Combine(person, "证书.pdf"), new byte[] { 37, 80, 68, 70 });

            url = "http://127.0.0.1:" + FreePort();
            // HttpPostHelper does not close its responses, and Mono keeps a connection taken until
            // the response is closed: more connections than the default two per host.
            ServicePointManager.FindServicePoint(new Uri(url)).ConnectionLimit = 16;
            // The tests request tokens with this same grant type, client and secret; a different
            // secret gets no token.
            var server = new CreditRecordServer(url, "client_credentials", "ORG", "SECRET", dir.File("data"));
            server.Start();
            return server;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is read back and released so
            // that the server, or a request expecting nothing to be listening, can use it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
