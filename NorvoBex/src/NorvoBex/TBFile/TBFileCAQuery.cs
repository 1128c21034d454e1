/*
 * Pairs a HeadBean with a CustomBean body; getInstance returns null on every call.
 */
namespace NorvoBex.TBFile
{
    public class TBFileCAQuery
    {
        public HeadBean head;
        public CustomBean body;

        public TBFileCAQuery getInstance()
        {
            return null;
        }
    }
}
