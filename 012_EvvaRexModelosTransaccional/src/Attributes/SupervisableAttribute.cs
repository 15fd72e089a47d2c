/*
 * Attribute limited to methods, built from a parent object name and a method name.
 */
namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System;

    [AttributeUsage(AttributeTargets.Method)]
    public class SupervisableAttribute : Attribute
    {
        public SupervisableAttribute(string ObjParent, string MethodName)
        {
        }
    }
}
