/*
 * Returns the IK from the hospital set that equals ikNumber, or null when no row matches, so the
 * result doubles as an existence check.
 */
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Tables.Extensions
{
  public static class tEvraraHospitalExtensions
  {
    public static Task<string> GetIKNummer(this DbSet<tEvraraHospital> hospital, string ikNumber, CancellationToken cancellationToken = default)
    {
      return hospital.Select(_ => _.IK).FirstOrDefaultAsync(_ => _.Equals(ikNumber), cancellationToken);
    }
  }
}
