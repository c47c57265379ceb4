/*
 * Holds client, policy, claim, family and member identifiers as strings, with no logic.
 */
namespace MelvoLin
{
    public class ClaimHistoryReq
    {
        public string ClientCode { get; set; }
        public string PolicyNumber1 { get; set; }
        public string ClaimNumber { get; set; }
        public string FamilyId { get; set; }
        public string MemberCode { get; set; }
    }
}
