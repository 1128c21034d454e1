namespace PMSCore.View
{
    /// <summary>
    /// The new-bid wizard page: the folder the chosen tender file was unpacked into and the bid
    /// project file to create.
    /// </summary>
    public interface INewTbPrj
    {
        string UnzipDirectory { get; }

        string DestFileName { get; }
    }
}
