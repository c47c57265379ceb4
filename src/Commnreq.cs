namespace MelvoLin
{
    /// <summary>
    /// The request envelope of the encrypted operations, and of what ClaimSubmit and
    /// ReverseFeedback post onward.
    /// </summary>
    public class Commnreq
    {
        public string EncryptedPayload { get; set; }
    }

    /// <summary>
    /// The reply envelope of the encrypted operations.
    /// </summary>
    public class CommnRes
    {
        public string EncryptedResponsePayload { get; set; }
    }
}
