/*
 * Parameterless marker attribute, allowed only on methods, that stores no data.
 */
using System;

namespace EvvaRex.BussinessObjects.Security
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class PermissionRequiredAttribute : Attribute
    {
        public PermissionRequiredAttribute()
        {

        }
    }
}
