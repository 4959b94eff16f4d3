/*
 * EF Core save interceptor that, just before changes are written, fills ParentId and DiagnoseType
 * on each newly added tEvrara301Diagnose. The values come from the first of its segment navigation
 * properties that is set. The synchronous and asynchronous overrides repeat the same if/else
 * chain, so both SaveChanges and SaveChangesAsync get the values. Any change to one chain must be
 * mirrored in the other. Only entries in the Added state are touched, so modified or unchanged
 * diagnoses keep their stored ParentId and DiagnoseType.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace Torrador.IXROVO.Database.Tables._301.Segments
{
  /// <summary>
  /// EF Core runs this interceptor only when it is added to the context options. Its work happens
  /// inside SavingChanges and SavingChangesAsync, before the commands are built.
  /// </summary>
  public class tEvrara301DiagnoseInterceptor : SaveChangesInterceptor
  {
    /// <inheritdoc />
    public override ValueTask<InterceptionResult<int>> SavingChangesAsync(
      DbContextEventData eventData,
      InterceptionResult<int> result,
      CancellationToken cancellationToken = default)
    {
      // Context can be null in the event data. In that case the save continues without any
      // mapping.
      DbContext? dbContext = eventData.Context;
      if (dbContext is null)
        return base.SavingChangesAsync(eventData, result, cancellationToken);

      // The values are assigned before the base call, so they are part of the INSERT that this
      // save issues.
      foreach (EntityEntry<tEvrara301Diagnose> entry in dbContext.ChangeTracker.Entries<tEvrara301Diagnose>())
      {
        // Only new diagnoses are handled; updates never rewrite ParentId or DiagnoseType.
        if (entry.State == EntityState.Added)
        {
          tEvrara301Diagnose diagnose = entry.Entity;
          // The chain order sets priority. If several navigations are set, the first in the order
          // BDG, DAU, EAD, ETL, FAB, NDG, PVT, RZA decides. If none is set, ParentId and
          // DiagnoseType are left as they were.
          if (diagnose.BDG_Behandlungsdiagnose_01 != null)
          {
            // ParentId is read from the parent segment's Id as it stands in memory at this moment.
            // In every branch, DiagnoseType names the same member as the navigation that supplied
            // ParentId.
            diagnose.ParentId = diagnose.BDG_Behandlungsdiagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.BDG_Behandlungsdiagnose_01;
          }
          else if (diagnose.BDG_SekundaerDiagnose_02 != null)
          {
            diagnose.ParentId = diagnose.BDG_SekundaerDiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.BDG_SekundaerDiagnose_02;
          }
          else if (diagnose.DAU_Nachfolgediagnose_03 != null)
          {
            // Example: a new diagnose with DAU_Nachfolgediagnose_03 set and every earlier
            // navigation null gets that segment's Id and type DAU_Nachfolgediagnose_03, even if
            // NDG_Nebendiagnose_01 is also set.
            diagnose.ParentId = diagnose.DAU_Nachfolgediagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.DAU_Nachfolgediagnose_03;
          }
          else if (diagnose.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04 != null)
          {
            // This branch sets both ParentId and the type, like the other branches.
            diagnose.ParentId = diagnose.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04;
          }
          else if (diagnose.EAD_Aufnahmediagnose_01 != null)
          {
            // The four EAD branches come before ETL, so an entry that references both an EAD and
            // an ETL segment is typed as EAD.
            diagnose.ParentId = diagnose.EAD_Aufnahmediagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_Aufnahmediagnose_01;
          }
          else if (diagnose.EAD_SekundaerDiagnoseAufnahme_02 != null)
          {
            diagnose.ParentId = diagnose.EAD_SekundaerDiagnoseAufnahme_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseAufnahme_02;
          }
          else if (diagnose.EAD_Einweisungsdiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.EAD_Einweisungsdiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_Einweisungsdiagnose_03;
          }
          else if (diagnose.EAD_SekundaerDiagnoseEinweisung_04 != null)
          {
            diagnose.ParentId = diagnose.EAD_SekundaerDiagnoseEinweisung_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseEinweisung_04;
          }
          else if (diagnose.ETL_Hauptdiagnose_05 != null)
          {
            diagnose.ParentId = diagnose.ETL_Hauptdiagnose_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.ETL_Hauptdiagnose_05;
          }
          else if (diagnose.ETL_SekundaerDiagnose_06 != null)
          {
            diagnose.ParentId = diagnose.ETL_SekundaerDiagnose_06.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.ETL_SekundaerDiagnose_06;
          }
          else if (diagnose.FAB_Diagnose_02 != null)
          {
            // The FAB branches follow the same pattern: the numbered suffix in the navigation name
            // is carried over unchanged into the enum member.
            diagnose.ParentId = diagnose.FAB_Diagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_Diagnose_02;
          }
          else if (diagnose.FAB_SekundaerDiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.FAB_SekundaerDiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnose_03;
          }
          else if (diagnose.FAB_ZusatzschluesselDiagnose_04 != null)
          {
            diagnose.ParentId = diagnose.FAB_ZusatzschluesselDiagnose_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_ZusatzschluesselDiagnose_04;
          }
          else if (diagnose.FAB_SekundaerDiagnoseZusatzschluessel_05 != null)
          {
            diagnose.ParentId = diagnose.FAB_SekundaerDiagnoseZusatzschluessel_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnoseZusatzschluessel_05;
          }
          else if (diagnose.NDG_Nebendiagnose_01 != null)
          {
            // The NDG branches are reached only when no BDG, DAU, EAD, ETL or FAB navigation is
            // set.
            diagnose.ParentId = diagnose.NDG_Nebendiagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.NDG_Nebendiagnose_01;
          }
          else if (diagnose.NDG_SekundaerDiagnose_02 != null)
          {
            diagnose.ParentId = diagnose.NDG_SekundaerDiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.NDG_SekundaerDiagnose_02;
          }
          else if (diagnose.PVT_Hauptdiagnose_02 != null)
          {
            // The PVT branches are checked in the order 02, 03, 04, 025, so a diagnose linked to
            // both PVT_Nebendiagnose_04 and PVT_NSekundaerdiagnose_025 is typed as
            // PVT_Nebendiagnose_04.
            diagnose.ParentId = diagnose.PVT_Hauptdiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Hauptdiagnose_02;
          }
          else if (diagnose.PVT_Sekundaerdiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.PVT_Sekundaerdiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Sekundaerdiagnose_03;
          }
          else if (diagnose.PVT_Nebendiagnose_04 != null)
          {
            diagnose.ParentId = diagnose.PVT_Nebendiagnose_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Nebendiagnose_04;
          }
          else if (diagnose.PVT_NSekundaerdiagnose_025 != null)
          {
            diagnose.ParentId = diagnose.PVT_NSekundaerdiagnose_025.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_NSekundaerdiagnose_025;
          }
          else if (diagnose.RZA_Ueberweisungsdiagnose_05 != null)
          {
            // RZA is last in the chain, so it wins only when every other navigation is null.
            diagnose.ParentId = diagnose.RZA_Ueberweisungsdiagnose_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.RZA_Ueberweisungsdiagnose_05;
          }
          else if (diagnose.RZA_SekundaerDiagnose_06 != null)
          {
            diagnose.ParentId = diagnose.RZA_SekundaerDiagnose_06.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.RZA_SekundaerDiagnose_06;
          }
        }
      }

      // The base implementation returns result unchanged, so the save proceeds normally; this
      // interceptor never suppresses or replaces it.
      return base.SavingChangesAsync(eventData, result, cancellationToken);
    }

    /// <inheritdoc />
    public override InterceptionResult<int> SavingChanges(DbContextEventData eventData, InterceptionResult<int> result)
    {
      // This is the synchronous counterpart, used by SaveChanges; SaveChangesAsync goes through
      // the override above instead. It applies the same null-context shortcut.
      DbContext? dbContext = eventData.Context;
      if (dbContext is null)
        return base.SavingChanges(eventData, result);

      // Same enumeration as the async path: all tracked tEvrara301Diagnose entries, filtered to
      // Added below.
      foreach (EntityEntry<tEvrara301Diagnose> entry in dbContext.ChangeTracker.Entries<tEvrara301Diagnose>())
      {
        if (entry.State == EntityState.Added)
        {
          tEvrara301Diagnose diagnose = entry.Entity;
          // The branch order must match the async chain, so that both save paths give a diagnose
          // the same ParentId and DiagnoseType.
          if (diagnose.BDG_Behandlungsdiagnose_01 != null)
          {
            diagnose.ParentId = diagnose.BDG_Behandlungsdiagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.BDG_Behandlungsdiagnose_01;
          }
          else if (diagnose.BDG_SekundaerDiagnose_02 != null)
          {
            diagnose.ParentId = diagnose.BDG_SekundaerDiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.BDG_SekundaerDiagnose_02;
          }
          else if (diagnose.DAU_Nachfolgediagnose_03 != null)
          {
            diagnose.ParentId = diagnose.DAU_Nachfolgediagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.DAU_Nachfolgediagnose_03;
          }
          else if (diagnose.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04 != null)
          {
            // As in the async version, ParentId is set for this segment type.
            diagnose.ParentId = diagnose.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.DAU_SekundaerDiagnoseArbeitsunfaehigkeit_04;
          }
          else if (diagnose.EAD_Aufnahmediagnose_01 != null)
          {
            diagnose.ParentId = diagnose.EAD_Aufnahmediagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_Aufnahmediagnose_01;
          }
          else if (diagnose.EAD_SekundaerDiagnoseAufnahme_02 != null)
          {
            diagnose.ParentId = diagnose.EAD_SekundaerDiagnoseAufnahme_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseAufnahme_02;
          }
          else if (diagnose.EAD_Einweisungsdiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.EAD_Einweisungsdiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_Einweisungsdiagnose_03;
          }
          else if (diagnose.EAD_SekundaerDiagnoseEinweisung_04 != null)
          {
            diagnose.ParentId = diagnose.EAD_SekundaerDiagnoseEinweisung_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.EAD_SekundaerDiagnoseEinweisung_04;
          }
          else if (diagnose.ETL_Hauptdiagnose_05 != null)
          {
            diagnose.ParentId = diagnose.ETL_Hauptdiagnose_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.ETL_Hauptdiagnose_05;
          }
          else if (diagnose.ETL_SekundaerDiagnose_06 != null)
          {
            diagnose.ParentId = diagnose.ETL_SekundaerDiagnose_06.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.ETL_SekundaerDiagnose_06;
          }
          else if (diagnose.FAB_Diagnose_02 != null)
          {
            // FAB_Diagnose_02 is checked before the other FAB navigations, as in the async chain.
            diagnose.ParentId = diagnose.FAB_Diagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_Diagnose_02;
          }
          else if (diagnose.FAB_SekundaerDiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.FAB_SekundaerDiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnose_03;
          }
          else if (diagnose.FAB_ZusatzschluesselDiagnose_04 != null)
          {
            diagnose.ParentId = diagnose.FAB_ZusatzschluesselDiagnose_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_ZusatzschluesselDiagnose_04;
          }
          else if (diagnose.FAB_SekundaerDiagnoseZusatzschluessel_05 != null)
          {
            diagnose.ParentId = diagnose.FAB_SekundaerDiagnoseZusatzschluessel_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.FAB_SekundaerDiagnoseZusatzschluessel_05;
          }
          else if (diagnose.NDG_Nebendiagnose_01 != null)
          {
            diagnose.ParentId = diagnose.NDG_Nebendiagnose_01.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.NDG_Nebendiagnose_01;
          }
          else if (diagnose.NDG_SekundaerDiagnose_02 != null)
          {
            diagnose.ParentId = diagnose.NDG_SekundaerDiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.NDG_SekundaerDiagnose_02;
          }
          else if (diagnose.PVT_Hauptdiagnose_02 != null)
          {
            // The PVT order here matches the async chain: 02, 03, 04, then 025.
            diagnose.ParentId = diagnose.PVT_Hauptdiagnose_02.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Hauptdiagnose_02;
          }
          else if (diagnose.PVT_Sekundaerdiagnose_03 != null)
          {
            diagnose.ParentId = diagnose.PVT_Sekundaerdiagnose_03.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Sekundaerdiagnose_03;
          }
          else if (diagnose.PVT_Nebendiagnose_04 != null)
          {
            diagnose.ParentId = diagnose.PVT_Nebendiagnose_04.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_Nebendiagnose_04;
          }
          else if (diagnose.PVT_NSekundaerdiagnose_025 != null)
          {
            diagnose.ParentId = diagnose.PVT_NSekundaerdiagnose_025.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.PVT_NSekundaerdiagnose_025;
          }
          else if (diagnose.RZA_Ueberweisungsdiagnose_05 != null)
          {
            diagnose.ParentId = diagnose.RZA_Ueberweisungsdiagnose_05.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.RZA_Ueberweisungsdiagnose_05;
          }
          else if (diagnose.RZA_SekundaerDiagnose_06 != null)
          {
            diagnose.ParentId = diagnose.RZA_SekundaerDiagnose_06.Id;
            diagnose.DiagnoseType = tEvrara301DiagnoseType.RZA_SekundaerDiagnose_06;
          }
        }
      }

      // The result is passed through unchanged, as in the async override.
      return base.SavingChanges(eventData, result);
    }
  }
}
