/*
 * Implements the CA client by overriding the CaStubs.StubCaClient members with fixed results, and
 * every method here ignores its arguments. Integer members return 0, most string members return
 * null, CAClose does nothing, and the two boolean methods return true. Only GetProgID and
 * EpClientAxdName return non-empty identifiers.
 */
namespace CertDevice
{
    internal class CertDeviceAdapter : CaStubs.StubCaClient
    {
        public override int CAType()
        {
            return 0;
        }

        public override string GetIssuer()
        {
            return null;
        }

        public override int CAInit(int o)
        {
            return 0;
        }

        /// <summary>
        /// Builds a new one-element array on each call, so a caller that changes it does not affect
        /// later calls.
        /// </summary>
        public override string[] GetProgID()
        {
            return new string[] { "Alvorio.Sealclient.Caclient" };
        }

        public override void CAClose()
        {
        }

        /// <summary>
        /// IsSupported3 and IsConnected are declared without override, so a caller holding only the
        /// base type does not reach them.
        /// </summary>
        public bool IsSupported3()
        {
            return true;
        }

        public bool IsConnected()
        {
            return true;
        }

        public override int CertInit(int o, string t, string u)
        {
            return 0;
        }

        public override string GetCertSN()
        {
            return null;
        }

        public override string GetCertUnitName()
        {
            return null;
        }

        public override string GetCertValidDate()
        {
            return null;
        }

        public override string GetCertDN(string o)
        {
            return null;
        }

        /// <summary>
        /// Unlike the other string getters, this returns an empty string instead of null.
        /// </summary>
        public override string GetCertConext()
        {
            return "";
        }

        public override string SignData(string o, short t)
        {
            return null;
        }

        public override string DataVerify(string o, string t, string u, short v, string w, short x, short y)
        {
            return null;
        }

        public override string DataVerifyOnServer(string o, string t, string u)
        {
            return null;
        }

        public override string GetCertEncrypt()
        {
            return null;
        }

        public override string GetEncryptSK(string o, string t)
        {
            return null;
        }

        public override string GetDecryptSK(string o)
        {
            return null;
        }

        public override string GetDeviceNum()
        {
            return null;
        }

        public override int CheckUserPin(string o)
        {
            return 0;
        }

        public override int GetCerType()
        {
            return 0;
        }

        public override string EpClientAxdName()
        {
            return "EpClient.Axd.1005";
        }

        public override string ZhengShuType()
        {
            return null;
        }
    }
}
