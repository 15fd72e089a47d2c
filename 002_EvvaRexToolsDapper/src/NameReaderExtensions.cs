/*
 * Turns lambdas over a type into member-name strings, used for field lists and SQL column lists.
 * Single-member bodies go to ExpressionsFuncs.GetMemberName, while anonymous-object bodies are
 * taken apart here, giving one name per argument.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Reflection;

namespace EvvaRex.Tools.Dapper
{
    public static class NameReaderExtensions
    {
        /// <summary>
        /// The instance argument only lets the compiler infer T; its value is not read.
        /// </summary>
        public static string GetMemberName<T>(
            this T instance,
            Expression<Func<T, Object>> expression)
        {
            return ExpressionsFuncs.GetMemberName(expression.Body);
        }

        public static List<string> Fields<T>(
         this T instance,
         params Expression<Func<T, Object>>[] expressions)
        {
            return GetMemberNames<T>(instance, expressions);
        }

        public static List<string> GetMemberNames<T>(
            this T instance,
            params Expression<Func<T, Object>>[] expressions)
        {
            return ListarMiembros(expressions);
        }

        /// <summary>
        /// With a body like new { x.A, x.B } this yields A and B. Each argument must be a plain
        /// member access, because the loop casts it to MemberExpression and throws
        /// InvalidCastException otherwise. Names from several expressions are appended in order,
        /// and duplicates are kept.
        /// </summary>
        public static List<string> ListarMiembros<T>(
            Expression<Func<T, Object>>[] expressions)
        {
            List<string> lista = new List<string>();
            foreach (var expression in expressions)
            {
                NewExpression nex = expression.Body as NewExpression;
                if (nex != null)
                    foreach (MemberExpression answer in nex.Arguments)
                        lista.Add(answer.Member.Name);
                else
                    lista.Add(ExpressionsFuncs.GetMemberName(expression.Body));
            }
            return lista;
        }

        /// <summary>
        /// Like ListarMiembros, but keeps renames as SQL aliases: new { Id = x.IntIdArchivo,
        /// x.StrNombre } gives "IntIdArchivo as Id" and "StrNombre".
        /// </summary>
        public static List<string> ListarMiembrosForSql<T>(
            Expression<Func<T, Object>>[] expressions)
        {
            List<string> lista = new List<string>();
            foreach (var expression in expressions)
            {
                NewExpression nex = expression.Body as NewExpression;
                if (nex != null)
                {
                    // Obtener expresiones y miembros del argumneto
                    ReadOnlyCollection<Expression> arguments = nex.Arguments;
                    ReadOnlyCollection<MemberInfo> members = nex.Members;

                    // Agregar a la lista los miembros con contrucción del alias (si se tienen que renombrar) 
                    for (int i = 0; i < arguments.Count; i++)
                    {
                        // Arguments and Members line up by index: the argument gives the source
                        // member and the member gives the anonymous property name.
                        var exp = (MemberExpression)arguments[i];
                        var member = members[i];

                        lista.Add(exp.Member.Name == member.Name ? member.Name :
                            $"{exp.Member.Name} as {member.Name}");
                    }
                }
                else
                {
                    // Object-initializer bodies such as new Dto { A = x.A } are rejected with
                    // NotImplementedException instead of being passed on.
                    var mInit = expression.Body as MemberInitExpression;
                    if (mInit != null)
                    {
                        throw new NotImplementedException("NameReaderExtensions.ListarMiembrosForSql(MemberInitExpression)");
                    }

                    lista.Add(ExpressionsFuncs.GetMemberName(expression.Body));
                }
            }
            return lista;
        }

        public static string GetMemberName<T>(
    this T instance,
    Expression<Action<T>> expression)
        {
            return ExpressionsFuncs.GetMemberName(expression.Body);
        }
    }
}
