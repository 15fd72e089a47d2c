/*
 * Enumerations for where joining, sort order, lock mode and filter kinds; Inicio aliases and, and
 * Eq aliases Equal.
 */
namespace EvvaRex.Tools.Dapper
{
    public enum Where { and, or, Inicio = and, False = 2 }
    public enum OrderBy { ASC, DESC }
    public enum LockMode { DbMode, NoLock, Lock }
    public enum FilterType { Equal, Diferent, GreatherThan, LessThan, LessOrEqual, GreatherOrEqual, Eq = Equal, AndAlso = 6, Text = 7 }
}
