/*
 * Tests the claim mappers, the reference lookup and the payload cipher on their own, without the
 * running service. Each case builds a claim with ServiceFixture.NewClaim, changes one or two
 * fields or properties, runs Mapping or saveandpromap, and compares the mapped fields with the
 * row's expected values. CodeLookup reads ReferenceCodes.csv from the application base directory,
 * which here is the test output directory, so that file has to be there for the lookup case and
 * for any mapping that reads it.
 */
using System.Linq;
using Xunit;

namespace MelvoLin.Tests
{
    /// <summary>
    /// The claim mappers, the status lookup and the payload encryption that the jobs rest on.
    /// </summary>
    public class MappingTests
    {
        /// <summary>
        /// Mapping.Map takes the claim mode and the flag by ref. Both start empty here, and
        /// whatever Map leaves in them is ignored; only the returned request is checked.
        /// </summary>
        static ClaimSubmitReq Map(EventTrigger_Claim claim)
        {
            string claimMode = string.Empty, flag = string.Empty;
            return new Mapping().Map(claim, ref claimMode, ref flag);
        }

        /// <summary>
        /// Each row gives the Claim Mode value, the follow-up codes in order and the expected
        /// previousStatus. The codes ID,PI,IB,QG expect Query Generated with mode HP but
        /// Pre-authorization Initiated with an empty mode, so the mode alone changes the result.
        /// ID,PI and ID,IA,RA expect no previous status.
        /// </summary>
        [Theory]
        [InlineData("", "ID,PI", null)]
        [InlineData("", "PI,IB", "Information Received")]
        [InlineData("HP", "ID,PI,IB,QG", "Query Generated")]
        [InlineData("NHCX", "ID,PI,QG", "Query Generated")]
        [InlineData("HP", "ID,IA,RA", null)]
        [InlineData("HP", "PI,IA,RA", "Initial Approval")]
        [InlineData("", "ID,PI,IB,QG", "Pre-authorization Initiated")]
        public void Map_TakesThePreviousStatusFromTheFollowUps(string claimMode, string codes, string expected)
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Claim Mode=" + claimMode);
            // Each code goes into both follow_up_status_code and event_code, so the case holds
            // whichever of the two the mapper reads.
            claim.claims.claimFollowUp = codes.Split(',').Select(code => new ClaimFollowUp { follow_up_status_code = code, event_code = code }).ToList();

            Assert.Equal(expected, Map(claim).claimData.previousStatus);
        }

        /// <summary>
        /// An empty or null admission or discharge date is expected to fall back to the Probable
        /// DOA or Probable DOD property. The matching Expected Time property is added after the day
        /// in both rows, as in the first row's given date followed by 10:00.
        /// </summary>
        [Theory]
        [InlineData("2024-05-01", "2024-05-05", "2024-05-01 10:00", "2024-05-05 18:00")]
        [InlineData("", null, "2024-04-30 10:00", "2024-05-04 18:00")]
        public void Map_FallsBackToTheProbableDatesWhenTheClaimHasNone(string admission, string discharge, string expectedAdmission, string expectedDischarge)
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Probable DOA=2024-04-30", "Probable DOD=2024-05-04",
                "Expected Time of Admission=10:00", "Expected Time of Discharge=18:00");
            claim.claims.claimsDetails[0].date_of_admission = admission;
            claim.claims.claimsDetails[0].date_of_discharge = discharge;

            ClaimData data = Map(claim).claimData;

            Assert.Equal(new[] { expectedAdmission, expectedDischarge }, new[] { data.admissionDate, data.dischargeDate });
        }

        /// <summary>
        /// The claim's Plan Name property is Silver and its plan_name field is Gold. With
        /// application 11120057 and product 7100, sub plan PLUS 2 expects Plus 2 and GOLD 9 expects
        /// null. Product 4000 expects Gold from the field, and application 12120057 expects Silver
        /// from the property.
        /// </summary>
        [Theory]
        [InlineData("11120057", "7100", "PLUS 2", "Plus 2")]
        [InlineData("11120057", "7100", "GOLD 9", null)]
        [InlineData("11120057", "4000", "PLUS 2", "Gold")]
        [InlineData("12120057", "7100", "PLUS 2", "Silver")]
        public void Map_ChoosesThePolicyVariantBySourceProductAndSubPlan(string applicationNumber, string productCode, string subPlan, string expected)
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim(applicationNumber, "CLAIMS-ID", "Sub Plan Code=" + subPlan, "Plan Name=Silver");
            claim.claims.product_code = productCode;

            Assert.Equal(expected, Map(claim).policyDetails.policyVariant);
        }

        /// <summary>
        /// An empty copay and a null bonus are expected as 0, and "20" and "10" as the integers 20
        /// and 10. The policy and its first insured must carry the same pair.
        /// </summary>
        [Theory]
        [InlineData("", null, 0, 0)]
        [InlineData("20", "10", 20, 10)]
        public void Map_DefaultsCopayAndBonusToZero(string copay, string bonus, int expectedCopay, int expectedBonus)
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", "CLAIMS-ID");
            claim.claims.claimsDetails[0].coPay_Prcntg = copay;
            claim.claims.claimsDetails[0].cumulative_bonus = bonus;

            PolicyDetails policy = Map(claim).policyDetails;

            Assert.Equal(new[] { expectedCopay, expectedBonus, expectedCopay, expectedBonus },
                new[] { policy.coPayPercentage, policy.cumulativeBonus, policy.insuredDetails[0].coPayPercentage, policy.insuredDetails[0].cumulativeBonus });
        }

        /// <summary>
        /// CLAIMS-HD expects the Repudiation Comments as remarks. The lower-case claims-qd expects
        /// the two query details joined by a comma, so the event type is matched regardless of
        /// case. CLAIMS-IA expects the detail's approved amount 900.
        /// </summary>
        [Theory]
        [InlineData("CLAIMS-HD", "Not covered", null)]
        [InlineData("claims-qd", "Bills,Reports", null)]
        [InlineData("CLAIMS-IA", null, "900")]
        public void ReverseMap_SetsRemarksAndApprovedAmountByEventType(string eventType, string expectedRemarks, string expectedAmount)
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", eventType, "Vitraya Flag=Y", "Repudiation Comments=Not covered");
            claim.claims.claimQueryDocuments.Add(new ClaimQueryDocument { queryDetails = "Bills" });
            claim.claims.claimQueryDocuments.Add(new ClaimQueryDocument { queryDetails = "Reports" });
            string flag = string.Empty;

            // Every row expects flag to come back as the Vitraya Flag value Y, and the status as
            // Initial Approval from the detail's IA status.
            ReverseFeedbackRequest feedback = new Mapping().reverseMap(claim, ref flag);

            Assert.Equal(new[] { "Y", "CL1", "Initial Approval", expectedRemarks, expectedAmount },
                new[] { flag, feedback.claimNumber, feedback.status, feedback.remarks, feedback.approvedAmount });
        }

        [Fact]
        public void SaveAndProcessMap_BuildsTheRequestFromTheClaim()
        {
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Insured Member Code=M1", "Vitraya Flag=Y");

            saveandproreq request = new saveandpromap().saveAndProcessMap(claim);

            Assert.Equal("11120057", request.claimNumber);
            // The attributes are expected in this order: the member code property, the policy
            // number as Document Number, then Vityara Response and Type of CLaim with the values
            // shown. The Vitraya Flag property is not among them.
            Assert.Equal(new[] { "Insured Member Code=M1", "Document Number=POL1", "Vityara Response=FL", "Type of CLaim=CA" },
                request.claimdetailAttribute1.Select(a => a.name + "=" + a.value));
            // The first cover takes the claim detail's cover_Code C1 as its Cover attribute.
            Assert.Equal("C1", request.listOfCovers[0].coverSetAttribute.Single(a => a.name == "Cover").value);
            Assert.Equal("SERVICE", request.listOfCovers[0].entityHeads[0].entityType);
        }

        [Fact]
        public void CodeLookup_ReturnsTheDescriptionOrNull()
        {
            // GetReferenceValue matches the category and the code on each line after the header,
            // so an unknown code such as ZZ finds no line and gives null.
            Assert.Equal("Query Generated", CodeLookup.GetReferenceValue("Claim Status", "QG", "bancs_code_To_filter_desc"));
            Assert.Null(CodeLookup.GetReferenceValue("Claim Status", "ZZ", "bancs_code_To_filter_desc"));
        }

        [Fact]
        public void EncryptDecrypt_MatchesOpensslInBothModes()
        {
            // openssl enc -aes-128-ecb / -aes-128-cbc with the key bytes zero-padded to 16 (and as IV).
            Assert.Equal("7rVcRhqE7ns6EOQ15CqUhQ==", encrypt_decrypt.Encrypt("hello", ServiceFixture.PayloadKey));
            // "hello" is 5 bytes, and PKCS7 pads it to one 16-byte block, so each cipher text is
            // 16 bytes, or 24 Base64 characters ending in "==". Fixed expected strings mean that
            // any change to the key filling, the mode or the IV rule fails here.
            Assert.Equal("rvNTPji+sv9R+kZKtAUzJg==", encrypt_decrypt.EncryptCBC("hello", ServiceFixture.CbcKey));
            Assert.Equal("hello", encrypt_decrypt.Decrypt("7rVcRhqE7ns6EOQ15CqUhQ==", ServiceFixture.PayloadKey));
            Assert.Equal("hello", encrypt_decrypt.DecryptCBC("rvNTPji+sv9R+kZKtAUzJg==", ServiceFixture.CbcKey));
        }
    }
}
