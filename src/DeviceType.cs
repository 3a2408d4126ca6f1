namespace Base.Messanging
{
    /// <summary>
    /// The kind of device a client says hello from; sent as one byte.
    /// </summary>
    public enum DeviceType : byte
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Android = 3,
    }
}
