/*
 * Models a claim submission as a tree. ClaimSubmitReq holds a status string plus ClaimData for the
 * admission, diagnoses, procedure, cost estimate and documents. It also holds ClaimHistory for
 * earlier usage and PolicyDetails for the policy, its insured members, renewals and previous
 * policies. PedList is shared by ClaimData and by each insured person's PreExistingDisease
 * entries. All types carry values only; dates and many amounts are strings whose format is not
 * checked here.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    public class ClaimSubmitReq
    {
        public string claimStatus { get; set; }
        public ClaimData claimData { get; set; }
        public ClaimHistory claimHistory { get; set; }
        public PolicyDetails policyDetails { get; set; }
    }

    public class ClaimData
    {
        public string coverCode { get; set; }
        public string previousStatus { get; set; }
        public string claimType { get; set; }
        public string claimMode { get; set; }
        public string claimNumber { get; set; }
        public string hospitalCode { get; set; }
        public string policyZone { get; set; }
        public string hospitalZone { get; set; }
        public PatientDetails patientDetails { get; set; }
        /// <summary>
        /// Typed as Diagnosis1 (icdCode, itemName), not the Diagnosis class used in adjudication
        /// requests.
        /// </summary>
        public List<Diagnosis1> diagnosis { get; set; }
        public string dateOfDiagnosis { get; set; }
        public List<PedList> pedList { get; set; }
        public string reasonForAdmission { get; set; }
        public string treatmentType { get; set; }
        public string procedureName { get; set; }
        public string procedureSnomedCode { get; set; }
        public string procedureCode { get; set; }
        public string departmentName { get; set; }
        public string admissionDate { get; set; }
        public string dischargeDate { get; set; }
        public string serviceType { get; set; }
        /// <summary>
        /// packageAmount is an int while totalCost is a double, so a fractional package price
        /// cannot be carried in packageAmount.
        /// </summary>
        public int packageAmount { get; set; }
        public double totalCost { get; set; }
        public CostEstimate costEstimate { get; set; }
        public string noOfDocuments { get; set; }
        public List<Document> documents { get; set; }
    }
    public class PedList
    {
        /// <summary>
        /// icdCode and ICDCode are two distinct properties because C# names are case sensitive; an
        /// entry can carry a code in either one or both.
        /// </summary>
        public string icdCode { get; set; }
        public string illnessName { get; set; }
        public string diagnosisDate { get; set; }
        public string numberOfMonths { get; set; }
        public string ICDCode { get; set; }
        public bool isCoded { get; set; }
        public string name { get; set; }
    }

    public class Diagnosis1
    {
        public string icdCode { get; set; }
        public string itemName { get; set; }
    }

    public class Estimate
    {
        public int numberOfUnits { get; set; }
        public int estimateAmount { get; set; }
        public string costCategoryKey { get; set; }
        /// <summary>
        /// Nullable, so a missing per-unit price stays null instead of defaulting to 0, unlike the
        /// plain int fields beside it.
        /// </summary>
        public int? perUnitAmount { get; set; }
    }

    public class CostEstimate
    {
        public List<Estimate> estimates { get; set; }
    }

    public class Document
    {
        public int docId { get; set; }
        public string documentName { get; set; }
        public string document { get; set; }
        public string GlobalId { get; set; }
        public string OmniDocImageIndex { get; set; }
        public string OmniDocIndex { get; set; }
        public string FileName { get; set; }
        public string VID { get; set; }
        /// <summary>
        /// Typed as object, so these three IDs can hold a number, a string or any other value and
        /// must be type-checked before use.
        /// </summary>
        public object CategoryID { get; set; }
        public object DocumentID { get; set; }
        public object ReferenceID { get; set; }
        public string Description { get; set; }
        public List<DataClassParam> DataClassParam { get; set; }
        public List<Error> Error { get; set; }
    }

    public class PatientDetails
    {
        public string patientName { get; set; }
        public string dob { get; set; }
        public string gender { get; set; }
        public string medicalIdCard { get; set; }
        public string policyNumber { get; set; }
        public string policyType { get; set; }
        public string companyName { get; set; }
        public string employeeId { get; set; }
        public string patientAge { get; set; }
    }

    public class ClaimHistory
    {
        /// <summary>
        /// Each entry is again a ClaimHistory with its own list and flags, so the data can nest to
        /// any depth; a null or empty list ends a branch.
        /// </summary>
        public List<ClaimHistory> claimHistories { get; set; }
        public bool restorationFlag { get; set; }
        public int totalSIUtilised { get; set; }
    }


    /// <summary>
    /// Holds one past claim: its number, illnesses, treatment, hospitalisation date, and utilised,
    /// paid and provision amounts as whole-number ints.
    /// </summary>
    public class ClaimHistory2
    {
        public string claimNumber { get; set; }
        public string healthId { get; set; }
        public List<string> illness { get; set; }
        public string treatmentType { get; set; }
        public string hospitilizationDate { get; set; }
        public List<object> procedures { get; set; }
        public int utilisedAmount { get; set; }
        public int paidAmount { get; set; }
        public int provisionAmount { get; set; }
    }

    /// <summary>
    /// One insured person on the policy, with their own copay percentage, bonus, sum insured and
    /// pre-existing disease records.
    /// </summary>
    public class InsuredDetail
    {
        public string Inception_Dt { get; set; }
        public int coPayPercentage { get; set; }
        public int cumulativeBonus { get; set; }
        public string dob { get; set; }
        public string gender { get; set; }
        public string healthCardNumber { get; set; }
        public string insuredName { get; set; }
        public List<PreExistingDisease> preExistingDiseases { get; set; }
        public List<object> restorationDetails { get; set; }
        public string restorationYN { get; set; }
        public string rta_SI { get; set; }
        /// <summary>
        /// sumInsured is an int here and in PolicyDetails, while rta_SI and availableSumInsured are
        /// strings.
        /// </summary>
        public int sumInsured { get; set; }
    }
    /// <summary>
    /// Every field is a string, including Premium and SumInsured, so they need parsing before any
    /// arithmetic.
    /// </summary>
    public class PreviousPolicyDetail
    {
        public string InsuredName { get; set; }
        public string PolicyFromDate { get; set; }
        public string PolicyNo { get; set; }
        public string PolicyToDate { get; set; }
        public string PreExistingDisease { get; set; }
        public string Premium { get; set; }
        public string PreviousInsurerName { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public string ProposerName { get; set; }
        public string SumInsured { get; set; }
        public string UWYear { get; set; }
    }

    /// <summary>
    /// Policy-level values. coPayPercentage, cumulativeBonus and sumInsured here sit beside fields
    /// of the same names on each InsuredDetail, and nothing in these types reconciles them.
    /// </summary>
    public class PolicyDetails
    {
        public List<PreviousPolicyDetail> PreviousPolicyDetails { get; set; }
        public int coPayPercentage { get; set; }
        public string policyVariant { get; set; }
        public string productVersion { get; set; }
        public int cumulativeBonus { get; set; }
        public string installment_Method { get; set; }
        public string installment_Pending_Amount { get; set; }
        public string installment_YN { get; set; }
        public List<InsuredDetail> insuredDetails { get; set; }
        public string policyEndDate { get; set; }
        public string policyHolderName { get; set; }
        public string policyInceptionDate { get; set; }
        public string policyNumber { get; set; }
        public string policyPorted { get; set; }
        public List<PolicyRenewalHistory> policyRenewalHistory { get; set; }
        public string policyStartDate { get; set; }
        public string policyType { get; set; }
        public string productCode { get; set; }
        public string productName { get; set; }
        public int rechargeBenefitAmount { get; set; }
        public List<object> restorationDetails { get; set; }
        public string restorationYN { get; set; }
        public string rta_SI { get; set; }
        public string status64VB { get; set; }
        public string availableSumInsured { get; set; }
        public int sumInsured { get; set; }
    }

    /// <summary>
    /// One renewal term; its start, end and pol_SI are all strings.
    /// </summary>
    public class PolicyRenewalHistory
    {
        public string PolicyNumber { get; set; }
        public string endDate { get; set; }
        public string pol_SI { get; set; }
        public string renewalId { get; set; }
        public string startDate { get; set; }
    }

    public class PreExistingDisease
    {
        /// <summary>
        /// One flag plus a list of PedList entries, the same PedList type that ClaimData.pedList
        /// uses.
        /// </summary>
        public bool pedBuyBack { get; set; }
        public List<PedList> pedList { get; set; }
    }
}
