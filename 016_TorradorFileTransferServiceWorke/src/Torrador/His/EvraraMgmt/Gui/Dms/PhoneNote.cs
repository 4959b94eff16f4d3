using System;

namespace Torrador.His.EvraraMgmt.Gui.Dms
{
    /// <summary>
    /// Phone note export field set
    /// </summary>
    [Serializable]
    public class PhoneNote
    {
        /// <summary>
        /// 1 = in / 2 = out (= return call to #)
        /// </summary>
        public int ContactTyp { get; set; }
        /// <summary>
        ///  	reserved for Import Funktion
        /// </summary>
        public int ContactID { get; set; }
        /// <summary>
        /// dedicated String: ContactType=1 Caller name (if known): Phone;
        /// </summary>
        public string ContactFreeText { get; set; }
        /// <summary>
        /// date of call
        /// </summary>
        public DateTime ContactDate { get; set; }
        /// <summary>
        /// time of call
        /// </summary>
        public DateTime ContactTime { get; set; }
        /// <summary>
        /// recall number
        /// </summary>
        public string RecallNumber { get; set; }
        /// <summary>
        /// status of call 0=created/open 1=closed/done 2=open reminder 3=done reminder 4=open memorandum 5=done memorandum
        /// </summary>
        public int State { get; set; }
        /// <summary>
        /// memo text
        /// </summary>
        public string MemoText { get; set; }
    }
}
