namespace NorvoBex
{
    /// <summary>
    /// The result of a check: ErrCode 0 with no ErrMsg when it passed.
    /// </summary>
    public class RtnMsg
    {
        public int ErrCode;
        public string ErrField;
        public string ErrMsg;
    }

    public enum RtnResult
    {
        /// <summary>The access token has expired.</summary>
        CustomNotRelevance = 1,
        /// <summary>The QR content carries no certificate.</summary>
        QrJsonCERTKEYNONE = 2
    }
}
