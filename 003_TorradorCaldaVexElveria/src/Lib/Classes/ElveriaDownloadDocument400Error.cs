using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Lib.Classes
{
    /// <summary>
    /// Shape of a 400 error body. ElveriaApiException.ToString reads ErrorCode and the DefaultMessage
    /// of each ValidationErrors entry to spot an already-archived document.
    /// </summary>
    public class ElveriaDownloadDocument400Error
    {
        public string Id { get; set; }
        public string mdc { get; set; }
        public string BusinessMessage { get; set; }
        public string TimeIndex { get; set; }
        public string ErrorName { get; set; }
        public int ErrorCode { get; set; }
        /// <summary>
        /// Can be null when the body has no such array. The reader uses ?. for this reason.
        /// </summary>
        public IList<ValidationErrors> ValidationErrors { get; set; }
    }

    public class ValidationErrors
    {
        public string Id { get; set; }
        public string DefaultMessage { get; set; }
        public string ObjectName { get; set; }
        public object Field { get; set; }
        public string Code { get; set; }
    }
}
