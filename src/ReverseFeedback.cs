using System.Collections.Generic;

namespace MelvoLin
{
    /// <summary>
    /// The feedback payload. Files is never set by the mapper.
    /// </summary>
    public class ReverseFeedbackRequest
    {
        public string claimNumber { get; set; }
        public string status { get; set; }
        public string remarks { get; set; }
        public string approvedAmount { get; set; }
        public List<File> Files { get; set; }

    }
    public class File
    {
        public string name { get; set; }
        public string docId { get; set; }

    }
}
