/*
 * Holds one certificate's fields as public strings that callers fill and read; the type checks
 * none of them.
 */
namespace NorvoBex.TBFile
{
    public class CertObject
    {
        public string devicenum;
        public string dognum;
        public string signcert;
        public string cn;
        public string sn;
        public string decryptcert;
        public string skid;
        public string yxq;
        public string bfjg;
        private string dnValue;
        public string GetSealInfo;

        /// <summary>
        /// dn is the only property, and it reads and writes dnValue directly.
        /// </summary>
        public string dn
        {
            get
            {
                return this.dnValue;
            }
            set
            {
                this.dnValue = value;
            }
        }
    }
}
