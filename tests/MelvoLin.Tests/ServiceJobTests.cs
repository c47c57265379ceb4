/*
 * Drives each route of the running service end to end and checks three things: the reply, what the
 * upstream stub logged, and the rows added to ServiceLog. Each test first notes RequestCount and
 * LastLogId, and later reads start from those marks. This works because the "service" collection
 * runs these tests one at a time on one fixture. Routes with an encrypted envelope go through
 * PostEncrypted. ClaimSubmit and ReverseFeedback post plain claim JSON made by
 * ServiceFixture.ToJson.
 */
using System;
using System.Collections;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace MelvoLin.Tests
{
    /// <summary>
    /// Each job through the running service: the reply, what reached the stand-in, and the log rows.
    /// </summary>
    [Collection("service")]
    public class ServiceJobTests
    {
        /// <summary>
        /// Two bill summaries, 800000 with two particulars and 900000 with one. Across all three,
        /// the discounts add to 100+50+25 = 175, the copay differences to 10+5+1 = 16 and the
        /// deductions to 1+2+4 = 7.
        /// </summary>
        const string Bill = @"{""policyNumber"":""P1"",""BillSummaryObj"":[
            {""Obj1"":[{""ExpenseCode_level1"":""800000"",""Particulars"":[
                {""ExpenseCode_level3"":""E815001"",""category_mou_discount_amuont"":100,""copay_amount_difference_amount"":10,""Deducted_Amount"":1},
                {""ExpenseCode_level3"":""E000001"",""category_mou_discount_amuont"":50,""copay_amount_difference_amount"":5,""Deducted_Amount"":2}]}]},
            {""Obj1"":[{""ExpenseCode_level1"":""900000"",""Particulars"":[
                {""ExpenseCode_level3"":""E926001"",""category_mou_discount_amuont"":25,""copay_amount_difference_amount"":1,""Deducted_Amount"":4}]}]}]}";

        readonly ServiceFixture service;

        public ServiceJobTests(ServiceFixture service)
        {
            this.service = service;
        }

        /// <summary>
        /// The plain route and its SIT/ twin are expected to differ only in the host segment of the
        /// upstream path.
        /// </summary>
        [Theory]
        [InlineData("Getentity", "policy-pts")]
        [InlineData("SIT/Getentity", "policy-sit")]
        public void Getentity_AsksThePolicyHostAndLogsThreeRows(string route, string host)
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            string answer = service.PostEncrypted(route, "{\"PolicyNumber\":\"P1\"}");

            Assert.Equal("P1", (string)JObject.Parse(answer)["policyNumber"]);
            JObject request = service.RequestsAfter(requests).Single();
            // The upstream call is expected to carry the policy number in the query string, not in
            // a body.
            Assert.Equal("/" + host + "/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity", (string)request["path"]);
            Assert.Equal("policyNumber=P1", (string)request["query"]);
            // Three rows are expected. The first is the envelope call, whose response decrypts to
            // the answer. The second is the upstream call, with its URI and raw response. The
            // third pairs the plain request with the plain answer.
            var rows = service.LogRowsAfter(lastId);
            Assert.Equal(3, rows.Count);
            Assert.Contains("EncryptedPayload", rows[0][1]);
            Assert.Equal(answer, encrypt_decrypt.Decrypt(rows[0][2], ServiceFixture.PayloadKey));
            Assert.EndsWith("getEntity?policyNumber=P1", rows[1][0]);
            Assert.Contains("EncryptedResponsePayload", rows[1][2]);
            Assert.Equal(new[] { "{\"PolicyNumber\":\"P1\"}", answer }, rows[2].Skip(1));
        }

        [Fact]
        public void Getentity_TakesThePolicyNumberFirstAndTheProposalNumberWhenItIsEmpty()
        {
            int requests = service.RequestCount();

            service.PostEncrypted("Getentity", "{\"PolicyNumber\":\"P1\",\"ProposalNumber\":\"PR1\"}");
            // An empty PolicyNumber counts as absent, so this call is expected to query by
            // proposalNumber instead.
            service.PostEncrypted("Getentity", "{\"PolicyNumber\":\"\",\"ProposalNumber\":\"PR1\"}");

            Assert.Equal(new[] { "policyNumber=P1", "proposalNumber=PR1" }, service.RequestsAfter(requests).Select(r => (string)r["query"]));
        }

        /// <summary>
        /// The member code is expected as a path segment followed by R, under a different upstream
        /// base for each route.
        /// </summary>
        [Theory]
        [InlineData("CustomerDetails", "/esb-sit/PELLARO_HealthCore/Service1.svc/Digital_CustomerDetail/M1/R")]
        [InlineData("SIT/CustomerDetails", "/apim-uat/HealthCore/MIG/Digital_CustomerDetail/M1/R")]
        public void CustomerDetails_AsksForTheMemberAndLogsThreeRows(string route, string path)
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            string answer = service.PostEncrypted(route, "{\"memberCode\":\"M1\"}");

            Assert.Equal("M1", (string)JObject.Parse(answer)["memberCode"]);
            Assert.Equal(path, (string)service.RequestsAfter(requests).Single()["path"]);
            var rows = service.LogRowsAfter(lastId);
            Assert.Equal(3, rows.Count);
            Assert.Equal(new[] { "{\"memberCode\":\"M1\"}", answer }, rows[2].Skip(1));
        }

        [Theory]
        [InlineData("ClaimHistory")]
        [InlineData("SIT/ClaimHistory")]
        public void ClaimHistory_PostsTheRequestOnAndLogsThreeRows(string route)
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            string answer = service.PostEncrypted(route, "{\"ClaimNumber\":\"C1\",\"MemberCode\":\"M1\"}");

            // The stub echoes the body it got under "received", so the reply shows what the
            // service sent on.
            Assert.Equal("C1", (string)JObject.Parse(answer)["received"]["ClaimNumber"]);
            JObject request = service.RequestsAfter(requests).Single();
            Assert.Equal("/esb-sit/Claim_History/Service1.svc/ClaimHistory", (string)request["path"]);
            // The decrypted request is expected upstream exactly as the partner sent it.
            Assert.Equal("{\"ClaimNumber\":\"C1\",\"MemberCode\":\"M1\"}", (string)request["body"]);
            Assert.Equal(3, service.LogRowsAfter(lastId).Count);
        }

        [Theory]
        [InlineData("AutoAdjudication", "/esb-sit/ClaimAutoAdjudication1/Service1.svc/AutoAdjudication")]
        [InlineData("SIT/AutoAdjudication", "/apim-uat/ClaimsApi/AutoAdjudication")]
        public void AutoAdjudication_RaisesTheFlagsAndTotalsOverEveryBillSummary(string route, string path)
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            JObject sent = (JObject)JObject.Parse(service.PostEncrypted(route, Bill))["received"];

            Assert.Equal(path, (string)service.RequestsAfter(requests).Single()["path"]);
            // The totals match the sums worked out at Bill, and all four flags are expected as Y
            // for this bill.
            Assert.Equal(new[] { "Y", "Y", "Y", "Y", "175", "16", "7" },
                new[] { "Is8L", "Is9L", "Is1851", "Is19512", "totalDiscount", "totalCopay", "totalDeduction" }.Select(name => (string)sent[name]));
            var rows = service.LogRowsAfter(lastId);
            // Two rows here, unlike the three for Getentity; the second records the upstream call
            // with its path.
            Assert.Equal(2, rows.Count);
            Assert.EndsWith(path, rows[1][0]);
        }

        [Fact]
        public void AutoAdjudication_KeepsRaisedFlagsButZeroesTheTotalsWhenAListIsMissing()
        {
            // Renaming the second summary's Particulars to Items leaves that summary with no
            // Particulars list.
            string bill = Bill.Replace(@"{""ExpenseCode_level1"":""900000"",""Particulars"":[", @"{""ExpenseCode_level1"":""900000"",""Items"":[");

            JObject sent = (JObject)JObject.Parse(service.PostEncrypted("AutoAdjudication", bill))["received"];

            // Flags already raised stay Y and Is19512 becomes N. All three totals drop to 0, not
            // to the first summary's own sums of 100+50 = 150, 10+5 = 15 and 1+2 = 3.
            Assert.Equal(new[] { "Y", "Y", "Y", "N", "0", "0", "0" },
                new[] { "Is8L", "Is9L", "Is1851", "Is19512", "totalDiscount", "totalCopay", "totalDeduction" }.Select(name => (string)sent[name]));
        }

        [Fact]
        public void PassThrough_DecryptsWithTheCbcKeyPostsToTheClaimsApiAndWritesNoLog()
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            // The route keeps its own spelling, and the upstream path spelled differently is
            // asserted below.
            string answer = service.PostEncrypted("MB_BenificiarySearch", "{\"memberCode\":\"M1\"}", cbc: true);

            Assert.Equal("M1", (string)JObject.Parse(answer)["received"]["memberCode"]);
            JObject request = service.RequestsAfter(requests).Single();
            Assert.Equal("/apim-uat/ClaimsApi/MB_BeneficiarySearch", (string)request["path"]);
            Assert.Equal("{\"memberCode\":\"M1\"}", (string)request["body"]);
            // This pass-through is expected to add no ServiceLog rows at all.
            Assert.Empty(service.LogRowsAfter(lastId));
        }

        [Fact]
        public void ClaimSubmit_SearchesTheDocumentsAndSubmitsTheEncryptedClaim()
        {
            // The property name "Sum  Insured" has two spaces, as given. Its value 500000.00 is
            // expected as the integer 500000 in policyDetails.
            EventTrigger_Claim claim = ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Vitraya Flag=Y", "Claim Mode=HP", "Sum  Insured=500000.00");
            // Claim Mode is set both as a property and as the claimMode field.
            claim.claims.claimMode = "HP";
            int requests = service.RequestCount(), lastId = service.LastLogId();

            // The reply body is a JSON string, so JToken.Parse gives its text, which is then
            // parsed as an object below.
            string answer = (string)JToken.Parse(service.Post("ClaimSubmit", ServiceFixture.ToJson(claim), direct: true));

            var sent = service.RequestsAfter(requests);
            Assert.Equal(2, sent.Count);
            // The first upstream call is a document search whose parameter values are the claim
            // number CL1 and the reference MB9.
            JToken search = JObject.Parse((string)sent[0]["body"])["SearchRequest"][0]["DataClassParam"];
            Assert.Equal(new[] { "CL1", "MB9" }, search.Select(p => (string)p["Value"]));
            Assert.Equal("/claims-partner-dev/poc-enhancement/api/e/claim/claimSubmit", (string)sent[1]["path"]);
            // The search carries a Username header and the submit an X-Auth-Token header, both
            // taken from settings.
            Assert.Equal(new[] { "ALNOREX_Prilatix", "<AUTH_TOKEN>" }, new[] { (string)sent[0]["Username"], (string)sent[1]["X-Auth-Token"] });
            string plainClaim = encrypt_decrypt.Decrypt((string)JObject.Parse((string)sent[1]["body"])["EncryptedPayload"], ServiceFixture.PayloadKey);
            JObject submitted = JObject.Parse(plainClaim);
            Assert.Equal("Initial Approval", (string)submitted["claimStatus"]);
            Assert.Equal(500000, (int)submitted["policyDetails"]["sumInsured"]);
            // One document is expected per search value, each named after its value with ".pdf"
            // added.
            Assert.Equal("2", (string)submitted["claimData"]["noOfDocuments"]);
            Assert.Equal(new[] { "CL1.pdf", "MB9.pdf" }, submitted["claimData"]["documents"].Select(d => (string)d["documentName"]));
            Assert.Equal("claims-partner-dev", (string)JObject.Parse(answer)["host"]);
            // Exactly one log row is expected, pairing the plain claim with the reply.
            Assert.Equal(new[] { plainClaim, answer }, service.LogRowsAfter(lastId).Single().Skip(1));

            // The credentials come from the settings: a changed setting is what is sent.
            requests = service.RequestCount();
            // The config file holds the token XML-escaped, so the escaped form is what gets
            // replaced.
            service.WithStartedProgram(() => service.Post("ClaimSubmit", ServiceFixture.ToJson(claim), direct: true),
                config => config.Replace("&lt;AUTH_TOKEN&gt;", "rotated-token").Replace("ALNOREX_Prilatix", "rotated-user"));
            sent = service.RequestsAfter(requests);
            Assert.Equal(new[] { "rotated-user", "rotated-token" }, new[] { (string)sent[0]["Username"], (string)sent[1]["X-Auth-Token"] });
        }

        [Fact]
        public void ClaimSubmit_RoutesByFlagApplicationNumberAndEventType()
        {
            int requests = service.RequestCount();

            // With Vitraya Flag N the reply is the JSON string "No Vitraya Flag", and the
            // unchanged count shows nothing reached the stub.
            Assert.Equal("\"No Vitraya Flag\"", service.Post("ClaimSubmit", ServiceFixture.ToJson(ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Vitraya Flag=N"))));
            Assert.Equal(requests, service.RequestCount());

            // A lower-case y still counts as the flag. Together, application 22220057 and
            // CLAIMS-IA are expected to search by CL1 alone and to submit to claims-partner-dev2.
            service.Post("ClaimSubmit", ServiceFixture.ToJson(ServiceFixture.NewClaim("22220057", "CLAIMS-IA", "Vitraya Flag=y")));

            var sent = service.RequestsAfter(requests);
            Assert.Equal(new[] { "CL1" }, JObject.Parse((string)sent[0]["body"])["SearchRequest"][0]["DataClassParam"].Select(p => (string)p["Value"]));
            Assert.Equal("/claims-partner-dev2/poc-enhancement/api/e/claim/claimSubmit", (string)sent[1]["path"]);
        }

        [Fact]
        public void ReverseFeedback_PostsTheEncryptedFeedbackOnlyWithTheVitrayaFlag()
        {
            int requests = service.RequestCount(), lastId = service.LastLogId();

            // Without a Vitraya Flag property the reply is "NO VITRAYA FLAG", in capitals unlike
            // ClaimSubmit's, and no request is sent.
            Assert.Equal("\"NO VITRAYA FLAG\"", service.Post("ReverseFeedback", ServiceFixture.ToJson(ServiceFixture.NewClaim("11120057", "CLAIMS-IA"))));
            string answer = (string)JToken.Parse(service.Post("ReverseFeedback", ServiceFixture.ToJson(ServiceFixture.NewClaim("11120057", "CLAIMS-IA", "Vitraya Flag=Y"))));

            // Single() proves the flagless call sent nothing upstream.
            JObject request = service.RequestsAfter(requests).Single();
            Assert.Equal("/claims-partner/insurer/api/e/claim/cashlessresponse", (string)request["path"]);
            string plainFeedback = encrypt_decrypt.Decrypt((string)JObject.Parse((string)request["body"])["EncryptedPayload"], ServiceFixture.PayloadKey);
            JObject feedback = JObject.Parse(plainFeedback);
            Assert.Equal(new[] { "CL1", "Initial Approval", "900" }, new[] { "claimNumber", "status", "approvedAmount" }.Select(name => (string)feedback[name]));
            Assert.Equal("cashlessresponse", (string)JObject.Parse(answer)["route"]);
            Assert.Equal(new[] { plainFeedback, answer }, service.LogRowsAfter(lastId).Single().Skip(1));
        }

        [Fact]
        public void BadPayload_ComesBackAsTheEncryptedErrorAndLeavesTheEarlierRowsAlone()
        {
            int lastId = service.LastLogId();
            service.PostEncrypted("Getentity", "{\"PolicyNumber\":\"P1\"}");
            var rows = service.LogRowsAfter(lastId);
            // The expected text comes from the same Convert call at run time, so the assert
            // doesn't depend on the runtime's wording.
            string expected = Record.Exception(() => Convert.FromBase64String("not base64!")).Message;

            string reply = (string)JObject.Parse(service.Post("Getentity", "{\"EncryptedPayload\":\"not base64!\"}"))["EncryptedResponsePayload"];
            service.Post("ClaimSubmit", ServiceFixture.ToJson(ServiceFixture.NewClaim("11120057", "CLAIMS-ID", "Vitraya Flag=N")));

            Assert.Equal(expected, encrypt_decrypt.Decrypt(reply, ServiceFixture.PayloadKey));
            // Neither the bad payload nor the flagless submit may add rows or change the rows the
            // earlier call wrote.
            Assert.Equal(rows, service.LogRowsAfter(lastId));
        }

        [Fact]
        public void Start_ServesOnAfterAPostWithAFormContentType()
        {
            service.WithStartedProgram(() =>
            {
                // An empty form-encoded post comes first, and the same process must still answer
                // the normal call that follows.
                service.Post("Getentity", "", contentType: "application/x-www-form-urlencoded");
                Assert.Equal("P1", (string)JObject.Parse(service.PostEncrypted("Getentity", "{\"PolicyNumber\":\"P1\"}"))["policyNumber"]);
            });
        }

        [Fact]
        public void Dal_InsertReturnsTheNewIdAndUpdateChangesOnlyThatRow()
        {
            DAL dal = new DAL();
            int lastId = service.LastLogId();

            // Each insert is expected to return the Id of the row it adds, so two inserts give
            // lastId+1 and lastId+2.
            int first = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", new Hashtable { { "@RequestUri", "uri-1" }, { "@RequestMessage", "one" } });
            int second = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", new Hashtable { { "@RequestUri", "uri-2" }, { "@RequestMessage", "two" } });
            // The update names the first row by Id, so only that row gets a ResMessage and the
            // second keeps null.
            dal.execute_sprc("SP_UpdateLogs", new Hashtable { { "@Id", first }, { "@ResMessage", "answer" } });

            Assert.Equal(new[] { lastId + 1, lastId + 2 }, new[] { first, second });
            var rows = service.LogRowsAfter(lastId);
            Assert.Equal(new[] { "uri-1", "one", "answer" }, rows[0]);
            Assert.Equal(new[] { "uri-2", "two", null }, rows[1]);
        }
    }
}
