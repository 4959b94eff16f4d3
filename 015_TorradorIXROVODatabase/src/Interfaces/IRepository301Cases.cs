/*
 * Asynchronously supplies Case301 rows as a queryable that callers can compose further with LINQ.
 */
using Torrador.IXROVO.Database.Repositories;
using System.Linq;
using System.Threading.Tasks;

namespace Torrador.IXROVO.Database.Interfaces
{
    public interface IRepository301Cases
    {
        Task<IQueryable<Case301>> GetCases();
    }
}
