/*
 * Looks up one health insurance by tenant and identifier; the nullable return allows for no match.
 */
using Torrador.IXROVO.Database.Models;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepositoryHealthInsurance
    {
        HealthInsurance? HealthInsurances(string dbTenant, string healthInsuranceIk);
    }
}
