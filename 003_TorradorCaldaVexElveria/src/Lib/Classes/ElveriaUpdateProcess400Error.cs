/*
 * Holds the fields of a 400 error body: id, error name and code, business message, time index and
 * a list of ValidationErrors entries. ElveriaApiException.ToString parses 400 bodies into the
 * download variant, not into this one.
 */
using System.Collections.Generic;

namespace Torrador.CaldaVex.Elveria.Lib.Classes
{
    /// <summary>
    /// Same shape as ElveriaDownloadDocument400Error, reusing its ValidationErrors item type.
    /// </summary>
    public class ElveriaUpdateProcess400Error
    {
        public string Id { get; set; }
        public string mdc { get; set; }
        public string BusinessMessage { get; set; }
        public string TimeIndex { get; set; }
        public string ErrorName { get; set; }
        public int ErrorCode { get; set; }
        public IList<ValidationErrors> ValidationErrors { get; set; }
    }
}
