/*
 * Defines the per-claim detail row nested under Claims, together with its room breakdown, and
 * several small companion shapes: a sender header wrapped in Metadata, a name/value row attribute,
 * a query document entry and a referral reason. Each ClaimsDetail carries text for amounts, dates,
 * hospital and payment data, and may hold a list of RoomDetail periods with billed and approved
 * amounts. ClaimQueryDocument is the only type here that keeps timestamps as numbers; all the
 * others use strings. None of the types has behaviour, so every rule about format or consistency
 * lives in the code that fills or reads them.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    /// <summary>
    /// All amount fields are strings. Working out, for example, claimed less deduction means
    /// parsing each value first, and a value with a thousands separator needs a culture-aware
    /// parse.
    /// </summary>
    public class ClaimsDetail
    {
        public string claim_id { get; set; }
        public string amount_claimed { get; set; }
        /// <summary>
        /// claim_amount_approved and claimamountapproved further down are two independent
        /// properties. Nothing copies one into the other, so a reader must know which one the
        /// producer fills.
        /// </summary>
        public string claim_amount_approved { get; set; }
        public string claim_amount_paid { get; set; }
        public string claim_cheque_date { get; set; }
        public string deduction_amount { get; set; }
        public string description { get; set; }
        public string preauthnumber { get; set; }
        public string claim_issue_date { get; set; }
        public string date_of_admission { get; set; }
        public string a1_comment { get; set; }
        public string preauth_registrationtime { get; set; }
        public string hospital_name { get; set; }
        public string hospital_address { get; set; }
        public string hospital_address1 { get; set; }
        public string hospital_address2 { get; set; }
        public string hospital_address3 { get; set; }
        public string hospital_city { get; set; }
        public string hospital_pincode { get; set; }
        /// <summary>
        /// date_of_discharge, date_of_Discharge and Date_of_discharge below differ only in letter
        /// case and underscores. C# treats them as three distinct properties with separate values.
        /// </summary>
        public string date_of_discharge { get; set; }
        public string claimamountapproved { get; set; }
        public string servicetax { get; set; }
        public string tds { get; set; }
        public string deductionreason { get; set; }
        public string hospitalamount { get; set; }
        public string amount_utilised_from { get; set; }
        public string discount_amount { get; set; }
        public string patient_name { get; set; }
        public string payeeaccountnumber { get; set; }
        public string neftdate { get; set; }
        public string claimamount { get; set; }
        public string denial_reason { get; set; }
        public string cashlessissuedate { get; set; }
        public string diagnosis { get; set; }
        public string documents { get; set; }
        public string utrnumber { get; set; }
        public string date_of_issue { get; set; }
        public string bank_name { get; set; }
        public string copay { get; set; }
        public string capping { get; set; }
        public string limit { get; set; }
        public string limitdata { get; set; }
        public string first_email_sent_date { get; set; }
        public string first_letter_sent_date { get; set; }
        public string second_email_sent_date { get; set; }
        public string second_letter_sent_date { get; set; }
        public string assessor_claim_reject_reason { get; set; }
        public string claim_reject_reason1 { get; set; }
        public string insured_name { get; set; }
        public string request_reject_reason { get; set; }
        public string claim_cheque_number { get; set; }
        public string valid_till_date { get; set; }
        public string disallowed_amount { get; set; }
        public string pre_auth_inward_date { get; set; }
        public string requirements { get; set; }
        public string remarks { get; set; }
        public string pending_requirements { get; set; }
        public string additional_primium { get; set; }
        public string reason_for_exclusions { get; set; }
        public string salutation { get; set; }
        public string claim_number { get; set; }
        public string claim_type { get; set; }
        public string claims_availed_by_member_id { get; set; }
        public string treating_zone { get; set; }
        public string opted_room_category { get; set; }
        /// <summary>
        /// balance_sum_insured is kept on each detail row and also on the parent Claims record
        /// under a differently cased name. The two values are not linked.
        /// </summary>
        public string balance_sum_insured { get; set; }
        public string inner_x_working_days { get; set; }
        public string preAuth_InwardType { get; set; }
        public string cumulative_bonus { get; set; }
        public string benefit_of_room_choice { get; set; }
        public string zone { get; set; }
        public string opted_zone { get; set; }
        public string room_category { get; set; }
        public string room_type_HRS { get; set; }
        public string policyDeductibleAmount { get; set; }
        public string communicationMatrix { get; set; }
        public string coi_number { get; set; }
        public string action_amount_current_deductible { get; set; }
        public string detailsOfNonMedicalExpensesAmount { get; set; }
        public string rohini_Code { get; set; }
        public string interim_amount { get; set; }
        public string provider_Code { get; set; }
        public string initial_amount { get; set; }
        public string network_Type { get; set; }
        public string cover_Code { get; set; }
        public string claim_Intimation_received_date { get; set; }
        public string claim_Intimation_received_Mode { get; set; }
        public string claim_Status { get; set; }
        public string cover_Name { get; set; }
        public string provider_name { get; set; }
        public string beneficiary_Name { get; set; }
        public string claim_SubType { get; set; }
        public string intimation_Type { get; set; }
        public string modification_to_Claim_initimation_receivedMode { get; set; }
        public string hospital_Code { get; set; }
        public string provider_Type { get; set; }
        public string provider_Status { get; set; }
        public string date_of_Discharge { get; set; }
        public string preauth_intimation_number { get; set; }
        public string modification_to_Claim_initimation_receivedDate { get; set; }
        /// <summary>
        /// al_comments and a1_comment above differ by one letter versus one digit, and they are
        /// separate properties.
        /// </summary>
        public string al_comments { get; set; }
        public string al_Amount { get; set; }
        public string eligible_Room { get; set; }
        public string coPay_Prcntg { get; set; }
        public string policyClauseDiscription { get; set; }
        public string current_status_PreauthClaim { get; set; }
        public string request_Type { get; set; }
        public string link_to_track_ClaimStatus { get; set; }
        public string nature_Of_Loss { get; set; }
        public string reason_for_Referral { get; set; }
        public string cashless_Network_Reimbursement { get; set; }
        public string reverse_Amount { get; set; }
        public string health_Return_Amount { get; set; }
        public string hospital_Contact_Number { get; set; }
        public string policyClauseNumber { get; set; }
        public string link_to_track_status_reimbursement_claim { get; set; }
        public string tpa_name { get; set; }
        public string claim_intimation_ID { get; set; }
        public string Date_of_discharge { get; set; }

        /// <summary>
        /// roomDetails is null until assigned. Each RoomDetail covers a start and end date for one
        /// room type, so several room types within one claim appear as separate entries.
        /// </summary>
        public List<RoomDetail> roomDetails { get; set; } = null;
    }

    /// <summary>
    /// Metadata only wraps one Sender, so its values are reached through the Sender property, for
    /// example Sender.TaskID. Sender is null until it is set.
    /// </summary>
    public class Metadata
    {
        public Sender Sender { get; set; }
    }

    /// <summary>
    /// RowAttribute stores multisetAttribute as a single string. RowAttributes in the response
    /// model stores it as a list of attribute sets, so the two types are not interchangeable.
    /// </summary>
    public class RowAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
        public string multisetAttribute { get; set; }
    }

    /// <summary>
    /// CreationDateTime is text rather than DateTime, so no format or time zone is imposed on it.
    /// </summary>
    public class Sender
    {
        public string LogicalID { get; set; }
        public string TaskID { get; set; }
        public string ReferenceID { get; set; }
        public string CreationDateTime { get; set; }
        public string TODID { get; set; }
    }

    /// <summary>
    /// documentRequired and remarks are typed object, so they hold whatever value is assigned and
    /// need a type check or cast before use.
    /// </summary>
    public class ClaimQueryDocument
    {
        public string processType { get; set; }
        public string requiredFrom { get; set; }
        public object documentRequired { get; set; }
        public string mandatoryOrOptional { get; set; }
        public string queryCode { get; set; }
        public string queryDetails { get; set; }
        public string createdBy { get; set; }
        /// <summary>
        /// createdDate and updatedDate are long, so an unset value reads as 0 rather than null. An
        /// unset value cannot be told apart from an explicit zero.
        /// </summary>
        public long createdDate { get; set; }
        public string updatedBy { get; set; }
        public long updatedDate { get; set; }
        public object remarks { get; set; }
    }

    /// <summary>
    /// Each entry is a name/value pair with its own created and updated dates stored as text.
    /// Claims holds a list of these.
    /// </summary>
    public class ReferralReason
    {
        public string paramName { get; set; }
        public string paramValue { get; set; }
        public string createdDate { get; set; }
        public string lastUpdatedDate { get; set; }
    }

    public class RoomDetail
    {
        public string room_type { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string billing_amount { get; set; }
        /// <summary>
        /// billing_amount and approved_amount are text. The shortfall for a room period, for
        /// example 5000 billed and 4200 approved giving 800, must be computed after parsing both.
        /// </summary>
        public string approved_amount { get; set; }
    }
}
