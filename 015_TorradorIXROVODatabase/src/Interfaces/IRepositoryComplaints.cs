/*
 * Asynchronously supplies complaint entries as a queryable that callers can compose further with
 * LINQ.
 */
using Torrador.IXROVO.Database.Repositories;
using System.Linq;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepositoryComplaints
    {
        Task<IQueryable<ComplaintEntry>> GetComplaints();
    }
}
