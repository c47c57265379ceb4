namespace MelvoLin
{
    /// <summary>
    /// Lookup request for a customer's details by member code.
    /// </summary>
    public class CustomerDetailsReq
    {
        public string memberCode { get; set; }
    }
}
