/*
 * Models a claim lookup response, in which GetclaimRes pairs a ClaimDetail with a Response
 * carrying the result code and message. ClaimDetail keeps a few fixed fields and puts the rest
 * into lists: name/value pairs, nested covers, payments, notes, documents, requirements,
 * follow-ups and related parties. Readers find a value by walking these lists and matching on name
 * rather than by reading a typed property, so a missing name simply yields no match. Requirements
 * nest recursively, because a column can hold child rows that in turn hold further columns.
 */
using System.Collections.Generic;

namespace MelvoLin
{
    /// <summary>
    /// An attribute can carry a scalar value, a list of attribute sets in multisetAttribute, or
    /// both. Nothing here says which one is filled for a given name.
    /// </summary>
    public class ClaimdetailAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<MultisetAttribute> multisetAttribute { get; set; }
    }

    public class CoverSetAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class RowAttributes
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<MultisetAttribute> multisetAttribute { get; set; }
    }

    /// <summary>
    /// Each MultisetAttribute is one set of name/value Attributes. A multiset of three rows is
    /// therefore a list of three of these, each with its own attributes list.
    /// </summary>
    public class MultisetAttribute
    {
        public List<Attributes> attributes { get; set; }
    }

    public class EntityGridRows
    {
        public string setId { get; set; }
        public List<RowAttributes> rowAttributes { get; set; }
    }

    /// <summary>
    /// discountAmount and discountReason are text held on the head itself, separate from any values
    /// in its grid rows.
    /// </summary>
    public class EntityHeads
    {
        public string entityType { get; set; }
        public string entityHeadCode { get; set; }
        public string entityHeadName { get; set; }
        public string discountAmount { get; set; }
        public string discountReason { get; set; }
        public List<EntityGridRows> entityGridRows { get; set; }
    }

    /// <summary>
    /// A cover pairs its own name/value attributes with the entity heads beneath it. A value is
    /// reached by walking listOfCovers, then entityHeads, then entityGridRows, then rowAttributes.
    /// </summary>
    public class ListOfCovers
    {
        public List<CoverSetAttribute> coverSetAttribute { get; set; }
        public List<EntityHeads> entityHeads { get; set; }
    }

    public class Attributes
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ClaimPaymentDetail
    {
        public List<Attributes> attributes { get; set; }
    }

    public class PaymentCycleDetails
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class PaymentCycle
    {
        public List<PaymentCycleDetails> paymentCycleDetails { get; set; }
    }

    /// <summary>
    /// A payment couples one detail block of attributes with a list of payment cycles, and each
    /// cycle is a list of name/value pairs.
    /// </summary>
    public class ClaimPayment
    {
        public ClaimPaymentDetail claimPaymentDetail { get; set; }
        public List<PaymentCycle> paymentCycle { get; set; }
    }

    public class Childrows
    {
        public List<Rows> rows { get; set; }
    }

    /// <summary>
    /// childRows lets a column contain further Rows, which contain Columns again, so the
    /// requirement table has no fixed depth. Walking it needs recursion or an explicit stack, and a
    /// null childRows ends a branch.
    /// </summary>
    public class Columns
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<Childrows> childRows { get; set; }
    }

    public class Rows
    {
        public List<Columns> columns { get; set; }
    }

    public class Requirements
    {
        public List<Rows> rows { get; set; }
    }

    /// <summary>
    /// ClaimFollowUp1 is the follow-up shape used by ClaimDetail. It is a distinct type from
    /// ClaimFollowUp, the element type of the follow-up list on Claims.
    /// </summary>
    public class ClaimFollowUp1
    {
        public string createdBy { get; set; }
        public string eventCode { get; set; }
        public string followUpDescription { get; set; }
        public string followUpStatusCode { get; set; }
        public string followUpTime { get; set; }
        public string remarks { get; set; }
        public string updatedBy { get; set; }
    }

    public class ContactDetails
    {
        public string typeOfContact { get; set; }
        public string effectiveDate { get; set; }
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string addressLine3 { get; set; }
        public string pinCode { get; set; }
        public string districtCode { get; set; }
        public string cityCode { get; set; }
        public string stateCode { get; set; }
        public string countryCode { get; set; }
        public string telephoneNumber { get; set; }
        public string mobileNumber { get; set; }
        public string faxNumber { get; set; }
        public string email1 { get; set; }
        public string email2 { get; set; }
        public string email3 { get; set; }
    }

    public class Party
    {
        public string indvOrOrg { get; set; }
        public string partyCode { get; set; }
        public string initial { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string otherName { get; set; }
        public string businessName { get; set; }
        public string dateofBirth { get; set; }
        public string citizenshipId { get; set; }
        public string sex { get; set; }
        public string nationality { get; set; }
        public string occupation { get; set; }
        public string parentPartyCode { get; set; }
        public string effectiveDate { get; set; }
        public string company { get; set; }
        public List<ContactDetails> contactDetails { get; set; }
        /// <summary>
        /// partyDetails is a plain list of strings with no names attached, unlike the name/value
        /// lists elsewhere in this model.
        /// </summary>
        public List<string> partyDetails { get; set; }
    }

    /// <summary>
    /// A relation links a role to one Party and adds its own name/value attributes. The party's
    /// contact records sit in its contactDetails list.
    /// </summary>
    public class Relations
    {
        public string role { get; set; }
        public Party party { get; set; }
        public List<RelationAttribute> relationAttribute { get; set; }
    }

    public class RelationAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class Notes
    {
        public List<NoteProperty> noteproperty { get; set; }
    }

    public class NoteProperty
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class Documents
    {
        public List<Document1> document { get; set; }
    }

    public class Document1
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ClaimDetail
    {
        public string claimNumber { get; set; }
        public string status { get; set; }
        public string pol_policy_number { get; set; }
        public string claimIntimationDate { get; set; }
        public string renewalFlag { get; set; }
        public string cancellationDate { get; set; }
        public string reopenIndicator { get; set; }
        /// <summary>
        /// TotalClaimedAmount is text like every other scalar here. Comparing it with amounts found
        /// in claimPayment needs both sides parsed first.
        /// </summary>
        public string TotalClaimedAmount { get; set; }
        public List<ClaimdetailAttribute> claimdetailAttribute { get; set; }
        public List<ListOfCovers> listOfCovers { get; set; }
        public List<ClaimPayment> claimPayment { get; set; }
        public List<Notes> notes { get; set; }
        public List<Documents> documents { get; set; }
        public List<Requirements> requirements { get; set; }
        public List<ClaimFollowUp1> claimFollowUp { get; set; }
        public List<Relations> relations { get; set; }
    }

    public class Response
    {
        /// <summary>
        /// responseCode is text, so a success check compares strings rather than numbers.
        /// </summary>
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string messages { get; set; }
    }

    public class GetclaimRes
    {
        public ClaimDetail claimDetail { get; set; }
        public Response response { get; set; }
    }
}
