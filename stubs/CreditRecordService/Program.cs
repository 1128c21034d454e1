// Stand-in for the credit-record web service: runs CreditRecordServer on the address and with the
// credentials written in the credit module's service config (Config\Cre\CreServiceConfig.xml, node
// "AccessToken": Url, items GrantType, OrgId, Secret), serving the files under CreditRecord\.
// Arguments (both optional): the config file, the data folder.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace CreditRecordService
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var configFile = args.Length > 0 ? args[0] : Path.Combine(baseDir, "Config", "Cre", "CreServiceConfig.xml");
            var dataDir = args.Length > 1 ? args[1] : Path.Combine(baseDir, "CreditRecord");
            var node = XDocument.Load(configFile).Root.Elements("ServiceNode").First(n => (string)n.Attribute("Token") == "AccessToken");
            string Item(string token) => (string)node.Elements("Item").First(i => (string)i.Attribute("Token") == token).Attribute("Value");
            using (var server = new CreditRecordServer((string)node.Attribute("Url"), Item("GrantType"), Item("OrgId"), Item("Secret"), dataDir))
            {
                server.Start();
                Console.WriteLine("Credit-record service at " + (string)node.Attribute("Url") + ", files in " + dataDir + "; Enter stops it.");
                Console.ReadLine();
            }
        }
    }
}
