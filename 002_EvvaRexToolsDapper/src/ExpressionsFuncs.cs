using System;
using System.Linq.Expressions;

namespace EvvaRex.Tools.Dapper
{
    /// <summary>
    /// Reads the member an expression body names: x => x.A and x => (object)x.A give "A"; a method
    /// call such as x => x.M() gives "M".
    /// </summary>
    public static class ExpressionsFuncs
    {
        public static string GetMemberName(Expression expression)
        {
            switch (expression)
            {
                case MemberExpression member: return member.Member.Name;
                case MethodCallExpression call: return call.Method.Name;
                case UnaryExpression unary: return GetMemberName(unary.Operand);
                default: throw new ArgumentException($"{expression} does not name a member.");
            }
        }
    }
}
