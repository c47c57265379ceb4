/*
 * Models an auto-adjudication request for one claim. It holds policy and hospital keys, an
 * AdjudicationResult, amounts for each stage from requested to approved, and both the flat
 * BilldetailsObj rows and the nested BillSummaryObj tree. AdditionalData, AmountDetails and
 * MedicalDetails add admission, amount and diagnosis data. The classes only carry values, and
 * nothing checks that the stage amounts agree with each other.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    public class AutoAdjudicationReq
    {
        public string policySource { get; set; }
        public string policyNumber { get; set; }
        public string healthId { get; set; }
        public AdditionalData additionalData { get; set; }
        /// <summary>
        /// Stage amounts are doubles, while totalDeduction, totalCopay and totalDiscount below are
        /// strings, so those must be parsed before any arithmetic with them.
        /// </summary>
        public double requestedAmount { get; set; }
        public AdjudicationResult adjudicationResult { get; set; }
        public double amountAfterTariffApplication { get; set; }
        public double amountAfterMedicalAdmissibility { get; set; }
        public double amountAfterPolicyrulesApplication { get; set; }
        public double total_savings { get; set; }
        public double amountApproved { get; set; }
        public string hospitalCode { get; set; }
        public string prilatixReferenceNumber { get; set; }
        public string admissionType { get; set; }
        public List<string> reasonForAdmission { get; set; }
        public string Claim_Number { get; set; }
        public List<BilldetailsObj> BilldetailsObj { get; set; }
        public List<BillSummaryObj> BillSummaryObj { get; set; }
        /// <summary>
        /// A free-form string; this class defines no allowed values.
        /// </summary>
        public string CreateOrUpdateFlag { get; set; }
         public MedicalDetails MedicalDetails { get; set; }
        public string email { get; set; }
        public string claimStatus { get; set; }
        public string coverCode { get; set; }
        public string claimType { get; set; }
        public string totalDeduction { get; set; }
        public string totalCopay { get; set; }
        public string totalDiscount { get; set; }
        /// <summary>
        /// These four flags are strings, not bools, so their accepted values depend on whoever
        /// writes and reads them.
        /// </summary>
        public string Is8L { get; set; }
        public string Is9L { get; set; }
        public string Is1851 { get; set; }
        public string Is19512 { get; set; }
    }
    public class SpecialtyDetail
    {
        public string remarks { get; set; }
        public string procedureName { get; set; }
        public string PCSCode { get; set; }
    }
    public class AdditionalData
    {
        public string roomCategory { get; set; }
        public string patientStatus { get; set; }
        public string managementType { get; set; }
        public bool includesFinalBill { get; set; }
        public string ipNumber { get; set; }
        public List<SpecialtyDetail> specialtyDetails { get; set; }
        public string lengthOfStay { get; set; }
        public string dateOfDischarge { get; set; }
        public string dateOfAdmission { get; set; }
        public AmountDetails amountDetails { get; set; }
    }
    public class AdjudicationResult
    {
        public string adjudicationCategory { get; set; }
        public string adjudicationCategoryRemarks { get; set; }
        public string adjudicationDecision { get; set; }
        public string adjudicationRemarks { get; set; }
        public double adjudicationApprovedAmount { get; set; }
        public bool relapseOfIllness { get; set; }
    }
    public class AmountDetails
    {
        public double claimedAmountAfterDiscount { get; set; }
        public double consideredAmountTotal { get; set; }
        /// <summary>
        /// An int, so a fractional discount cannot be held here.
        /// </summary>
        public int discountInHospitalBill { get; set; }
        /// <summary>
        /// List&lt;object&gt; puts no shape on its entries; each can be any type.
        /// </summary>
        public List<object> claimedAmountBreakup { get; set; }
    }


    public class MedicalDetails
    {
        public List<Diagnosis> diagnosis { get; set; }
        public List<string> symptoms { get; set; }
        public List<string> treatment_taken { get; set; }

    }
    /// <summary>
    /// Separate from Diagnosis1 in the claim submission types, which names its fields icdCode and
    /// itemName.
    /// </summary>
    public class Diagnosis
    {
        public string name { get; set; }
        public string ICD { get; set; }
    }
}
