/*
 * Walks an expression tree and records each ParameterExpression node it visits, in visit order, so
 * a parameter used twice is listed twice.
 */
using System.Collections.Generic;
using System.Linq.Expressions;

namespace EvvaRex.Tools.Dapper
{
    public class ParametersExtractorVisitor : ExpressionVisitor
    {
        public IList<ParameterExpression> ExtractedParameters { get; } = new List<ParameterExpression>();

        protected override Expression VisitParameter(ParameterExpression node)
        {
            ExtractedParameters.Add(node);
            return base.VisitParameter(node);
        }
    }
}
