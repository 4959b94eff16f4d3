// Part of the SQL Server stand-in: SQL Server answers OUTER/CROSS APPLY, SQLite has no APPLY. EF
// Core uses APPLY for a collection projected from a subquery that does not refer to the outer
// row (e.g. "Diagnoses = Diagnose.Where(d => d.Fallnr == caseId).ToList()"); such an APPLY
// means the same as a LEFT JOIN ... ON 1 (CROSS JOIN), which SQLite takes.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.EntityFrameworkCore.Query.SqlExpressions;
using Microsoft.EntityFrameworkCore.Sqlite.Query.Internal;

namespace Microsoft.EntityFrameworkCore.SqlServer.Infrastructure.Internal;

#pragma warning disable EF1001
public class SqlServerQueryTranslationPostprocessorFactory(
    QueryTranslationPostprocessorDependencies dependencies,
    RelationalQueryTranslationPostprocessorDependencies relationalDependencies) : IQueryTranslationPostprocessorFactory
{
    public QueryTranslationPostprocessor Create(QueryCompilationContext queryCompilationContext)
        => new SqlServerQueryTranslationPostprocessor(dependencies, relationalDependencies, (RelationalQueryCompilationContext)queryCompilationContext);
}

/// <summary>
/// SQLite's query postprocessing, with APPLY of an uncorrelated subquery turned into a join; an
/// APPLY that refers to the outer row is refused as SQLite refuses it.
/// </summary>
public class SqlServerQueryTranslationPostprocessor(
    QueryTranslationPostprocessorDependencies dependencies,
    RelationalQueryTranslationPostprocessorDependencies relationalDependencies,
    RelationalQueryCompilationContext queryCompilationContext)
    : RelationalQueryTranslationPostprocessor(dependencies, relationalDependencies, queryCompilationContext)
{
    public override Expression Process(Expression query)
    {
        var result = new UncorrelatedApplyToJoin(RelationalDependencies.SqlExpressionFactory).Visit(base.Process(query));
        new ApplyRefusingVisitor().Visit(result);
        return result;
    }

    protected override Expression ProcessTypeMappings(Expression expression)
        => new SqliteTypeMappingPostprocessor(Dependencies, RelationalDependencies, RelationalQueryCompilationContext).Process(expression);

    private sealed class ApplyRefusingVisitor : ExpressionVisitor
    {
        protected override Expression VisitExtension(Expression node)
        {
            if (node is CrossApplyExpression or OuterApplyExpression)
            {
                throw new InvalidOperationException("Translating this query requires the SQL APPLY operation, which is not supported on SQLite.");
            }

            return node is ShapedQueryExpression shaped ? shaped.UpdateQueryExpression(Visit(shaped.QueryExpression)) : base.VisitExtension(node);
        }
    }

    private sealed class UncorrelatedApplyToJoin(ISqlExpressionFactory sqlExpressionFactory) : ExpressionVisitor
    {
        protected override Expression VisitExtension(Expression node)
        {
            switch (node)
            {
                case OuterApplyExpression outerApply when !IsCorrelated(outerApply.Table):
                    return new LeftJoinExpression((TableExpressionBase)Visit(outerApply.Table), sqlExpressionFactory.Equal(sqlExpressionFactory.Constant(1), sqlExpressionFactory.Constant(1)));
                case CrossApplyExpression crossApply when !IsCorrelated(crossApply.Table):
                    return new CrossJoinExpression((TableExpressionBase)Visit(crossApply.Table));
                case ShapedQueryExpression shaped:
                    return shaped.UpdateQueryExpression(Visit(shaped.QueryExpression));
                default:
                    return base.VisitExtension(node);
            }
        }

        /// <summary>True when the table refers to a column of a table outside itself.</summary>
        private static bool IsCorrelated(TableExpressionBase table)
        {
            var collector = new AliasCollector();
            collector.Visit(table);
            return collector.Columns.Any(alias => !collector.Tables.Contains(alias));
        }

        private sealed class AliasCollector : ExpressionVisitor
        {
            public HashSet<string> Tables { get; } = new();

            public HashSet<string> Columns { get; } = new();

            protected override Expression VisitExtension(Expression node)
            {
                if (node is TableExpressionBase { Alias: not null } table)
                {
                    Tables.Add(table.Alias);
                }

                if (node is ColumnExpression column)
                {
                    Columns.Add(column.TableAlias);
                }

                return base.VisitExtension(node);
            }
        }
    }
}
#pragma warning restore EF1001
