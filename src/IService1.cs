/*
 * Declares a WCF service contract whose operations are exposed as REST endpoints, each answering
 * an HTTP POST at its own URI template with JSON in and JSON out. Most operations take a Commnreq
 * body and return CommnRes; the two claim-event operations take EventTrigger_Claim and return a
 * plain string. Four operations are repeated under a /SIT/ prefix with the same request and
 * response types, so the implementing class must provide both sets.
 */
using Newtonsoft.Json;
using System;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace MelvoLin
{
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// WebInvoke binds the operation to POST at the relative path /Getentity; with the default
        /// bare body style the whole JSON body is deserialized into Commnreq and the returned
        /// CommnRes is written back as JSON.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Getentity", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]

        CommnRes GetentityRequest(Commnreq Req1);
       
        [OperationContract]
        [WebInvoke(UriTemplate = "/CustomerDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes CustomerDetailsRequest(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/ClaimHistory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes ClaimHistoryRequest(Commnreq Req1);

        /// <summary>
        /// The string return is serialized under the JSON response format, so callers receive a
        /// quoted JSON string rather than an object.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ClaimSubmit", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string ClaimSubmit(EventTrigger_Claim Req1);

        /// <summary>
        /// Shares the EventTrigger_Claim request type with ClaimSubmit, so a change to that type
        /// affects both endpoints.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/ReverseFeedback", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        string ReverseFeedback(EventTrigger_Claim Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/AutoAdjudication", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes AutoAdjudication(Commnreq Req1);


        [OperationContract]
        [WebInvoke(UriTemplate = "/MB_BenificiarySearch", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes MB_BenificiarySearch(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/BillEntryAndClaimSubmission", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes BillEntryAndClaimSubmission(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/MB_EnhancementDischarge", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes MB_EnhancementDischarge(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/BillEntryAndDischarge", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes BillEntryAndDischarge(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SettlementAndCancellation", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes SettlementAndCancellation(Commnreq Req1);

        /// <summary>
        /// The SIT operations reuse the unprefixed operations' types, so changing Commnreq or
        /// CommnRes changes both URI sets at once.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SIT/Getentity", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes GetentityRequestSIT(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SIT/CustomerDetails", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes CustomerDetailsRequestSIT(Commnreq Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/SIT/ClaimHistory", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes ClaimHistoryRequestSIT(Commnreq Req1);

        /// <summary>
        /// AutoAdjudication is the last of the four operations with a /SIT/ counterpart; the
        /// claim-event and billing operations have none.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SIT/AutoAdjudication", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        CommnRes AutoAdjudicationSIT(Commnreq Req1);
    }
}
