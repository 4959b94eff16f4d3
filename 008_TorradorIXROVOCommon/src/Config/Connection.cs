namespace Torrador.IXROVO.Common.Config
{
    /// <summary>
    /// One tenant database of the IXROVO installation, as listed in EVRARAMgmt.config. The
    /// password is stored encrypted (SimpleAes).
    /// </summary>
    public class Connection
    {
        public string Name { get; set; }

        public string Server { get; set; }

        public string Database { get; set; }

        public string User { get; set; }

        public string Password { get; set; }

        public bool IsDefault { get; set; }
    }
}
