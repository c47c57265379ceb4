/*
 * Turns a claim event into two outbound payloads: Map builds a claim submission request, and
 * reverseMap builds a feedback request. Both scan the event's name/value claim properties and its
 * claim detail rows, translate status codes through CodeLookup.GetReferenceValue with the same
 * table and column, and pass the flag property back through a ref parameter; Map also passes back
 * the claim mode that way. Map fills policy, insured, patient and claim-data objects separately
 * and links them only at the end, so later matches and later detail rows overwrite earlier ones.
 * Neither method keeps state between calls.
 */
using System;
using System.Linq;

namespace MelvoLin
{
    public class Mapping
    {
        //claimsubmit
        public ClaimSubmitReq Map(EventTrigger_Claim eventTrigger_Claim, ref string ClaimMode, ref string flag)
        {
            // ClaimMode and flag are assigned only inside the property loop, so they keep the
            // caller's values when no matching property is present.
            ClaimSubmitReq claimSubmitReq = new ClaimSubmitReq();
            InsuredDetail insuredDetail = new InsuredDetail();
            PolicyDetails policyDetail = new PolicyDetails();
            PatientDetails patientDetails = new PatientDetails();
            string Sub_Plan_Code = string.Empty;
            ClaimData claimData = new ClaimData();
            // The diagnosis list ends up with exactly one entry, added after the loops, holding
            // only the illness details text.
            claimData.diagnosis = new System.Collections.Generic.List<Diagnosis1>();
            Diagnosis1 diagnosis = new Diagnosis1();
            string AdmissionType = string.Empty;
            string DischargeTime = string.Empty;
            string AdmitTime = string.Empty;
            string ProbableDOD = string.Empty;
            string ProbableDOA = string.Empty;
            // Only the first four characters of the application number's string form are kept; for
            // example "1212..." gives "1212". That value gates Plan Name handling here and the sub
            // plan mapping after the loops, and a shorter number yields fewer characters, so
            // neither branch matches.
            string source_system = new string(eventTrigger_Claim.application_number.ToString().Take(4).ToArray());
            string firstStatus, previousStatus;

            // Each property is tested against every name with separate ifs, not else-if, so one
            // name can feed several fields (Policy Start Date, Patient Name, Gender and Insured
            // Date Of Birth each appear twice). When a name repeats in the list, its last value
            // wins, except where an empty value is skipped.
            foreach (var property in eventTrigger_Claim.claims.claimProperties)
            {
                if (property.name == "Policy Expiry Date")
                {
                    policyDetail.policyEndDate = property.value;
                }
                if (property.name == "Policy Holder Name")
                {
                    policyDetail.policyHolderName = property.value;
                }
                // Written through the ref parameter, so the caller sees the last matching value.
                if (property.name == "Vitraya Flag")
                {
                    flag = property.value;
                }
                if (property.name == "Policy Start Date")
                {
                    insuredDetail.Inception_Dt = property.value;
                    policyDetail.policyStartDate = property.value;
                }
                if (property.name == "Hospital Code")
                {
                    claimData.hospitalCode = property.value;
                }
                if (property.name == "Type of Claim")
                {
                    claimData.claimType = property.value;
                }
                if (property.name == "Plan Name")
                {
                    // For source "1112" the variant is instead set after the loops from the sub
                    // plan code or plan name, so this value only survives for other source
                    // systems.
                    if (source_system == "1212") //on boarding
                    {
                        policyDetail.policyVariant = property.value;
                    }

                }
                if (property.name == "Sub Plan Code")
                {
                    Sub_Plan_Code = property.value;
                }
                // The name has two spaces, and matching is exact, so it must stay that way.
                // A decimal value such as "500000.00" is kept in whole units; an empty or
                // non-numeric value throws.
                if (property.name == "Sum  Insured")
                {
                    insuredDetail.sumInsured = (int)decimal.Parse(property.value, System.Globalization.CultureInfo.InvariantCulture);
                    policyDetail.sumInsured = (int)decimal.Parse(property.value, System.Globalization.CultureInfo.InvariantCulture);
                }
                if (property.name == "Patient Name")
                {
                    patientDetails.patientName = property.value;
                }

                if (property.name == "Insured Date Of Birth")
                {
                    patientDetails.dob = property.value;
                }
                if (property.name == "Gender")
                {
                    patientDetails.gender = property.value;
                }
                if (property.name == "Insured Member Code")
                {
                    patientDetails.medicalIdCard = property.value;
                }
                if (property.name == "Illness Details")
                {
                    diagnosis.itemName = property.value;
                }
                // Only this name is compared case-insensitively. A present but null or empty value
                // gives "EM"; if the property is absent, AdmissionType stays empty.
                if (property.name.ToUpper() == "TYPE OF ADMISSION")
                {
                    if (string.IsNullOrEmpty(property.value))
                    {
                        AdmissionType = "EM";
                    }
                    else
                    {
                        AdmissionType = property.value;
                    }
                }
                if (property.name == "Expected Time of Admission")
                {
                    AdmitTime = property.value.ToString();
                }
                // Empty values are skipped here and in the next blocks, so an earlier non-empty
                // value for the same name survives a later empty one.
                if (property.name == "Probable DOA")
                {
                    if (!string.IsNullOrEmpty(property.value))
                        ProbableDOA = property.value;
                }
                if (property.name == "Date of Admission")
                {
                    // This date is provisional; every claim detail row overwrites admissionDate
                    // and dischargeDate below, so it only survives when there are no detail rows.
                    if (property.value != null && property.value != "")
                    {
                        claimData.admissionDate = property.value;
                    }
                }
                if (property.name == "Probable DOD")
                {
                    if (!string.IsNullOrEmpty(property.value))
                        ProbableDOD = property.value;
                }
                if (property.name == "Expected Time of Discharge")
                {
                    if (!string.IsNullOrEmpty(property.value))
                        DischargeTime = property.value;
                }
                if (property.name == "Date of Discharge")
                {
                    if (property.value != null && property.value != "")
                    {
                        claimData.dischargeDate = property.value;
                    }
                }
                if (property.name == "Insured Date Of Birth")
                {
                    insuredDetail.dob = property.value;
                }

                if (property.name == "Gender")
                {
                    insuredDetail.gender = property.value;
                }
                if (property.name == "Health Card Number")
                {
                    insuredDetail.healthCardNumber = property.value;
                }
                if (property.name == "Patient Name")
                {
                    insuredDetail.insuredName = property.value;
                }
                if (property.name == "Proposed Line of Treatment")
                {
                    claimData.procedureName = property.value;
                }
                if (property.name == "PCS Code")
                {
                    claimData.procedureCode = property.value;
                    claimData.procedureSnomedCode = property.value;
                }
                if (property.name == "Claim Mode")
                {
                    claimData.claimMode = property.value;
                    ClaimMode = property.value;
                }
                if (property.name == "Policy Start Date")
                {
                    policyDetail.policyInceptionDate = property.value;
                }
                if (property.name == "Claim Zone")
                {
                    claimData.hospitalZone = property.value;
                }

            }
            firstStatus = string.Empty;
            previousStatus = string.Empty;
            // The follow-ups are read in order. The first non-empty status code goes into
            // firstStatus. The entry right after it goes into previousStatus and is looked up. For
            // example, with codes "ID", "PI", "IB", firstStatus is "ID" and previousStatus is "PI".
            foreach (var followUp in eventTrigger_Claim.claims.claimFollowUp)
            {

                // If the entry after the first has an empty code, previousStatus stays empty and
                // the next entry is tried as well, with a lookup each time. For example, codes
                // "ID", "", "PI" look up "" and then "PI", ending with "PI".
                if (string.IsNullOrEmpty(previousStatus) && !string.IsNullOrEmpty(firstStatus))
                {
                    previousStatus = followUp.follow_up_status_code;
                    claimData.previousStatus = CodeLookup.GetReferenceValue("Claim Status", previousStatus, "bancs_code_To_filter_desc");

                }

                // An empty first code leaves firstStatus empty, so the next entry is taken as the
                // first instead.
                if (string.IsNullOrEmpty(firstStatus))
                {
                    firstStatus = followUp.follow_up_status_code;
                }
            }
            // With three or more follow-ups, the status chosen above can be replaced. Here
            // positions 1, 2 and 3 are read by event code, not by the status codes used above.
            // fourthEvent defaults to a single space, so with exactly three entries the first
            // branch below cannot match.
            if (eventTrigger_Claim.claims.claimFollowUp.Count >= 3)
            {
                string secondEvent = eventTrigger_Claim.claims.claimFollowUp[1].event_code;
                string thirdEvent = eventTrigger_Claim.claims.claimFollowUp[2].event_code;
                string fourthEvent = " ";
                if (eventTrigger_Claim.claims.claimFollowUp.Count > 3)
                {
                    fourthEvent = eventTrigger_Claim.claims.claimFollowUp[3].event_code;
                }
                // For example, event codes "PI", "IB", "QG" at positions 1 to 3 look up "QG";
                // "PI", "QG" at positions 1 and 2 also look up "QG". Otherwise a first status of
                // "ID" clears the value, and any other case repeats the lookup of previousStatus.
                if (ClaimMode == "HP" || ClaimMode == "NHCX")//hospital source system
                {
                    if (secondEvent == "PI" && thirdEvent == "IB" && fourthEvent == "QG")
                    {
                        claimData.previousStatus = CodeLookup.GetReferenceValue("Claim Status", fourthEvent, "bancs_code_To_filter_desc");
                    }
                    else if (secondEvent == "PI" && thirdEvent == "QG")
                    {
                        claimData.previousStatus = CodeLookup.GetReferenceValue("Claim Status", "QG", "bancs_code_To_filter_desc");
                    }
                    else if (firstStatus == "ID")
                    {
                        claimData.previousStatus = null;
                    }
                    else
                    {
                        claimData.previousStatus = CodeLookup.GetReferenceValue("Claim Status", previousStatus, "bancs_code_To_filter_desc");
                    }

                }
                else
                {
                    claimData.previousStatus = CodeLookup.GetReferenceValue("Claim Status", previousStatus, "bancs_code_To_filter_desc");
                }
            }
            else if (firstStatus == "ID")
            {
                claimData.previousStatus = null;
            }

            // Every row writes the same fields, so with several rows the last one wins. With no
            // rows, claimStatus, totalCost, coverCode and the bonus and co-pay values stay unset.
            foreach (var claimDetail in eventTrigger_Claim.claims.claimsDetails)
            {
                claimSubmitReq.claimStatus = CodeLookup.GetReferenceValue("Claim Status", claimDetail.claim_Status, "bancs_code_To_filter_desc");
                claimData.claimNumber = claimDetail.claim_number;
                claimData.policyZone = claimDetail.zone;
                // The diagnosis date is the row's admission date alone, without the admission
                // time.
                claimData.dateOfDiagnosis = claimDetail.date_of_admission;
                // These lines replace any admission and discharge dates taken from the properties.
                // Each value is date plus space plus time, trimmed, so it is empty when both are.
                claimData.dischargeDate = (claimDetail.date_of_discharge + " " + DischargeTime).Trim();
                claimData.admissionDate = (claimDetail.date_of_admission + " " + AdmitTime).Trim();
 				// When the row has no admission date, the probable admission date replaces it; if
 				// that is empty too, only the time or an empty string remains. The same holds for
 				// discharge below.
 				if (claimDetail.date_of_admission == "" || claimDetail.date_of_admission == null)
                {
                    claimData.admissionDate = (ProbableDOA + " " + AdmitTime).Trim();
                }
                if (claimDetail.date_of_discharge == "" || claimDetail.date_of_discharge == null)
                {
                    claimData.dischargeDate = (ProbableDOD + " " + DischargeTime).Trim();
                }

                 // float.Parse here uses the current culture, unlike the invariant parse of the
                 // sum insured; a null or empty amount throws.
                 claimData.totalCost = float.Parse(claimDetail.amount_claimed);
                claimData.coverCode = claimDetail.cover_Code;

                if (!string.IsNullOrEmpty(claimDetail.cumulative_bonus))
                {
                    policyDetail.cumulativeBonus = int.Parse(claimDetail.cumulative_bonus);
                }
                // Co-pay and bonus are parsed as whole numbers, so a value such as "10.5" throws;
                // null or empty gives 0. The same values are copied into the insured detail below.
                if (claimDetail.coPay_Prcntg != "" && claimDetail.coPay_Prcntg != null)
                {
                    policyDetail.coPayPercentage = int.Parse(claimDetail.coPay_Prcntg);
                }
                else
                {
                    policyDetail.coPayPercentage = 0;
                }

                if (claimDetail.cumulative_bonus != "" && claimDetail.cumulative_bonus != null)
                {
                    policyDetail.cumulativeBonus = int.Parse(claimDetail.cumulative_bonus);
                }
                else
                {
                    policyDetail.cumulativeBonus = 0;
                }
                if (claimDetail.coPay_Prcntg != "" && claimDetail.coPay_Prcntg != null)
                {
                    insuredDetail.coPayPercentage = int.Parse(claimDetail.coPay_Prcntg);
                }
                else
                {
                    insuredDetail.coPayPercentage = 0;
                }
                if (claimDetail.cumulative_bonus != "" && claimDetail.cumulative_bonus != null)
                {
                    insuredDetail.cumulativeBonus = int.Parse(claimDetail.cumulative_bonus);
                }
                else
                {
                    insuredDetail.cumulativeBonus = 0;
                }
                // The balance comes from the claim level, not the row, but is assigned only inside
                // this loop, so it stays unset when there are no rows.
                policyDetail.availableSumInsured = eventTrigger_Claim.claims.balance_Sum_Insured;
            }
            // Added even when no Illness Details property was found, in which case itemName is
            // left unset.
            claimData.diagnosis.Add(diagnosis);
            policyDetail.productCode = eventTrigger_Claim.claims.product_code;
            claimData.treatmentType = eventTrigger_Claim.claims.proposed_line_of_treatment;
            claimData.serviceType = eventTrigger_Claim.claims.room_Catgeory;

            // For product "7100", only the four upper-case sub plan codes map to a variant; any
            // other code leaves policyVariant unset. Other products take the claim-level plan
            // name, and other source systems keep what Plan Name set.
            if (source_system == "1112")
            {
                if (policyDetail.productCode == "7100")
                {
                    if (Sub_Plan_Code == "PREFERRED 2")
                    {
                        policyDetail.policyVariant = "Preferred 2";
                    }
                    if (Sub_Plan_Code == "PREFERRED 1")
                    {
                        policyDetail.policyVariant = "Preferred 1";
                    }
                    if (Sub_Plan_Code == "PLUS 2")
                    {
                        policyDetail.policyVariant = "Plus 2";
                    }
                    if (Sub_Plan_Code == "PLUS 1")
                    {
                        policyDetail.policyVariant = "Plus 1";
                    }
                }
                else policyDetail.policyVariant = eventTrigger_Claim.claims.plan_name;
            }
            patientDetails.policyNumber = eventTrigger_Claim.claims.policy_no;
            patientDetails.companyName = eventTrigger_Claim.claims.company_name;
            // The employee id is always sent as an empty string.
            patientDetails.employeeId = "";
            policyDetail.policyType = eventTrigger_Claim.claims.producttype;
            policyDetail.productName = eventTrigger_Claim.claims.product_name;
            policyDetail.policyNumber = eventTrigger_Claim.claims.policy_no;
            patientDetails.policyNumber = eventTrigger_Claim.claims.policy_no;
            // Empty when the admission type property is absent, "EM" when it is present but empty.
            claimData.reasonForAdmission = AdmissionType;
            patientDetails.patientAge = eventTrigger_Claim.claims.patient_age;
            policyDetail.productVersion = eventTrigger_Claim.claims.active_health_version;
            // The insured list always holds exactly the one insured detail built above.
            policyDetail.insuredDetails = new System.Collections.Generic.List<InsuredDetail>();
            policyDetail.insuredDetails.Add(insuredDetail);
            claimData.patientDetails = patientDetails;
            claimSubmitReq.claimData = claimData;
            claimSubmitReq.policyDetails = policyDetail;

            return claimSubmitReq;
        }
        /// <summary>
        /// Builds the feedback payload from the claim detail rows; with several rows the last row's
        /// number, status, remarks and amount win. Remarks and the approved amount depend on the
        /// event type, compared case-insensitively, and stay null for event types not named here.
        /// </summary>
        public ReverseFeedbackRequest reverseMap(EventTrigger_Claim eventTrigger_Claim, ref string flag)
        {
            ReverseFeedbackRequest rfq = new ReverseFeedbackRequest();
            // The last matching flag property wins and reaches the caller through the ref
            // parameter.
            foreach (var property in eventTrigger_Claim.claims.claimProperties)
            {

                if (property.name == "Vitraya Flag")
                {
                    flag = property.value;
                }
            }
            foreach (var claimDetail in eventTrigger_Claim.claims.claimsDetails)
            {
                rfq.claimNumber = claimDetail.claim_number;
                rfq.status = CodeLookup.GetReferenceValue("Claim Status", claimDetail.claim_Status, "bancs_code_To_filter_desc");
               if( eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-HD")
                {
                    // The property list is scanned again for each detail row; the last repudiation
                    // comment found, matched case-insensitively, becomes the remarks.
                    foreach (var property in eventTrigger_Claim.claims.claimProperties)
                    {


                        if (property.name.ToUpper() == "REPUDIATION COMMENTS")
                        {
                            rfq.remarks = property.value;
                        }
                    }
                }
                // The queries are joined with commas. For example, queries "A" and "B" give "A,B".
                // Each detail row builds the remarks again from the same queries.
                if (eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-QD" || eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-QT"  || eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-QI")
                {
                    // Clearing first makes each row rebuild the remarks rather than append to the
                    // previous row's text. An empty query still adds a separator once text exists:
                    // "A", "", "B" gives "A,,B", while "", "B" gives "B".
                    rfq.remarks = null;
                    foreach (var ClaimQueryDocumentEntity in eventTrigger_Claim.claims.claimQueryDocuments)
                    {
                        string queryRemarks = ClaimQueryDocumentEntity.queryDetails;
                        rfq.remarks = string.IsNullOrEmpty(rfq.remarks) ? queryRemarks : rfq.remarks + "," + queryRemarks;
                    }
                }
                if (eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-IA" || eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-RA" || eventTrigger_Claim.event_type.ToUpper() == "CLAIMS-DA")
                {
                    // The approved amount is copied as the row's string, without parsing.
                    rfq.approvedAmount = claimDetail.claim_amount_approved;
                }
            }
            return rfq;
        }
    }
}
