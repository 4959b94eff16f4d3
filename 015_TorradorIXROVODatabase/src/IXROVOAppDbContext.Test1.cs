/*
 * Adds Test1 to the partial IXROVOAppDbContext: it awaits a full read of the Entgelte set into a
 * list, does not use that list afterwards, and always returns 0.
 */
using System;
using System.Linq;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Torrador.IXROVO.Common.Config;
using Torrador.IXROVO.Common.Helper;
using Torrador.IXROVO.Database.Tables;
using Torrador.IXROVO.Database.Views;
using Torrador.IXROVO.DRG;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Logging;
using Serilog;

namespace Torrador.IXROVO.Database
{
	public partial class IXROVOAppDbContext : DbContext
	{
		public async Task<double> Test1()
		{
			var lst = await Entgelte.ToListAsync();
			return 0;
		}
	}
}
