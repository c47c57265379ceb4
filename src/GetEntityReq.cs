/*
 * A request holding a policy number and a proposal number as text.
 */
namespace MelvoLin
{
    public class GetEntityReq
    {
        public string PolicyNumber { get; set; }
        public string ProposalNumber { get; set; }
        
    }
}
