/*
 * One signature entry in QrInfo.signatureobjects, made only of public strings.
 */
namespace NorvoBex.TBFile
{
    public class SignBean
    {
        public string oid;
        public string org;
        public string signed;
        public string desc;
        public string cert;
    }
}
