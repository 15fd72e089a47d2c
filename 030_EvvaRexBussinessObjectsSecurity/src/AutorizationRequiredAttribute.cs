/*
 * Marks methods only; when it is applied, the compiler supplies the source file path and member
 * name of the marked method, which the constructor joins with a dot.
 */
using System;
using System.Runtime.CompilerServices;

namespace EvvaRex.BussinessObjects.Security
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class AutorizationRequiredAttribute : Attribute
    {
        public AutorizationRequiredAttribute([CallerFilePath] string funcParent = null, [CallerMemberName] string funcName = null)
        {
            var identByAtt = $"{funcParent}.{funcName}"; 
        }
    }
}
