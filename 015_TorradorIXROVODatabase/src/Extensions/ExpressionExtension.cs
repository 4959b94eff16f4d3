/*
 * Swaps one node of an expression tree for another by visiting the tree and returning the
 * replacement wherever the search node is met.
 */
using System.Linq.Expressions;

namespace Torrador.IXROVO.Database.Extensions;

public static class ExpressionExtension
{
    public static Expression Replace(this Expression baseExpression, Expression search, Expression replace) =>
        new ReplaceExpressionVisitor(search, replace).Visit(baseExpression);

    private class ReplaceExpressionVisitor : ExpressionVisitor
    {
        private Expression _search;
        private Expression _replace;

        public ReplaceExpressionVisitor(Expression search, Expression replace)
        {
            _search = search;
            _replace = replace;
        }

        /// <summary>
        /// The == comparison between Expression objects is reference equality, so only that exact
        /// instance is replaced and an equal-looking node is left alone. The replacement is
        /// returned unvisited, so nodes inside it are never replaced.
        /// </summary>
        public override Expression Visit(Expression? node) => node == _search ? _replace : base.Visit(node);
    }
}
