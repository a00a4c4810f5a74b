namespace GallaRen.Commands
{
    /// <summary>
    /// The kind of text command that TCPCommand has parsed. Unknown comes first, so a TCPCommand
    /// that has parsed nothing reports Unknown.
    /// </summary>
    public enum TCPCommandType
    {
        Unknown,
        SelectLayout,
        DisplayCamera,
        Fullscreen,
        Preset,
        ToggleFrame,
        MinimizeToTray,
        RestoreFromTray,
        NextVideos,
        PreviousVideos,
        ToggleSequence,
        StartSequence,
        StopSequence
    }
}
