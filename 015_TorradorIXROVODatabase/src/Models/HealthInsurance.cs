namespace Torrador.IXROVO.Database.Models
{
    /// <summary>
    /// Name of a health insurer by its IK, as RepositoryHealthInsurance reads it from
    /// tEvraraHealthInsurance.
    /// </summary>
    public class HealthInsurance
    {
        public string? IK { get; set; }

        public string? Name { get; set; }
    }
}
