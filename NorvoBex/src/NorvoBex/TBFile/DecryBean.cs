/*
 * One decryption entry in QrInfo.decryptobjects, made only of public strings.
 */
namespace NorvoBex.TBFile
{
    public class DecryBean
    {
        public string oid;
        public string org;
        public string encryed;
        public string desc;
        public string result;
    }
}
