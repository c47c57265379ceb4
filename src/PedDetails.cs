/*
 * Holds the PEDDetails block attached to one claim, mixing string fields with object-typed fields.
 * The object-typed fields accept any assigned value, such as a number or its text form. Check
 * their type before reading them, and expect null until they are assigned.
 */
namespace MelvoLin
{
    public class PEDDetails
    {
        public object automatic_loading { get; set; }
        public string chronic_disease { get; set; }
        public object communication_remarks { get; set; }
        public object diabetes_type { get; set; }
        public object drm_flag { get; set; }
        public object duration_of_ailment { get; set; }
        public string icd_code { get; set; }
        public string loading_range { get; set; }
        public object loading_reason { get; set; }
        public string loading_revised_loading { get; set; }
        public string ped_list { get; set; }
        public object rejection_reasons { get; set; }
        public object treatment_details { get; set; }
        public object underwriting_remarks { get; set; }
        public object waiting_period_months { get; set; }
    }
}
