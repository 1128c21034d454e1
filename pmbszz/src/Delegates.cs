namespace pmbszz {
    /// <summary>
    /// Parameterless callback type; Splashwindow holds one as AppEvent.
    /// </summary>
    public delegate void AppWorkEvent();

    /// <summary>
    /// Parameterless callback type; Splashwindow runs its WorkEvent on a worker thread.
    /// </summary>
    public delegate void FrameWorkEvent();
}
