/*
 * Translates a boolean lambda over a row type into a SQL where clause with numbered parameters.
 * WhereClause unwraps the lambda body and dispatches on its node kind to a BuildWhere overload.
 * Binary nodes recurse into their left and right sides, and and/or nodes put their keyword between
 * the parts. A comparison against a column appends "(Column op @Tn)" and stores the value.
 * GetValue evaluates the right-hand side into a constant, a captured value or SQL date text, and a
 * null value becomes is null or is not null. All parts append to one WhereOBject, whose counter
 * and value list must stay in step.
 */
using System;
using System.Text;
using System.Linq.Expressions;
using System.Dynamic;

namespace EvvaRex.Tools.Dapper
{
    public static class WhereExtensions
    {
        public static WhereOBject WhereClause<T>(Expression<Func<T, object>> expression)
        {
            WhereOBject obj = new WhereOBject();
            // The body must be a UnaryExpression, as the compiler's boxing conversion of a bool
            // result to object is; any other body makes this cast throw InvalidCastException.
            UnaryExpression ue = (UnaryExpression)expression.Body;

            // Only one of these type tests can match, since the operand has a single node kind; a
            // bare bool column such as w => w.Active becomes "(Active = @T0)" with the value "1".
            if (ue.Operand is BinaryExpression)
                        BuildWhere((BinaryExpression)ue.Operand, obj, null);
                    MethodCallExpression me = ue.Operand as MethodCallExpression;
                    if (me != null)
                        BuildWhere(me, obj, null);
                    UnaryExpression uo = ue.Operand as UnaryExpression;
                    if (uo != null)
                        BuildWhere(uo, obj, null);
                    if (ue.Operand is MemberExpression)
                        BuildWhere((MemberExpression)ue.Operand, obj, null, ExpressionType.Equal);
                return obj;
            }

        /// <summary>
        /// Works the same as the static overload; the instance serves only to infer T and is never
        /// read.
        /// </summary>
        public static WhereOBject WhereClause<T>(this T instance, Expression<Func<T, object>> expression)
        {
            WhereOBject obj = new WhereOBject();
            UnaryExpression ue = (UnaryExpression)expression.Body;

            if (ue.Operand is BinaryExpression)
                        BuildWhere((BinaryExpression)ue.Operand, obj, null);
                    MethodCallExpression me = ue.Operand as MethodCallExpression;
                    if (me != null)
                        BuildWhere(me, obj, null);
                    UnaryExpression uo = ue.Operand as UnaryExpression;
                    if (uo != null)
                        BuildWhere(uo, obj, null);
                    if (ue.Operand is MemberExpression)
                        BuildWhere((MemberExpression)ue.Operand, obj, null, ExpressionType.Equal);
                return obj;
            }


        /// <summary>
        /// Handles a bool column on its own, and priorNodeType tells a negated column apart:
        /// !w.Active sends "0" and w.Active sends "1", both as strings. Any member that is not bool
        /// throws.
        /// </summary>
        private static void BuildWhere(MemberExpression exp, WhereOBject obj, string binSymbol, ExpressionType priorNodeType)
        {
            if (exp.Type == typeof(bool))
            {
                obj.SqlWhereClause += (binSymbol ?? string.Empty) + "(" + exp.Member.Name + " = @" + obj.GetParmName() + ")";
                obj.ParmValues.Add(priorNodeType == ExpressionType.Not ? "0" : "1");
                return;
            }
            throw new NotImplementedException( " " + exp.ToString() + " MemberExpression not supported yet. Consider convert expression to Binnary");
        }
        private static void BuildWhere(UnaryExpression exp, WhereOBject obj, string binSymbol)
        {
            // Only a Not over a column is handled; any other unary node adds nothing to the
            // clause.
            if (exp.NodeType == ExpressionType.Not)
            {
                MemberExpression opExp = exp.Operand as MemberExpression;
                if (opExp != null)
                {
                    BuildWhere(opExp, obj, binSymbol, ExpressionType.Not);
                    return;
                }
                throw new NotImplementedException(" " + exp.ToString() + " UnaryExpression not supported yet");
            }
        }
        private static void BuildWhere(MethodCallExpression method, WhereOBject obj, string binSymbol)
        {
            // Only Contains is turned into SQL; any other method call adds nothing.
            if (method.Method.Name == "Contains")
            {
                string value = null;
                ConstantExpression argument = method.Arguments[0] as ConstantExpression;
                if (argument != null)
                {
                    value = argument.Value.ToString();
                }
                else
                {
                    // A captured value is evaluated; if it is null, GetValue gives the Ignorable
                    // marker and value stays null.
                    object argValue = GetValue(method.Arguments[0]);
                    value = argValue is Ignorable ? null : argValue.ToString();
                }

                MemberExpression colExp = method.Object as MemberExpression;
                // A column read straight off the lambda parameter gives its member name. Otherwise
                // the name is recovered from the expression's printed form by removing the search
                // text, ".Contains", the empty argument and a "w." prefix.
                string columnName = colExp != null && colExp.Expression is ParameterExpression ? colExp.Member.Name : method.ToString().Replace(value, "")
                            .Replace(".Contains", "")
                            .Replace("(\"\")", "")
                            .Replace("w.", "");

                obj.SqlWhereClause += (binSymbol ?? string.Empty) + columnName + " like @" + obj.GetParmName();
                // The trimmed value is wrapped in % so the like matches anywhere: Contains(" ab ")
                // sends "%ab%".
                obj.ParmValues.Add("%" + value.Trim() + "%");
            }
        }
        private static void BuildWhere(BinaryExpression binary, WhereOBject obj, string binSymbol)
        {
            if (binary.Left is MemberExpression)
            {
                BuildWhere(binary, obj, binSymbol, (MemberExpression)binary.Left);
                return;
            }
            if (binary.Left is BinaryExpression)
            {
                // A nested group keeps its connecting keyword and its parentheses; a left group
                // gets an empty keyword so that it is known as nested.
                obj.SqlWhereClause += binSymbol == null ? string.Empty : binSymbol + "(";
                BuildWhere((BinaryExpression)binary.Left, obj, string.Empty);
                if (binary.Right is BinaryExpression)
                    BuildWhere((BinaryExpression)binary.Right, obj, GetSymbol(binary.NodeType));
                    UnaryExpression uo = binary.Right as UnaryExpression;
                    if (uo != null)
                        BuildWhere(uo, obj, GetSymbol(binary.NodeType));
                    MethodCallExpression mc = binary.Right as MethodCallExpression;
                    if (mc != null)
                        BuildWhere(mc, obj, GetSymbol(binary.NodeType));
                    if (binary.Right is MemberExpression)
                        BuildWhere((MemberExpression)binary.Right, obj, GetSymbol(binary.NodeType), ExpressionType.Equal);
                // Closes the parenthesis opened above only when a keyword was given, so the two
                // always match.
                obj.SqlWhereClause += binSymbol == null ? string.Empty : ")";
                            }
            else if (binary.Left is UnaryExpression)
            {
                // A converted column on the left, as when an enum or nullable is compared, takes
                // its name from the conversion's operand. A null captured value on the right
                // becomes is null or is not null in place of a parameter.
                UnaryExpression uo = binary.Left as UnaryExpression;
                object uval = GetValue(binary.Right);
                if (uval is Ignorable)
                    obj.SqlWhereClause += (binSymbol ?? string.Empty) + "(" + (uo.Operand as MemberExpression).Member.Name + GetNullSymbol(GetSymbol(binary.NodeType)) + ")";
                else
                {
                    obj.SqlWhereClause += (binSymbol ?? string.Empty) + "(" + (uo.Operand as MemberExpression).Member.Name + GetSymbol(binary.NodeType) + "@" + obj.GetParmName() + ")";
                    obj.ParmValues.Add(uval);
                }
            }
            else if (binary.Left is MethodCallExpression)
            {
                throw new NotImplementedException("WhereExtensions.MethodCallExpression Not Implemented");
            }
            else
                throw new NotImplementedException("WhereExtensions.BuildWhere()");
        }
        private static void BuildWhere(BinaryExpression binary, WhereOBject obj, string binSymbol, MemberExpression me)
        {
            if (binary.Right is MethodCallExpression)
            {
                // A date from a local value or from DateTime.Now/Today is worked out here and sent
                // as a parameter; only a column's own date becomes DATEADD.
                MemberExpression callObj = ((MethodCallExpression)binary.Right).Object as MemberExpression;
                bool local = callObj != null && !(callObj.Expression is ParameterExpression);
                // Example: in w.Fecha > DateTime.Now.AddDays(-1), Now has no instance expression,
                // so the whole call is compiled and sent as one date parameter. In w.Fecha >
                // w.Alta.AddDays(1), the call is not local and becomes "(Fecha>DATEADD(day, 1,
                // Alta))" with no parameter.
                object value = local ? Expression.Lambda<Func<object>>(Expression.Convert(binary.Right, typeof(object))).Compile()() : GetValue(binary.Right);
                // ToString results are plain text, so they are sent as a parameter even when not
                // local.
                if (local || ((MethodCallExpression)binary.Right).Method.Name == "ToString")
                {
                    obj.SqlWhereClause += (binSymbol ?? string.Empty) + "(" + me.Member.Name + GetSymbol(binary.NodeType) + "@" + obj.GetParmName() + ")";
                    obj.ParmValues.Add(value);
                    return;
                }
                // The DATEADD text from GetValue goes into the SQL itself, and no parameter name
                // is used.
                obj.SqlWhereClause += (binSymbol ?? string.Empty) + string.Format("({0}{1}{2})", me.Member.Name, GetSymbol(binary.NodeType), value);
                return;
            }

            object val = GetValue(binary.Right);

            // A captured null and a literal null both lead to is null or is not null, and no
            // parameter name is used then, which keeps names and values aligned.
            if (val is Ignorable)
                val = null;

            obj.SqlWhereClause += val == null ? (binSymbol ?? string.Empty) + "(" + me.Member.Name + GetNullSymbol(GetSymbol(binary.NodeType)) + ")" : (binSymbol ?? string.Empty) + "(" + me.Member.Name + GetSymbol(binary.NodeType) + "@" + obj.GetParmName() + ")";

            if (val != null)
                obj.ParmValues.Add(val);
        }
        /// <summary>
        /// Turns a right-hand side into a value: constants as they are, and members by compiling
        /// and running a parameterless getter, so a member must not depend on the row parameter.
        /// Method calls go to ProccessMethodCallExpression.
        /// </summary>
        private static object GetValue(Expression exp)
        {
            if (exp is ConstantExpression)
                return ((ConstantExpression)exp).Value;
            if (exp is MemberExpression)
            {
                var convert = Expression.Convert((MemberExpression)exp, typeof(object));
                var getterLambda = Expression.Lambda<Func<object>>(convert);
                var getter = getterLambda.Compile();
                var val = getter();

                if (val != null)
                    return val;

                // A null member value comes back as the Ignorable marker so that callers can write
                // is null.
                return Ignorable.Yes;
            }

            if (exp is UnaryExpression)
            {
                if (((UnaryExpression)exp).Operand is MemberExpression)
                    return GetValue((MemberExpression)((UnaryExpression)exp).Operand);

                if (((UnaryExpression)exp).Operand is ConstantExpression)
                {
                    object val = ((ConstantExpression)((UnaryExpression)exp).Operand).Value;
                    if (val is bool)
                    {
                        bool vv = (bool)val;
                        return vv ? 1 : 0;
                    }
                    return ((ConstantExpression)((UnaryExpression)exp).Operand).Value;
                }
                else
                    throw new NotImplementedException("WhereExtensions.GetValue(UnaryExpression)");
            }

            if (exp is MethodCallExpression)
                return ProccessMethodCallExpression((MethodCallExpression)exp);

            throw new NotImplementedException("WhereExtensions.GetValue.MethodCallExpression");
        }
        /// <summary>
        /// Maps comparison and logical nodes to SQL text. The logical keywords carry their own
        /// spaces and comparisons do not. Not maps to = for negated bool columns.
        /// </summary>
        private static string GetSymbol(ExpressionType exp)
        {
            switch (exp)
            {
                case ExpressionType.NotEqual: return "!=";
                case ExpressionType.Equal: return "=";
                case ExpressionType.AndAlso: return " and ";
                case ExpressionType.And: return " and ";
                case ExpressionType.OrElse: return " or ";
                case ExpressionType.GreaterThan: return ">";
                case ExpressionType.GreaterThanOrEqual: return ">=";
                case ExpressionType.LessThan: return "<";
                case ExpressionType.LessThanOrEqual: return "<=";
                case ExpressionType.Or: return " or ";
                case ExpressionType.Not: return "=";
                default: throw new Exception("WhereExtensions.WhereClause() Operando " + exp.ToString() + ",no permitido");
            }
        }
        /// <summary>
        /// Only ToString and five DateTime Add methods are understood; each Add method becomes
        /// DATEADD text, not a value.
        /// </summary>
        private static string ProccessMethodCallExpression(MethodCallExpression exp)
        {
            switch (exp.Method.Name)
            {
                case "ToString":
                    return ProccessToStringMethodCall(exp);
                case "AddDays":
                    return ProccessDateMethodCall(exp);
                case "AddHours":
                    return ProccessDateMethodCall(exp);
                case "AddSeconds":
                    return ProccessDateMethodCall(exp);
                case "AddYears":
                    return ProccessDateMethodCall(exp);
                case "AddMinutes":
                    return ProccessDateMethodCall(exp);
                default:
                    throw new NotImplementedException(exp.Method.Name);
            }
        }

        /// <summary>
        /// Only equality and inequality have a null form; comparing a null value with &lt; or &gt;
        /// throws.
        /// </summary>
        internal static string GetNullSymbol(string symbol)
        {
            switch (symbol)
            {
                case "=": return " is null ";
                case "!=": return " is not null ";
                default:
                    throw new NotImplementedException("WhereExtensions.BuildWhere.GetNullSymbol()");
            }
        }

        /// <summary>
        /// Marker returned in place of a null member value.
        /// </summary>
        public enum Ignorable { Yes }

        private static string ProccessToStringMethodCall(MethodCallExpression exp)
        {
            // Only ToString called on a constant is supported, and its text is the result.
            ConstantExpression m = exp.Object as ConstantExpression;
            if (m != null)
                return m.Value.ToString();
            throw new NotImplementedException("WhereExtensions.GetValue.MethodCallExpression");
        }

        private static string ProccessDateMethodCall(MethodCallExpression exp)
        {
            // The call's object is taken as the date column; an object that is not a member makes
            // this cast throw.
            MemberExpression m = (MemberExpression)exp.Object;

            var val = GetValue(exp.Arguments[0]);
            string dateProp = m.Member.Name;
            // Example: w.Alta.AddHours(2) gives "DATEADD(hour, 2, Alta)".
            string retValue = string.Format("DATEADD({0}, {1}, {2})", GetDatePart(exp), val, dateProp);

            return retValue;
        }

        private static string GetDatePart(MethodCallExpression exp)
        {
            switch (exp.Method.Name)
            {
                case "AddDays":
                    return "day";
                case "AddHours":
                    return "hour";
                case "AddSeconds":
                    return "second";
                case "AddYears":
                    return "year";
                case "AddMinutes":
                    return "minute";
                default:
                    throw new NotImplementedException(exp.Method.Name);
            }
        }    }
}
