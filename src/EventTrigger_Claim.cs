namespace MelvoLin
{
    /// <summary>
    /// A claim event: the body of ClaimSubmit and ReverseFeedback.
    /// </summary>
    public class EventTrigger_Claim
    {
        public string application_number { get; set; }
        public string event_type { get; set; }
        public Claims claims { get; set; }
    }

    /// <summary>
    /// One named claim property, such as "Vitraya Flag" or "Claim Mode".
    /// </summary>
    public class ClaimProperty
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ClaimFollowUp
    {
        public string follow_up_status_code { get; set; }
        public string event_code { get; set; }
    }

    /// <summary>
    /// The element types below are carried on Claims; no member of them is read.
    /// </summary>
    public class ClaimBillingDetail
    {
    }

    public class ClaimPaymentDetails
    {
    }

    public class ClaimRiskProperty
    {
    }

    public class ClaimNonMedicalExpenseDetail
    {
    }

    public class ClaimDenialClauseDetails
    {
    }
}
