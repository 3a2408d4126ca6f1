namespace Base.Messanging.Messages
{
    /// <summary>
    /// End of an upload operation
    /// </summary>
    public class EofMessage : SessionMessage
    {
        /// <summary>
        /// Carries only the session fields inherited from the base.
        /// </summary>
        public override MessageType MessageType => MessageType.Eof;
    }
}
