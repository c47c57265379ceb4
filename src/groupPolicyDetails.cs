/*
 * Describes a group policy attached to a claim: the holder's name and codes, the grid type, start
 * and end dates, and a list of the holder's address and contact entries.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    public class groupPolicyDetails
    {
        public string groupPolicyNumber { get; set; }
        public string categoryNumber { get; set; }
        public string groupPolicyHolderName { get; set; }
        public string groupPolicyholderCode { get; set; }
        public string hrGridType { get; set; }
        /// <summary>
        /// The start and end dates are typed object, so they may hold text, numbers or other
        /// values. A caller must test the type before treating them as dates.
        /// </summary>
        public object groupPolicyStartDate { get; set; }
        public object groupPolicyEndDate { get; set; }
        /// <summary>
        /// This list is null until assigned. Nothing enforces one entry per contact_type, so
        /// several entries may share one.
        /// </summary>
        public List<GroupPolicyHolderAddressdetail> groupPolicyHolderAddressdetails { get; set; }
    }

    public class GroupPolicyHolderAddressdetail
    {
        public string address_line_1 { get; set; }
        public string address_line_2 { get; set; }
        public string address_line_3 { get; set; }
        public string alternate_number { get; set; }
        public string city { get; set; }
        public string contact_type { get; set; }
        public string district_town { get; set; }
        public string email_id { get; set; }
        public string emergency_contact_number { get; set; }
        public string landline_number { get; set; }
        public string pin_code { get; set; }
        public string state { get; set; }
        public string countryCode { get; set; }
        public string std_code { get; set; }
        public string whatsapp_number { get; set; }
        public string mobile_number { get; set; }
    }
}
