namespace Torrador.IXROVO.Database.Tables
{
    /// <summary>
    /// From is 3 and is kept with the address lines, not as a separate field.
    /// </summary>
    public enum RecipientType
    {
        /// <summary>
        /// To line for mail
        /// </summary>
        To = 0,

        /// <summary>
        /// Carbon copy line
        /// </summary>
        Cc = 1,

        /// <summary>
        /// Blind Carbon copy line
        /// </summary>
        Bcc = 2,

        /// <summary>
        /// From
        /// </summary>
        From = 3,
    }
}
