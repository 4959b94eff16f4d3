namespace Torrador.FileTransfer.Service.Common.Api.Models.Response
{
    /// here we are renaming the properties so that the elveria lib can plug into the actual le lib
    public class LeUserMetaDataDTO
    {
        public string Alias { get; set; }
        public string? FullName { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Gets or sets the login name of the user.
        /// </summary>
        /// <value>
        /// The login name.
        /// </value>
        public string Loginname { get; set; }
        public string? Name { get; set; }
        public string? Vorname { get; set; }
        /// <summary>
        /// Each call builds a new portal record, copying every property under the same name; a
        /// property added here must also be added below or it will not be passed on.
        /// </summary>
        public Torrador.CaldaVex.Elveria.Models.UserMetaDataDto Map()
        {
            return new Torrador.CaldaVex.Elveria.Models.UserMetaDataDto
            {
                Alias = Alias,
                FullName = FullName,
                Id = Id,
                Loginname = Loginname,
                Name = Name,
                Vorname = Vorname
            };
        }
    }
}
