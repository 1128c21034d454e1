/*
 * Query header: a platform code, a token and a numeric timestamp.
 */
namespace NorvoBex.TBFile
{
    public class HeadBean
    {
        public string platformcode;
        public long timestamp;
        public string token;
    }
}
