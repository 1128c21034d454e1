/*
 * A MAC and IP address string pair, held in QrInfo.macobject.
 */
namespace NorvoBex.TBFile
{
    public class MacObject
    {
        public string mac;
        public string ip;
    }
}
