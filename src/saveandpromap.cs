/*
 * Builds a save-and-process request from a claim event using mostly fixed values. Only four values
 * come from the event: the insured member code property, the policy number, the first detail row's
 * cover code, and the application number as the claim number. The header flag, the attribute
 * names, the six cover attributes (mostly empty) and one service entity head are constants, the
 * entity head parsed from an embedded JSON template. Every list property of the request ends up
 * non-null, empty where nothing is added.
 */
using System;
using System.Collections.Generic;

namespace MelvoLin
{
    public class saveandpromap
    {
        public saveandproreq saveAndProcessMap(EventTrigger_Claim eventTrigger_Claim)
        {
            saveandproreq SaveAndProcessRequest = new saveandproreq();

            SaveAndProcessRequest.claimdetailAttribute1 = new List<ClaimdetailAttribute1>();

            // One attribute is added per Insured Member Code property, so a repeated property
            // gives repeated attributes and an absent one gives none. The object built for any
            // other property is discarded.
            foreach (var property in eventTrigger_Claim.claims.claimProperties)
            {
                ClaimdetailAttribute1 claimdetailAttribute1Obj = new ClaimdetailAttribute1();
                List<object> multisetAttribute = new List<object>();

                claimdetailAttribute1Obj.multisetAttribute = multisetAttribute;
                if (property.name == "Insured Member Code")
                {
                    claimdetailAttribute1Obj.name = "Insured Member Code";
                    claimdetailAttribute1Obj.value = property.value;

                    SaveAndProcessRequest.claimdetailAttribute1.Add(claimdetailAttribute1Obj);
                }

            }

           

            // Each fixed attribute gets its own empty multisetAttribute list rather than null.
            ClaimdetailAttribute1 DocumentNumber = new ClaimdetailAttribute1();
            List<object> DocumentNumbermultisetAttribute = new List<object>();
            DocumentNumber.multisetAttribute = DocumentNumbermultisetAttribute;
            DocumentNumber.name = "Document Number";
            DocumentNumber.value = eventTrigger_Claim.claims.policy_no;
            SaveAndProcessRequest.claimdetailAttribute1.Add(DocumentNumber);

            ClaimdetailAttribute1 Vitraya = new ClaimdetailAttribute1();
            List<object> VitrayamultisetAttribute = new List<object>();
            Vitraya.multisetAttribute = VitrayamultisetAttribute;
            // These names and values are literal constants; no event data feeds them.
            Vitraya.name = "Vityara Response";
            Vitraya.value = "FL";
            SaveAndProcessRequest.claimdetailAttribute1.Add(Vitraya);

            ClaimdetailAttribute1 typeofClaim = new ClaimdetailAttribute1();
            List<object> claimsmultisetAttribute = new List<object>();
            typeofClaim.multisetAttribute = claimsmultisetAttribute;
            typeofClaim.name = "Type of CLaim";
            typeofClaim.value = "CA";
            SaveAndProcessRequest.claimdetailAttribute1.Add(typeofClaim);

            // The flag is a constant, and status and reopenIndicator are empty strings, not null.
            SaveAndProcessRequest.flag = "SB~MAN";
            SaveAndProcessRequest.status = "";
            // The claim number is taken from the application number, not from a claim detail row.
            SaveAndProcessRequest.claimNumber = eventTrigger_Claim.application_number;
            SaveAndProcessRequest.reopenIndicator = "";

            // Exactly one cover is built and added to listOfCovers after all its parts are filled.
            SaveAndProcessRequest.listOfCovers = new List<ListOfCover1>();
            ListOfCover1 listOfCover1 = new ListOfCover1();



            listOfCover1.coverSetAttribute = new List<CoverSetAttribute1>();

            CoverSetAttribute1 coverSetAttribute1 = new CoverSetAttribute1();
            // Every cover attribute except Cover is sent with an empty value.
            coverSetAttribute1.name = "Expected Amount";
            coverSetAttribute1.value = "";

            listOfCover1.coverSetAttribute.Add(coverSetAttribute1);

            CoverSetAttribute1 coverSetAttribute2 = new CoverSetAttribute1();
            coverSetAttribute2.name = "Approved Amount";
            coverSetAttribute2.value = "";

            listOfCover1.coverSetAttribute.Add(coverSetAttribute2);

            CoverSetAttribute1 coverSetAttribute3 = new CoverSetAttribute1();
            coverSetAttribute3.name = "Cover";
            // Only the first detail row is read; with no detail rows this indexing throws.
            coverSetAttribute3.value = eventTrigger_Claim.claims.claimsDetails[0].cover_Code;

            listOfCover1.coverSetAttribute.Add(coverSetAttribute3);

            CoverSetAttribute1 coverSetAttribute4 = new CoverSetAttribute1();
            coverSetAttribute4.name = "Cover Name";
            coverSetAttribute4.value = "";

            listOfCover1.coverSetAttribute.Add(coverSetAttribute4);

            CoverSetAttribute1 coverSetAttribute5 = new CoverSetAttribute1();
            coverSetAttribute5.name = "Balance Sum Insured";
            coverSetAttribute5.value = "";

            listOfCover1.coverSetAttribute.Add(coverSetAttribute5);


            CoverSetAttribute1 coverSetAttribute6 = new CoverSetAttribute1();
            coverSetAttribute6.name = "Deduction Amount";
            coverSetAttribute6.value = "";

            listOfCover1.coverSetAttribute.Add(coverSetAttribute6);

            listOfCover1.entityHeads = new List<EntityHead1>();

            // The template holds one SERVICE entity head with one grid row of fixed row
            // attributes, the last of which, Medicine Details, carries a nested multiset of
            // attribute pairs. It is parsed on each call, so each request gets its own objects.
            var entityheadString = @"{ ""entityGridRows"": [ { ""rowAttributes"": [ { ""multisetAttribute"": [ ], ""name"": ""Quantity"", ""value"": ""1"" }, { ""multisetAttribute"": [ ], ""name"": ""Tariff Deduction"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Approved Amount"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Manual Rejection"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Manual Deduction"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Service Type Code"", ""value"": ""800000"" }, { ""multisetAttribute"": [ ], ""name"": ""Service Type Description"", ""value"": ""800000"" }, { ""multisetAttribute"": [ ], ""name"": ""Service Name"", ""value"": ""E815010"" }, { ""multisetAttribute"": [ ], ""name"": ""Service Code"", ""value"": ""E815010"" }, { ""multisetAttribute"": [ ], ""name"": ""Service Start Date"", ""value"": ""03/05/2024"" }, { ""multisetAttribute"": [ ], ""name"": ""Bill Number"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Billed Amount"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Digital tariff"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Digital tariff Remarks"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Rejected Amount"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Room Type"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Deduction Reason"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Discount Amount"", ""value"": """" }, { ""multisetAttribute"": [ ], ""name"": ""Copay Amount"", ""value"": ""0"" }, { ""multisetAttribute"": [ { ""attributes"": [ { ""name"": ""Brand Name of Medicine"", ""value"": """" }, { ""name"": ""Price"", ""value"": ""0"" }, { ""name"": ""Quantity"", ""value"": ""1"" } ] } ], ""name"": ""Medicine Details"", ""value"": """" } ], ""setId"": """" } ], ""entityHeadCode"": """", ""entityHeadName"": """", ""entityType"": ""SERVICE"" }";
            // JavaScriptSerializer fills EntityHead1 and its nested types by matching JSON keys to
            // property names, so renaming those properties would leave the matching values unset.
            var dataObj = new System.Web.Script.Serialization.JavaScriptSerializer().Deserialize<EntityHead1>(entityheadString);
            listOfCover1.entityHeads.Add(dataObj);
            // The remaining six lists are set empty so that each request property holds a list.
            List<object> queryDetails = new List<object>();
            SaveAndProcessRequest.queryDetails = queryDetails;
            List<object> requirements = new List<object>();
            SaveAndProcessRequest.requirements = requirements;
            List<object> documents = new List<object>();
            SaveAndProcessRequest.documents = documents;
            List<object> claimPayment = new List<object>();
            SaveAndProcessRequest.claimPayment = claimPayment;
            List<object> relations = new List<object>();
            SaveAndProcessRequest.relations = relations;
            List<object> notes = new List<object>();
            SaveAndProcessRequest.notes = notes;



            SaveAndProcessRequest.listOfCovers.Add(listOfCover1);
            return SaveAndProcessRequest;
        }
    }
}
