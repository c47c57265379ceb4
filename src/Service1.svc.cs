/*
 * Exposes service operations that sit between a caller and several upstream health-claim services.
 * Each operation decrypts an incoming payload with the encrypt_decrypt helper, builds or forwards
 * a request to an address made from an appSettings base URL, and returns the upstream reply
 * re-encrypted with the same key. The operations that use Encrypt/Decrypt write audit rows through
 * sp_TPA_InsertServiceLog before the upstream call. After the call they fill in the results
 * through SP_UpdateLogs, matched by the row ids returned at insert time. Those ids and the
 * parameter Hashtable are instance fields shared across operations, so each update must run after
 * its matching insert within the same call. Exceptions raised inside the main try block are not
 * rethrown: their message takes the place of the upstream reply and follows the same
 * encrypt-and-log path, while ClaimSubmit and ReverseFeedback map an event object and return plain
 * text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Web.Script.Serialization;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using Newtonsoft.Json;


namespace MelvoLin
{
    /// <summary>
    /// Implements IService1; the three id fields and the Hashtable below keep their values between
    /// calls made on the same instance.
    /// </summary>
    public class Service1 : IService1
    {
        #region Newclaim Intimation


        #region Subroutines


        /// <summary>
        /// Data access helper used for every audit insert and update; execute_sprc_with_return
        /// yields the int row id that the later SP_UpdateLogs call needs.
        /// </summary>
        DAL dal = new DAL();
        /// <summary>
        /// Reused for every stored-procedure call; Hashtable.Add throws ArgumentException when a
        /// key is already present, so each parameter set begins with Clear().
        /// </summary>
        Hashtable ht = new Hashtable();
        /// <summary>
        /// Row id of the log entry for the inbound envelope. If an exception fires before the
        /// insert, the closing update uses whatever value the field already holds: the row from an
        /// earlier call on this instance, or 0 on a fresh instance.
        /// </summary>
        int Id = 0;
        /// <summary>
        /// Row id of the log entry for the outbound request; it is the only id that ClaimSubmit and
        /// ReverseFeedback use.
        /// </summary>
        int Id2 = 0;
        /// <summary>
        /// Row id of the log entry holding the decrypted request body; only the three-row logging
        /// operations set it.
        /// </summary>
        int Id3 = 0;

        #region Getentity

        /// <summary>
        /// This Service is used to Getentity
        /// </summary>
        public CommnRes GetentityRequest(Commnreq Req1)
        {
            // RequestMessage is the envelope as received, RequestBody its decrypted JSON and
            // Response_Data the upstream reply in plain text; all start empty so the closing log
            // updates still have a value after an early failure.
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            string getEntity = string.Empty;
            GetEntityReq getEntityReq = new GetEntityReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            try
            {
                // Serialising the received envelope before decrypting means the logged inbound
                // text is still the ciphertext the caller sent.
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // Decryption and the deserialisation after it run inside try, so a wrong key or
                // malformed payload ends in the catch branch before any log row is inserted.
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                getEntityReq = new JavaScriptSerializer().Deserialize<GetEntityReq>(RequestBody);

                // The policy number wins whenever it is non-empty; otherwise the proposal number
                // is used even if it is also empty or null, which EscapeUrlPart turns into an
                // empty query value. Example: PolicyNumber "" and ProposalNumber "PR 1" give the
                // query proposalNumber=PR%201.
                if (!string.IsNullOrEmpty(getEntityReq.PolicyNumber))
                {
                    getEntity = ConfigurationManager.AppSettings["policy-pts"] + "/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?policyNumber=" + EscapeUrlPart(getEntityReq.PolicyNumber);
                }
                else
                {
                    getEntity = ConfigurationManager.AppSettings["policy-pts"] + "/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?proposalNumber=" + EscapeUrlPart(getEntityReq.ProposalNumber);
                }
                // Three rows are inserted before the upstream call, so the request is on record
                // even if the call throws: the envelope, the outbound URI with an empty message,
                // and the decrypted body.
                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/Getentity");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", getEntity);
                ht.Add("@RequestMessage", "");
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/Getentity");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // CallAPI takes only the URI, with the entity key carried in the query string, and
                // writes the reply into Response_Data through ref.
                api.CallAPI(getEntity, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception message replaces the upstream reply and is encrypted like one, so
                // the caller receives a normal envelope and has to decrypt it to see the error.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            // Everything from here on runs after success and after failure alike.
            res.EncryptedResponsePayload = ResMessage;

            // The envelope is serialised only for the log; the caller receives the res object
            // itself.
            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            // Each row gets a different form of the result: Id the encrypted payload, Id2 the full
            // JSON envelope, Id3 the plain reply or error text. These stored-procedure calls sit
            // outside the try block, so an exception from them propagates.
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);

            return res;

        }
        #endregion

        #region CustomerDetails

        /// <summary>
        /// This Service is used to CustomerDetails
        /// </summary>
        public CommnRes CustomerDetailsRequest(Commnreq Req1)
        {
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            string customerDetails = string.Empty;
            CustomerDetailsReq customerDetailsReq = new CustomerDetailsReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                customerDetailsReq = new JavaScriptSerializer().Deserialize<CustomerDetailsReq>(RequestBody);
                // memberCode becomes a path segment, escaped so a slash or space stays inside that
                // segment, and is followed by the fixed segment /R. Example: memberCode "M 7" ends
                // the URI with Digital_CustomerDetail/M%207/R.
                customerDetails = ConfigurationManager.AppSettings["esb-sit"] + "/PELLARO_HealthCore/Service1.svc/Digital_CustomerDetail/" + EscapeUrlPart(customerDetailsReq.memberCode) + "/R";
                // Same three-row logging sequence as GetentityRequest, with the customer-detail
                // URI as the outbound entry and an empty outbound message.
                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/CustomerDetails");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", customerDetails);
                ht.Add("@RequestMessage", "");
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/CustomerDetails");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // The lookup passes only the URI, so the decrypted body reaches upstream solely
                // through memberCode.
                api.CallAPI(customerDetails, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            // Closing updates mirror GetentityRequest: the encrypted payload, then the envelope
            // JSON, then the plain reply.
            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);

            return res;
        }


        #endregion

        #region ClaimHistory

        /// <summary>
        /// This Service is used to ClaimHistory
        /// </summary>
        public CommnRes ClaimHistoryRequest(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // The target is fixed and built before the try block, so it exists even when
            // decryption later fails.
            string claimHistory = ConfigurationManager.AppSettings["esb-sit"] + "/Claim_History/Service1.svc/ClaimHistory";
            ClaimHistoryReq claimHistoryReq = new ClaimHistoryReq();
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                // Deserialising makes malformed JSON throw here, before any log row is written;
                // the body sent upstream is the decrypted string itself.
                claimHistoryReq = new JavaScriptSerializer().Deserialize<ClaimHistoryReq>(RequestBody);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/ClaimHistory");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                // Unlike the two lookup operations, the outbound row stores the decrypted body,
                // because this call posts it.
                ht.Clear();
                ht.Add("@RequestUri", claimHistory);
                ht.Add("@RequestMessage", RequestBody);
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/ClaimHistory");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // CallPostAPI sends the decrypted JSON unchanged as the request body and writes
                // the reply into Response_Data.
                api.CallPostAPI(claimHistory, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            // The caller receives either the encrypted upstream reply or the encrypted exception
            // text.
            res.EncryptedResponsePayload = ResMessage;
            
            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            // The log updates follow the same order and contents as the other three-row
            // operations.
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return res;
        }

        #endregion

        #region MB_BenificiarySearch

        /// <summary>
        /// This Service is used to MB_BenificiarySearch
        /// </summary>
        public CommnRes MB_BenificiarySearch(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_CBC_KEY";
            // The four ClaimsApi pass-through operations in this class differ only in this path
            // suffix after the apim-uat base.
            string SwitchApiName = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/MB_BeneficiarySearch";
            APIRequest api = new APIRequest();
            try
            {
                // Unlike the payload-key operations, this one writes no audit rows.
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // The CBC variants of the helper are used in both directions with the same key, so
                // the caller must use that mode both to encrypt the request and to read the reply.
                RequestBody = encrypt_decrypt.DecryptCBC(Req1.EncryptedPayload, skey);
                // The decrypted body is posted as it is, without parsing, so its JSON is not
                // checked before it leaves.
                api.CallPostAPI(SwitchApiName, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // Errors come back in the same CBC-encrypted form as a successful reply.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            return res;
        }

        #endregion

        #region BillEntryAndClaimSubmission

        /// <summary>
        /// This Service is used to BillEntryAndClaimSubmission
        /// </summary>
        public CommnRes BillEntryAndClaimSubmission(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_CBC_KEY";
            // Same pass-through as MB_BenificiarySearch, posting to the
            // BillEntryandClaimSubmission route.
            string SwitchApiName = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/BillEntryandClaimSubmission";
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // CBC decryption with the same key used to encrypt the reply below.
                RequestBody = encrypt_decrypt.DecryptCBC(Req1.EncryptedPayload, skey);
                api.CallPostAPI(SwitchApiName, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text is CBC-encrypted and returned as the payload.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            return res;
        }


        #endregion

        #region MB_EnhancementDischarge

        /// <summary>
        /// This Service is used to MB_EnhancementDischarge
        /// </summary>
        public CommnRes MB_EnhancementDischarge(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_CBC_KEY";
            // Same pass-through as MB_BenificiarySearch, posting to the MB_EnhancementDischarge
            // route.
            string SwitchApiName = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/MB_EnhancementDischarge";
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // The decrypted text is posted without parsing.
                RequestBody = encrypt_decrypt.DecryptCBC(Req1.EncryptedPayload, skey);
                api.CallPostAPI(SwitchApiName, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text replaces the reply and is encrypted the same way.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            return res;
        }


        #endregion

        #region BillEntryAndDischarge

        /// <summary>
        /// This Service is used to BillEntryAndDischarge
        /// </summary>
        public CommnRes BillEntryAndDischarge(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_CBC_KEY";
            // Same pass-through as MB_BenificiarySearch, posting to the BillEntryandDischarge
            // route.
            string SwitchApiName = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/BillEntryandDischarge";
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // The decrypted text is posted without parsing.
                RequestBody = encrypt_decrypt.DecryptCBC(Req1.EncryptedPayload, skey);
                api.CallPostAPI(SwitchApiName, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text replaces the reply and is encrypted the same way.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            return res;
        }


        #endregion

        #region SettlementAndCancellation

        /// <summary>
        /// This Service is used to SettlementAndCancellation
        /// </summary>
        public CommnRes SettlementAndCancellation(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_CBC_KEY";
            // Same pass-through as MB_BenificiarySearch, posting to the SettlementAndCancellation
            // route.
            string SwitchApiName = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/SettlementAndCancellation";
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                // The decrypted text is posted without parsing.
                RequestBody = encrypt_decrypt.DecryptCBC(Req1.EncryptedPayload, skey);
                api.CallPostAPI(SwitchApiName, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text replaces the reply and is encrypted the same way.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.EncryptCBC(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            return res;
        }
        #endregion

        #region ClaimSubmit

        /// <summary>
        /// This Service is used to submit a claim with its documents
        /// </summary>


        public string ClaimSubmit(EventTrigger_Claim Req1)
        {
            // Response is the return value on every path (the upstream reply, a fixed text when
            // the flag is off, or an exception message) and is returned unencrypted.
            string Response = string.Empty;
            string RequestBody = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // The two submission targets share a path and differ only in their base URL setting;
            // the application-number prefix below picks one.
            string claimSubmit = ConfigurationManager.AppSettings["claims-partner-dev"] + "/poc-enhancement/api/e/claim/claimSubmit";
            string claimSubmit1 = ConfigurationManager.AppSettings["claims-partner-dev2"] + "/poc-enhancement/api/e/claim/claimSubmit";
            // Document search endpoint queried for the claim's files before the claim is
            // submitted.
            string OmniDocs = ConfigurationManager.AppSettings["doc-utility-uat"] + "/OmniDocsSrchDwldAPI/Service.svc/OmniDocsSearchAPI";

            string responseresult = "";
            APIRequest api = new APIRequest();
            string searchres = string.Empty;
            SearchRes result = new SearchRes();
            string claimMode = string.Empty;
            string vitrayaFlag = string.Empty;
            string Policyno = string.Empty;
            string mediBuddyRef=string.Empty;
            Mapping mapping=new Mapping();
            ClaimSubmitReq claimSubmitReq= new ClaimSubmitReq();

            try
            {
                // Map builds the outgoing claim request and sets claimMode and vitrayaFlag through
                // ref; everything after this depends on vitrayaFlag.
                claimSubmitReq= mapping.Map(Req1,ref claimMode,ref vitrayaFlag);
                // Throws NullReferenceException when claims or policy_no is null, which lands in
                // the catch and becomes the returned text.
                Policyno = Req1.claims.policy_no.ToString();

                // ToUpper makes the check case-insensitive, so "y" also proceeds; a null flag
                // makes ToUpper throw, and the exception message is returned.
                if (vitrayaFlag.ToUpper() == "Y")
                {
                    // Search template with one search parameter. Replace substitutes every
                    // occurrence of ABCDEFGHIJ, including the ReferenceID inside Metadata.
                    var OmniDocsRequest = "{ \"Metadata\": { \"Sender\": { \"LogicalID\": \"BaNCS\", \"TaskID\": \"Quote\", \"ReferenceID\": \"ABCDEFGHIJ\", \"CreationDateTime\": \"14/02/2024 17:59:19\", \"TODID\": \"365831033414022024\" } }, \"SearchRequest\": [ { \"CategoryID\": \"1009\", \"DocumentID\": \"\", \"ReferenceID\": \"\", \"FileName\": \"\", \"Description\": \"\", \"DataClassParam\": [ { \"DocSearchParamId\": \"1\", \"Value\": \"ABCDEFGHIJ\" } ] } ], \"SourceSystemName\": \"BaNCS\", \"SearchOperator\": \"OR\" }";
                    // Template with two search parameters; the second, id 28, carries the text
                    // HIJKLMNO until it is replaced.
                    var OmniDocsRequest1 = "{ \"Metadata\": { \"Sender\": { \"LogicalID\": \"BaNCS\", \"TaskID\": \"Quote\", \"ReferenceID\": \"ABCDEFGHIJ\", \"CreationDateTime\": \"14/02/2024 17:59:19\", \"TODID\": \"365831033414022024\" } }, \"SearchRequest\": [ { \"CategoryID\": \"1009\", \"DocumentID\": \"\", \"ReferenceID\": \"\", \"FileName\": \"\", \"Description\": \"\", \"DataClassParam\": [{ \"DocSearchParamId\": \"1\", \"Value\": \"ABCDEFGHIJ\" }, { \"DocSearchParamId\": \"28\", \"Value\": \"HIJKLMNO\" } ] } ], \"SourceSystemName\": \"BaNCS\", \"SearchOperator\": \"OR\" }";
                    // Puts the claim number in place of every ABCDEFGHIJ; a null claimNumber makes
                    // Replace remove those occurrences, because a null replacement counts as
                    // empty.
                    OmniDocsRequest = OmniDocsRequest.Replace("ABCDEFGHIJ", claimSubmitReq.claimData.claimNumber);
                    Commnreq commnreq = new Commnreq();
                    // Reads claimMode from the event itself, not the value Map returned through
                    // ref; only a CLAIMS-ID event in mode HP or NHCX takes this branch.
                    if (Req1.event_type== "CLAIMS-ID" && (Req1.claims.claimMode == "HP" || Req1.claims.claimMode == "NHCX"))
                    {
                        mediBuddyRef = Req1.claims.medibuddy_reference_no;
                        // With a non-empty reference both search parameters are filled; otherwise
                        // the request falls back to the one-parameter template that already holds
                        // the claim number.
                        if (mediBuddyRef != null && mediBuddyRef != "")
                        {
                            OmniDocsRequest1 = OmniDocsRequest1.Replace("HIJKLMNO", mediBuddyRef);
                            OmniDocsRequest1 = OmniDocsRequest1.Replace("ABCDEFGHIJ", claimSubmitReq.claimData.claimNumber);
                        }
                        else
                        {
                            OmniDocsRequest1 = OmniDocsRequest;
                        }
                        // WebOperationContext.Current is set only inside a WCF web operation; a
                        // Direct header equal to Y (case-sensitive) skips the wait.
                        var Direct = WebOperationContext.Current.IncomingRequest.Headers["Direct"];
                        if (string.IsNullOrEmpty(Direct) || Direct != "Y")
                        {
                            // Blocks this request thread for 120000 ms, two minutes, before
                            // searching.
                            Thread.Sleep(120000);
                        }
                        // CallSearchRequestAPI writes the raw JSON reply into searchres, which is
                        // then parsed into SearchRes.
                        api.CallSearchRequestAPI(OmniDocs, OmniDocsRequest1, ref searchres);
                        result = new JavaScriptSerializer().Deserialize<SearchRes>(searchres);
                        // Count() throws ArgumentNullException when SearchResponse is missing, so
                        // such a reply ends in the catch and nothing is submitted. Example: three
                        // search results give noOfDocuments "3" and three Document entries.
                        int numberOfSearchResponses = result.SearchResponse.Count();
                        // Any document list set by Map is replaced by the search results.
                        claimSubmitReq.claimData.documents = new List<Document>();
                        claimSubmitReq.claimData.noOfDocuments = numberOfSearchResponses.ToString();
                        foreach (var property in result.SearchResponse)
                        {
                            // documentName and FileName both come from the result's FileName;
                            // document and Description both come from its Description.
                            Document document = new Document();
                            document.documentName = property.FileName;
                            document.document = property.Description;
                            document.GlobalId = property.GlobalId;
                            document.OmniDocImageIndex = property.OmniDocImageIndex;
                            document.OmniDocIndex = property.OmniDocIndex;
                            document.VID = property.VID;
                            document.Description = property.Description;
                            document.FileName = property.FileName;
                            // CategoryID, ReferenceID and DocumentID come from the top-level
                            // reply, so every document gets the same three values.
                            document.CategoryID = result.CategoryID;
                            document.ReferenceID = result.ReferenceID;
                            document.DocumentID = result.DocumentID;
                            document.DataClassParam = property.DataClassParam;
                            document.Error = property.Error;
                            claimSubmitReq.claimData.documents.Add(document);
                        }
                    }
                    else
                    {
                        // Every other event type or mode searches with the one-parameter template
                        // and no wait.
                        api.CallSearchRequestAPI(OmniDocs, OmniDocsRequest, ref searchres);
                        result = new JavaScriptSerializer().Deserialize<SearchRes>(searchres);
                        // The document list is built the same way as in the branch above.
                        int numberOfSearchResponses = result.SearchResponse.Count();
                        claimSubmitReq.claimData.documents = new List<Document>();
                        claimSubmitReq.claimData.noOfDocuments = numberOfSearchResponses.ToString();
                        foreach (var property in result.SearchResponse)
                        {
                            Document document = new Document();
                            document.documentName = property.FileName;
                            document.document = property.Description;
                            document.GlobalId = property.GlobalId;
                            document.OmniDocImageIndex = property.OmniDocImageIndex;
                            document.OmniDocIndex = property.OmniDocIndex;
                            document.VID = property.VID;
                            document.Description = property.Description;
                            document.FileName = property.FileName;
                            document.CategoryID = result.CategoryID;
                            document.ReferenceID = result.ReferenceID;
                            document.DocumentID = result.DocumentID;
                            document.DataClassParam = property.DataClassParam;
                            document.Error = property.Error;
                            claimSubmitReq.claimData.documents.Add(document);
                        }
                    }

                    // The filled request is serialised, encrypted with the payload key and wrapped
                    // in a Commnreq, the same envelope shape this service accepts.
                    RequestBody = new JavaScriptSerializer().Serialize(claimSubmitReq);
                    responseresult = encrypt_decrypt.Encrypt(RequestBody, skey);
                    commnreq.EncryptedPayload = responseresult;
                    // Take stops early on a shorter value: "11120456" gives "1112" and uses
                    // claimSubmit, while "111" gives "111" and goes to claimSubmit1. A null
                    // application_number throws here.
                    var firstFourDigits = new string(Req1.application_number.ToString().Take(4).ToArray());
                    if (firstFourDigits == "1112")
                    {
                        // The log row holds the plain request body, not the encrypted envelope
                        // that is actually sent.
                        ht.Clear();
                        ht.Add("@RequestUri", claimSubmit);
                        ht.Add("@RequestMessage", RequestBody);
                        Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                        responseresult = new JavaScriptSerializer().Serialize(commnreq);
                        // CallSubmitAPI posts the JSON envelope and fills Response with the reply.
                        api.CallSubmitAPI(claimSubmit, responseresult, ref Response);
                    }
                    else
                    {
                        // Every other prefix, including a shorter application number, is routed to
                        // the second target.
                        ht.Clear();
                        ht.Add("@RequestUri", claimSubmit1);
                        ht.Add("@RequestMessage", RequestBody);
                        Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                        responseresult = new JavaScriptSerializer().Serialize(commnreq);
                        api.CallSubmitAPI(claimSubmit1, responseresult, ref Response);
                    }
                    
                }
                else
                {
                    // With the flag off, no search or submission happens, no log row is inserted,
                    // and this text is returned.
                    Response = "No Vitraya Flag";
                }

            }
            catch (Exception ex)
            {
                Response = ex.Message;

            }

            // The closing update runs on every path; when no row was inserted in this call, Id2
            // still holds its earlier value, which is 0 on a fresh instance.
            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", Response);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return Response;

        }


        #endregion

        #region Autoadjudication

        /// <summary>
        /// This Service is used to Auto Adjudication Request
        /// </summary>
        public CommnRes AutoAdjudication(Commnreq Req1)
        {
            // responseResult is the upstream reply in plain text and ResMessage its encrypted
            // form; adjRequest is the enriched JSON that gets posted.
            string adjRequest = string.Empty; string responseResult = string.Empty; string RequestBody = string.Empty; string ResMessage = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // Upstream adjudication endpoint on the esb-sit base; AutoAdjudicationSIT posts to an
            // apim-uat route instead.
            string adjAPI = ConfigurationManager.AppSettings["esb-sit"] + "/ClaimAutoAdjudication1/Service1.svc/AutoAdjudication";

            AutoAdjudicationReq autoAdjudication = new AutoAdjudicationReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            // Running totals over every particular of every bill summary item, each starting at 0.
            double overallDiscPay = 0;
            double overallCopay = 0;
            double overallDeduct = 0;

            try
            {
                // Decryption sits inside the outer try, so a bad payload skips logging and returns
                // the encrypted error.
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);

                string cleanRequest = CleanJson(RequestBody);
                // Each flag stays N unless a matching expense code is found in the loops below.
                string Is8L = "N";
                string Is9L = "N";
                string Is1851 = "N";
                string Is19512 = "N";
                // Newtonsoft parses the decrypted body into the typed request that is enriched
                // below and forwarded.
                autoAdjudication = JsonConvert.DeserializeObject<AutoAdjudicationReq>(RequestBody);

                // An exception inside the loops, such as a null BillSummaryObj, Obj1 or
                // Particulars list, is caught here. The three totals are reset to 0, but any flag
                // already set to Y stays Y, and the request still goes upstream.
                try
                {
                    foreach (var itemSummary in autoAdjudication.BillSummaryObj)
                    {
                        foreach (var itemObj in itemSummary.Obj1)
                        {

                            // One matching level-one code on any item is enough; later items that
                            // do not match never reset the flag to N.
                            if (itemObj.ExpenseCode_level1 == "800000")
                            {
                                Is8L = "Y";
                            }

                            if (itemObj.ExpenseCode_level1 == "900000")
                            {
                                Is9L = "Y";
                            }



                            foreach (var itemParticular in itemObj.Particulars)
                            {

                                // Level-three codes on a particular set Is1851 or Is19512 in the
                                // same way.
                                if (itemParticular.ExpenseCode_level3 == "E815001")
                                {
                                    Is1851 = "Y";
                                }



                                if (itemParticular.ExpenseCode_level3 == "E926001")
                                {
                                    Is19512 = "Y";
                                }

                                // Amounts accumulate as doubles across all particulars. Example:
                                // two particulars with discounts 100 and 50.5, copays 20 and 0,
                                // and deductions 10 and 5 give totals of 150.5, 20 and 15.
                                overallDiscPay = overallDiscPay + itemParticular.category_mou_discount_amuont;
                                overallCopay = overallCopay + itemParticular.copay_amount_difference_amount;
                                overallDeduct = overallDeduct + itemParticular.Deducted_Amount;


                            }
                        }

                    }
                }
                catch
                {
                    overallDiscPay = 0;
                    overallCopay = 0;
                    overallDeduct = 0;
                }

                // The flags and totals are written back onto the deserialised request, so upstream
                // receives the caller's fields plus these additions.
                autoAdjudication.Is8L = Is8L;
                autoAdjudication.Is9L = Is9L;
                autoAdjudication.Is1851 = Is1851;
                autoAdjudication.Is19512 = Is19512;
                // double.ToString() formats with the current culture, so the decimal separator in
                // these totals follows the server's culture setting.
                autoAdjudication.totalCopay = overallCopay.ToString();
                autoAdjudication.totalDeduction = overallDeduct.ToString();
                autoAdjudication.totalDiscount = overallDiscPay.ToString();

                // This enriched object, not the caller's body, is what gets posted.
                adjRequest = JsonConvert.SerializeObject(autoAdjudication);
                cleanRequest.Replace("&", "");
                // SerializeObject on a string yields a quoted JSON string literal with inner
                // quotes and backslashes escaped; that escaped form is what the inbound log row
                // stores.
                string convertedJSONString = JsonConvert.SerializeObject(RequestBody);
                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/AutoAdjudication");
                ht.Add("@RequestMessage", convertedJSONString);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                // The outbound row logs the original decrypted body rather than the enriched
                // request actually sent.
                ht.Clear();
                ht.Add("@RequestUri", adjAPI);
                ht.Add("@RequestMessage", RequestBody);
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // CallPostAPI posts adjRequest and writes the reply into responseResult.
                api.CallPostAPI(adjAPI, adjRequest, ref responseResult);
                ResMessage = encrypt_decrypt.Encrypt(responseResult, skey);
            }
            catch (Exception ex)
            {
                responseResult = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(responseResult, skey);
            }
            // Two-row logging: Id receives the encrypted reply, Id2 the plain reply or the error
            // text.
            res.EncryptedResponsePayload = ResMessage;
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);
            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseResult);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return res;
        }

        /// <summary>
        /// Removes every backslash and every single quote through the pattern \\|' ; the input a\'b
        /// becomes ab. A null input makes Regex.Replace throw ArgumentNullException.
        /// </summary>
        public string CleanJson(string newresponse)
        {
            string response = Regex.Replace(newresponse, @"\\|'", "");
            return response;
        }

        /// <summary>
        /// Percent-encodes a value for a URL query value or path segment; "P/12 3" becomes
        /// "P%2F12%203". Convert.ToString gives an empty string for a null object, so a missing
        /// number yields an empty part, and the ?? also covers a null coming from a value's own
        /// ToString.
        /// </summary>
        private static string EscapeUrlPart(object value)
        {
            return Uri.EscapeDataString(Convert.ToString(value) ?? string.Empty);
        }

        #endregion

        #region ReverseFeedback

        /// <summary>
        /// This Service is used to send the cashless reverse feedback
        /// </summary>


        public string ReverseFeedback(EventTrigger_Claim Req1)
        {
            // Response is the return value on every path (the upstream reply, NO VITRAYA FLAG, or
            // exception text) and is not encrypted.
            string Response = string.Empty;
            string RequestBody = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // Uses the claims-partner setting, which is separate from the two settings ClaimSubmit
            // chooses between.
            string ReverseFeedbackURL = ConfigurationManager.AppSettings["claims-partner"] + "/insurer/api/e/claim/cashlessresponse";
            string ReverseFeedbackStatus = string.Empty;

            string responseresult = "";
            APIRequest api = new APIRequest();
            Commnreq commnreq = new Commnreq();
            Mapping mapping= new Mapping();
            try
            {
                // reverseMap builds the feedback body and sets ReverseFeedbackStatus through ref;
                // only Y, in any case, sends it, and a null status makes ToUpper throw into the
                // catch.
                ReverseFeedbackRequest feedbackRequest=mapping.reverseMap(Req1,ref ReverseFeedbackStatus);

                if (ReverseFeedbackStatus.ToUpper() == "Y")
                {
                    // Same envelope steps as ClaimSubmit: plain JSON, encrypted with the payload
                    // key and wrapped in Commnreq, with the plain JSON going to the log.
                    RequestBody = new JavaScriptSerializer().Serialize(feedbackRequest);
                    responseresult = encrypt_decrypt.Encrypt(RequestBody, skey);
                    commnreq.EncryptedPayload = responseresult;
                    ht.Clear();
                    ht.Add("@RequestUri", ReverseFeedbackURL);
                    ht.Add("@RequestMessage", RequestBody);
                    Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                    responseresult = new JavaScriptSerializer().Serialize(commnreq);

                    // CallSubmitAPI posts the envelope and writes the reply into Response.
                    api.CallSubmitAPI(ReverseFeedbackURL, responseresult, ref Response);
                }
                else
                {
                    // This text is upper case, unlike ClaimSubmit's No Vitraya Flag, so a caller
                    // comparing the replies of both operations must allow for the difference.
                    Response = "NO VITRAYA FLAG";
                }

            }
            catch (Exception ex)
            {
                Response = ex.Message;

            }

            // As in ClaimSubmit, this update runs even when no row was inserted in this call.
            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", Response);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return Response;

        }
        #endregion

        #endregion

        #endregion

        #region SIT APIS

        #region Getentity SIT

        /// <summary>
        /// This Service is used to Getentity
        /// </summary>
        public CommnRes GetentityRequestSIT(Commnreq Req1)
        {
            // Same flow as GetentityRequest, step for step.
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            string getEntity = string.Empty;
            GetEntityReq getEntityReq = new GetEntityReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                getEntityReq = new JavaScriptSerializer().Deserialize<GetEntityReq>(RequestBody);

                if (!string.IsNullOrEmpty(getEntityReq.PolicyNumber))
                {
                    // The base URL comes from the policy-sit setting instead of policy-pts; path
                    // and query match the other operation.
                    getEntity = ConfigurationManager.AppSettings["policy-sit"] + "/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?policyNumber=" + EscapeUrlPart(getEntityReq.PolicyNumber);
                }
                else
                {
                    getEntity = ConfigurationManager.AppSettings["policy-sit"] + "/BaNCSServicesHL/api/UnderwritingServices/HealthMember/13.0/getEntity?proposalNumber=" + EscapeUrlPart(getEntityReq.ProposalNumber);
                }
                ht.Clear();
                // Inbound rows reuse the same request URI text as GetentityRequest, so the two
                // operations cannot be told apart by that column.
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/Getentity");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", getEntity);
                ht.Add("@RequestMessage", "");
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/Getentity");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // CallAPI sends only the URI and fills Response_Data.
                api.CallAPI(getEntity, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text is encrypted and returned like a normal reply.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            // Same three closing updates: encrypted payload, envelope JSON, plain reply.
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);

            return res;

        }
        #endregion

        #region CustomerDetails SIT

        /// <summary>
        /// This Service is used to CustomerDetails
        /// </summary>
        public CommnRes CustomerDetailsRequestSIT(Commnreq Req1)
        {
            // Mirrors CustomerDetailsRequest, including the three-row logging sequence.
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            string customerDetails = string.Empty;
            CustomerDetailsReq customerDetailsReq = new CustomerDetailsReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                customerDetailsReq = new JavaScriptSerializer().Deserialize<CustomerDetailsReq>(RequestBody);
                // This differs from CustomerDetailsRequest only in the upstream host.
                customerDetails = ConfigurationManager.AppSettings["apim-uat"] + "/HealthCore/MIG/Digital_CustomerDetail/" + EscapeUrlPart(customerDetailsReq.memberCode) + "/R";
                ht.Clear();
                // Logged under the same inbound URI text as CustomerDetailsRequest.
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/CustomerDetails");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", customerDetails);
                ht.Add("@RequestMessage", "");
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/CustomerDetails");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // The member lookup passes only the URI.
                api.CallAPI(customerDetails, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                // The exception text is encrypted and returned like a normal reply.
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            // Closing updates in the same order as the other lookups.
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);

            return res;
        }


        #endregion

        #region ClaimHistory SIT

        /// <summary>
        /// This Service is used to ClaimHistory
        /// </summary>
        public CommnRes ClaimHistoryRequestSIT(Commnreq Req1)
        {
            CommnRes res = new CommnRes();
            string RequestMessage = string.Empty; string ResMessage = string.Empty; string RequestBody = string.Empty; string Response_Data = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // Reads the same esb-sit setting and path as ClaimHistoryRequest, so both operations
            // post to the same address.
            string claimHistory = ConfigurationManager.AppSettings["esb-sit"] + "/Claim_History/Service1.svc/ClaimHistory";
            ClaimHistoryReq claimHistoryReq = new ClaimHistoryReq();
            APIRequest api = new APIRequest();
            try
            {
                RequestMessage = new JavaScriptSerializer().Serialize(Req1);
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);
                // Malformed JSON throws here, before any log row is written.
                claimHistoryReq = new JavaScriptSerializer().Deserialize<ClaimHistoryReq>(RequestBody);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/ClaimHistory");
                ht.Add("@RequestMessage", RequestMessage);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", claimHistory);
                ht.Add("@RequestMessage", RequestBody);
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/ClaimHistory");
                ht.Add("@RequestMessage", RequestBody);
                Id3 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // The decrypted body is posted unchanged.
                api.CallPostAPI(claimHistory, RequestBody, ref Response_Data);
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            catch (Exception ex)
            {
                Response_Data = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(Response_Data, skey);
            }
            res.EncryptedResponsePayload = ResMessage;

            string responseEnvelope = new JavaScriptSerializer().Serialize(res);
            // Same closing updates as ClaimHistoryRequest.
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseEnvelope);
            dal.execute_sprc("SP_UpdateLogs", ht);

            ht.Clear();
            ht.Add("@Id", Id3);
            ht.Add("@ResMessage", Response_Data);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return res;
        }

        #endregion

        #region Autoadjudication SIT

        /// <summary>
        /// This Service is used to Auto Adjudication Request
        /// </summary>
        public CommnRes AutoAdjudicationSIT(Commnreq Req1)
        {
            string adjRequest = string.Empty; string responseResult = string.Empty; string RequestBody = string.Empty; string ResMessage = string.Empty;
            string skey = "YOUR_PAYLOAD_KEY";
            // This target is the only difference from AutoAdjudication: the request goes to the
            // apim-uat ClaimsApi route.
            string adjAPI = ConfigurationManager.AppSettings["apim-uat"] + "/ClaimsApi/AutoAdjudication";

            AutoAdjudicationReq autoAdjudication = new AutoAdjudicationReq();
            APIRequest api = new APIRequest();
            CommnRes res = new CommnRes();
            double overallDiscPay = 0;
            double overallCopay = 0;
            double overallDeduct = 0;

            try
            {
                RequestBody = encrypt_decrypt.Decrypt(Req1.EncryptedPayload, skey);

                string cleanRequest = CleanJson(RequestBody);
                string Is8L = "N";
                string Is9L = "N";
                string Is1851 = "N";
                string Is19512 = "N";
                // Parsed with Newtonsoft, as in AutoAdjudication.
                autoAdjudication = JsonConvert.DeserializeObject<AutoAdjudicationReq>(RequestBody);

                // A failure inside the loops resets the totals to 0 and keeps any flag already set
                // to Y.
                try
                {
                    foreach (var itemSummary in autoAdjudication.BillSummaryObj)
                    {
                        foreach (var itemObj in itemSummary.Obj1)
                        {

                            // Level-one codes set Is8L or Is9L once any item matches.
                            if (itemObj.ExpenseCode_level1 == "800000")
                            {
                                Is8L = "Y";
                            }

                            if (itemObj.ExpenseCode_level1 == "900000")
                            {
                                Is9L = "Y";
                            }



                            foreach (var itemParticular in itemObj.Particulars)
                            {

                                if (itemParticular.ExpenseCode_level3 == "E815001")
                                {
                                    Is1851 = "Y";
                                }



                                if (itemParticular.ExpenseCode_level3 == "E926001")
                                {
                                    Is19512 = "Y";
                                }

                                // Totals accumulate as doubles across all particulars, as in
                                // AutoAdjudication.
                                overallDiscPay = overallDiscPay + itemParticular.category_mou_discount_amuont;
                                overallCopay = overallCopay + itemParticular.copay_amount_difference_amount;
                                overallDeduct = overallDeduct + itemParticular.Deducted_Amount;


                            }
                        }

                    }
                }
                catch
                {
                    overallDiscPay = 0;
                    overallCopay = 0;
                    overallDeduct = 0;
                }

                // Flags and totals are written onto the request before it is serialised and
                // posted.
                autoAdjudication.Is8L = Is8L;
                autoAdjudication.Is9L = Is9L;
                autoAdjudication.Is1851 = Is1851;
                autoAdjudication.Is19512 = Is19512;
                autoAdjudication.totalCopay = overallCopay.ToString();
                autoAdjudication.totalDeduction = overallDeduct.ToString();
                autoAdjudication.totalDiscount = overallDiscPay.ToString();

                adjRequest = JsonConvert.SerializeObject(autoAdjudication);
                cleanRequest.Replace("&", "");
                string convertedJSONString = JsonConvert.SerializeObject(RequestBody);
                ht.Clear();
                ht.Add("@RequestUri", "https://esb-sit.example/MelvoLin/Service1.svc/AutoAdjudication");
                // Logged under the same inbound URI text as AutoAdjudication.
                ht.Add("@RequestMessage", convertedJSONString);
                Id = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);

                ht.Clear();
                ht.Add("@RequestUri", adjAPI);
                ht.Add("@RequestMessage", RequestBody);
                Id2 = dal.execute_sprc_with_return("sp_TPA_InsertServiceLog", ht);
                // Posts the enriched request and fills responseResult.
                api.CallPostAPI(adjAPI, adjRequest, ref responseResult);
                ResMessage = encrypt_decrypt.Encrypt(responseResult, skey);
            }
            catch (Exception ex)
            {
                responseResult = ex.Message;
                ResMessage = encrypt_decrypt.Encrypt(responseResult, skey);
            }
            // Id receives the encrypted reply and Id2 the plain reply or error text.
            res.EncryptedResponsePayload = ResMessage;
            ht.Clear();
            ht.Add("@Id", Id);
            ht.Add("@ResMessage", ResMessage);
            dal.execute_sprc("SP_UpdateLogs", ht);
            ht.Clear();
            ht.Add("@Id", Id2);
            ht.Add("@ResMessage", responseResult);
            dal.execute_sprc("SP_UpdateLogs", ht);
            return res;
        }

        #endregion

        #endregion

    }
}
