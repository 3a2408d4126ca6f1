namespace Base.Messanging
{
    /// <summary>
    /// The severity of a log line a client sends; sent as one byte.
    /// </summary>
    public enum LogSeverityLevel : byte
    {
        Trace = 0,
        Debug = 1,
        Information = 2,
        Warning = 3,
        Error = 4,
        Critical = 5,
    }
}
