/*
 * Data shapes for the save-and-process request built by the mapper in saveandpromap. The request
 * holds claim detail attributes, header strings and a list of covers; each cover has name/value
 * attributes and entity heads, which nest grid rows, row attributes and multiset groups of
 * Attribute1 pairs. Six lists are typed as List of object and are only ever filled empty by that
 * mapper. The types under EntityHead1 are also filled from its JSON template, so their property
 * names must match its keys.
 */
using System.Collections.Generic;

namespace MelvoLin
{
   public class saveandproreq
    {
        public List<ClaimdetailAttribute1> claimdetailAttribute1 { get; set; }
        public string flag { get; set; }
        public string status { get; set; }
        public string claimNumber { get; set; }
        public string reopenIndicator { get; set; }
        public List<ListOfCover1> listOfCovers { get; set; }

        public List<object> queryDetails { get; set; }
        public List<object> requirements { get; set; }
        public List<object> documents { get; set; }
        public List<object> claimPayment { get; set; }
        public List<object> relations { get; set; }
        public List<object> notes { get; set; }
    }
    public class Attribute1
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class ClaimdetailAttribute1
    {
        /// <summary>
        /// Here the multiset list is untyped, unlike the typed list on RowAttribute1; the mapper
        /// only assigns empty lists to it.
        /// </summary>
        public List<object> multisetAttribute { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }

    public class CoverSetAttribute1
    {
        public string name { get; set; }
        public string value { get; set; }
    }

    public class EntityGridRow1
    {
        public List<RowAttribute1> rowAttributes { get; set; }
        public string setId { get; set; }
    }

    public class EntityHead1
    {
        public List<EntityGridRow1> entityGridRows { get; set; }
        public string entityHeadCode { get; set; }
        public string entityHeadName { get; set; }
        public string entityType { get; set; }
    }

    public class ListOfCover1
    {
        public List<CoverSetAttribute1> coverSetAttribute { get; set; }
        public List<EntityHead1> entityHeads { get; set; }
    }

    public class MultisetAttribute1
    {
        public List<Attribute1> attributes { get; set; }
    }

    public class RowAttribute1
    {
        public List<MultisetAttribute1> multisetAttribute { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }
}
