/*
 * Enumeration with two members, Transaccional and Archivos, naming a target.
 */
namespace EvvaRex.Tools.Dapper
{
    public enum Target { Transaccional, Archivos }
}
