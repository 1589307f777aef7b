namespace BelraFen
{
    /// <summary>
    /// Server functions a caption or online client runs (RunAsync).
    /// </summary>
    public enum SRVFNC
    {
        sendText,
        disconnect,
        back
    }

    /// <summary>
    /// What a caption client's connection is doing.
    /// </summary>
    public enum CONNECTION_STATE
    {
        noActivity
    }
}
