// Stand-in for the CA USB key (device and driver): the certificate is a 2048-bit RSA key pair in an
// XML file, generated on first use. Subject is the certificate holder (the bidder's name, to be
// set in the file); the serial number is taken from the public key.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using ServiceContract.drarolia.tb;

namespace CaKey
{
    public class SoftCaService : ICaService
    {
        private readonly string _certFile;

        private RSACryptoServiceProvider _rsa;

        private string _subject;

        private string _lastError = "";

        public SoftCaService(string certFile)
        {
            _certFile = certFile;
        }

        /// <summary>
        /// Opens the key: makes the key pair when this machine has none yet.
        /// </summary>
        public bool Init()
        {
            try
            {
                if (!File.Exists(_certFile))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(_certFile));
                    using (var rsa = new RSACryptoServiceProvider(2048))
                    {
                        new XElement("CaKey",
                            new XAttribute("Subject", Environment.UserName),
                            XElement.Parse(rsa.ToXmlString(true))).Save(_certFile);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                _lastError = "CA锁初始化失败：" + e.Message;
                return false;
            }
        }

        public bool SelectCaCert()
        {
            try
            {
                var key = XElement.Load(_certFile);
                var rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(key.Element("RSAKeyValue").ToString());
                _rsa = rsa;
                _subject = (string)key.Attribute("Subject") ?? "";
                return true;
            }
            catch (Exception e)
            {
                _lastError = "未找到证书：" + e.Message;
                return false;
            }
        }

        public string GetCertificateName()
        {
            return Cert()._subject;
        }

        /// <summary>
        /// The first 8 bytes of the SHA-1 of the public modulus, in hex.
        /// </summary>
        public string GetCertSerialNumber()
        {
            using (var sha1 = SHA1.Create())
            {
                var hash = sha1.ComputeHash(Cert()._rsa.ExportParameters(false).Modulus);
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }

        public bool EncryptString(string source, out string encrypted, string cert)
        {
            return Try(() => Convert.ToBase64String(Cert()._rsa.Encrypt(Encoding.UTF8.GetBytes(source), true)), out encrypted, "加密失败");
        }

        public bool DecryptString(string encrypted, out string source)
        {
            return Try(() => Encoding.UTF8.GetString(Cert()._rsa.Decrypt(Convert.FromBase64String(encrypted), true)), out source, "解密失败");
        }

        public bool SignString(string source, out string signData)
        {
            return Try(() => Convert.ToBase64String(Cert()._rsa.SignData(Encoding.UTF8.GetBytes(source), "SHA256")), out signData, "签名失败");
        }

        public bool VerifyString(string source, string signData)
        {
            string result;
            return Try(() => Cert()._rsa.VerifyData(Encoding.UTF8.GetBytes(source), "SHA256", Convert.FromBase64String(signData)) ? "1" : "", out result, "验签失败")
                && result == "1";
        }

        public string GetLastErrorText()
        {
            return _lastError;
        }

        private SoftCaService Cert()
        {
            if (_rsa == null && !(Init() && SelectCaCert()))
            {
                throw new InvalidOperationException(_lastError);
            }
            return this;
        }

        private bool Try(Func<string> work, out string result, string error)
        {
            try
            {
                result = work();
                return true;
            }
            catch (Exception e)
            {
                _lastError = error + "：" + e.Message;
                result = "";
                return false;
            }
        }
    }
}
