/*
 * Query body: QR code id and status, the QrInfo payload, an activation code and untyped content.
 */
namespace NorvoBex.TBFile
{
    public class CustomBean
    {
        public string qrcodeid;
        public string qrstatus;
        public QrInfo qrinfo;
        public string activecode;
        public object content;
    }
}
