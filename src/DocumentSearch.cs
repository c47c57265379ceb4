/*
 * Plain data shapes for a document search request and its response, with auto-properties only and
 * no logic. A Searchdoc carries sender metadata, a source system name, a search operator and a
 * list of SearchRequest entries. Each entry names a category, document, reference and file, and
 * holds a list of DataClassParam id/value pairs. A SearchRes returns a list of SearchResponse
 * entries, each with its own DataClassParam list and a list of Error code/description pairs.
 * Description is typed object on requests but string on responses.
 */
namespace MelvoLin
{
    public class DataClassParam
    {
        public string DocSearchParamId { get; set; }
        public string Value { get; set; }
    }

    public class Metadata1
    {
        public Sender1 Sender { get; set; }
    }

    public class Searchdoc
    {
        public Metadata1 Metadata { get; set; }
        public System.Collections.Generic.List<SearchRequest> SearchRequest { get; set; }
        public string SourceSystemName { get; set; }
        public string SearchOperator { get; set; }
    }

    public class SearchRequest
    {
        public string CategoryID { get; set; }
        public string DocumentID { get; set; }
        public string ReferenceID { get; set; }
        public string FileName { get; set; }
        public object Description { get; set; }
        public System.Collections.Generic.List<DataClassParam> DataClassParam { get; set; }
    }

    public class Sender1
    {
        public string LogicalID { get; set; }
        public string TaskID { get; set; }
        public string ReferenceID { get; set; }
        public string CreationDateTime { get; set; }
        public string TODID { get; set; }
    }

    public class SearchRes
    {
        public System.Collections.Generic.List<SearchResponse> SearchResponse { get; set; }
        public string CategoryID { get; set; }
        public string DocumentID { get; set; }
        public string ReferenceID { get; set; }
    }

    public class SearchResponse
    {
        public string GlobalId { get; set; }
        public string OmniDocImageIndex { get; set; }
        public string OmniDocIndex { get; set; }
        public string VID { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public string UploadedDate { get; set; }
        public System.Collections.Generic.List<DataClassParam> DataClassParam { get; set; }
        /// <summary>
        /// Errors are carried per response entry; SearchRes itself has no error list.
        /// </summary>
        public System.Collections.Generic.List<Error> Error { get; set; }
    }

    public class Error
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
