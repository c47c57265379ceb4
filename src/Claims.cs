/*
 * Holds one claim record as flat text properties for the customer, policy, agent and claim state,
 * with nested lists for the claim's detail rows, query documents and referral reasons, plus a
 * single PEDDetails block and a single group policy block. Every scalar is a string. Dates,
 * amounts, ages and yes/no flags therefore arrive and leave as text, and any arithmetic or
 * comparison needs the caller to parse them first. Nothing here validates or links fields. The
 * object only carries values between the code that fills it and the code that reads it.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    /// <summary>
    /// Every member is an auto-property with a public setter, so an instance can be built empty and
    /// filled field by field. Unset strings and nested objects stay null.
    /// </summary>
    public class Claims
    {
        public string corporateName { get; set; }
        public string customerid { get; set; }
        public string substatus { get; set; }
        public string continuity_benefit { get; set; }
        public string customerFirstName { get; set; }
        public string customerMiddleName { get; set; }
        public string customerLastName { get; set; }
        public string customerEmail { get; set; }
        public string customerMobile { get; set; }
        public string customerAddrLine1 { get; set; }
        public string customerAddrLine2 { get; set; }
        public string customerAddrLine3 { get; set; }
        public string customerCity { get; set; }
        public string customerDistrict { get; set; }
        public string customerState { get; set; }
        public string customerPincode { get; set; }
        public string customerCountry { get; set; }
        /// <summary>
        /// customerDOB is text with no format enforced, so sorting or age arithmetic needs a parse
        /// that matches whatever format the producer used.
        /// </summary>
        public string customerDOB { get; set; }
        public string customerMaritalStatus { get; set; }
        public string customerGender { get; set; }
        public string applicationnumber { get; set; }
        public string producttype { get; set; }
        public string businessType { get; set; }
        public string lead_id { get; set; }
        public string policy_no { get; set; }
        public string product_name { get; set; }
        public string product_code { get; set; }
        public string plan_name { get; set; }
        public string lead_name { get; set; }
        public string helpline { get; set; }
        public string company_name { get; set; }
        /// <summary>
        /// suminsured and balance_Sum_Insured further down are separate strings and nothing keeps
        /// them consistent. Derive one from the other only after parsing both.
        /// </summary>
        public string suminsured { get; set; }
        public string policy_clause { get; set; }
        public string service_email { get; set; }
        public string lead_email_id { get; set; }
        public string delivery_channel { get; set; }
        public string policy_name { get; set; }
        public string proposal_form_number { get; set; }
        public string policy_exclusions { get; set; }
        public string agent_name { get; set; }
        public string x_working_days { get; set; }
        public string agent_email { get; set; }
        public string agent_Mobile { get; set; }
        public string relation_with_proposer { get; set; }
        public string patient_age { get; set; }
        public string patient_gender { get; set; }
        public string policy_start_date { get; set; }
        public string policy_expiry_date { get; set; }
        public string policy_period { get; set; }
        public string estimated_stay { get; set; }
        public string proposed_line_of_treatment { get; set; }
        public string medibuddy_reference_no { get; set; }
        public string claimStatus { get; set; }
        public string claimType { get; set; }
        public string claimMode { get; set; }
        public string service_provider_email { get; set; }
        public string service_provider_mobile { get; set; }
        public string latest_event_date { get; set; }
        public string type_of_product_line { get; set; }
        /// <summary>
        /// pEDDetails is a single nested object rather than a list, so one claim carries at most
        /// one such block. It is null until assigned.
        /// </summary>
        public PEDDetails pEDDetails { get; set; }
        public List<ClaimFollowUp> claimFollowUp {  get; set; }
        public string registered_Product_Name { get; set; }
        public string active_health_version { get; set; }
        public string sales_Manager_Email { get; set; }
        public string sales_Manager_Mobile { get; set; }
        public string bmi { get; set; }
        public string member_Inception_Date { get; set; }
        /// <summary>
        /// The spelling room_Catgeory is part of the member name, so any code that reads this field
        /// by name must use that exact form.
        /// </summary>
        public string room_Catgeory { get; set; }
        public string member_Expiry_Date { get; set; }
        public string policy_Effective_Date { get; set; }
        public string actual_Number_Of_Days_For_Hospitalization { get; set; }
        public string provisional_Diagnosis { get; set; }
        public string is_This_An_Accident_Case { get; set; }
        public string is_This_An_Maternity_Case { get; set; }
        public string room_Rent_Opted { get; set; }
        public string hospital_Caution_Status { get; set; }
        public string disease_Caused { get; set; }
        public string cancellation_Reason { get; set; }
        public string cancellation_Sub_Reason { get; set; }
        public string cancellation_Timestamp { get; set; }
        public string icd_Range_Description { get; set; }
        public string icd_Long_Description2 { get; set; }
        public string icd_Long_Description1 { get; set; }
        public string balance_Sum_Insured { get; set; }
        public string total_Claims_Settled { get; set; }
        public string total_Amount_Settled { get; set; }
        public string type_Of_Business { get; set; }
        public string cover_Type { get; set; }
        public string ped_Declared_At_Inception { get; set; }
        public string member_Entry_Date { get; set; }
        public string process_Type { get; set; }
        public string nature_Of_Treatment { get; set; }
        public string sales_Person_Name { get; set; }
        public string sales_Person_Empi_Id { get; set; }
        public string repudiation_Reasons { get; set; }
        public string chronic_tagging { get; set; }
        /// <summary>
        /// The collections below are set to null explicitly, the same value the default would give.
        /// Readers must null-check before iterating, because an absent list and an empty list are
        /// different states.
        /// </summary>
        public List<ClaimBillingDetail> claimBillingDetails { get; set; } = null;
        public List<ClaimPaymentDetails> claimPaymentDetails { get; set; } = null;
        public List<ClaimProperty> claimProperties { get; set; } = null;
        /// <summary>
        /// claimsDetails holds one ClaimsDetail per entry, each with its own amounts, hospital data
        /// and room breakdown, so one claim can carry several of them.
        /// </summary>
        public List<ClaimsDetail> claimsDetails { get; set; } = null;
        public List<ClaimRiskProperty> claimRiskProperties { get; set; } = null;
        public List<ClaimNonMedicalExpenseDetail> claimNonMedicalExpenseDetails { get; set; } = null;
        public List<ClaimQueryDocument> claimQueryDocuments { get; set; } = null;
        public List<ClaimDenialClauseDetails> claimDenialClauseDetails { get; set; } = null;
        public List<ReferralReason> referralReason { get; set; } = null;
        /// <summary>
        /// This is a single nested group policy block, null until assigned. Its address entries sit
        /// one level further down, in a list.
        /// </summary>
        public groupPolicyDetails groupPolicyDetails { get; set; } = null;
    }
}
