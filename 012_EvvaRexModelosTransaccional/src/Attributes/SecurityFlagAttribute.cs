namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System;

    using EvvaRex.Modelos.Shared.Security;

    /// <summary>
    /// A permission flag of a secured class; the permission is the flag's name under ModuleName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class SecurityFlagAttribute : Attribute
    {
        public SecurityFlagAttribute(string ModuleName, string OptionName, SecurityFlags Flag, bool ForAdmin = false)
        {
            this.ModuleName = ModuleName;
            this.OptionName = OptionName;
            this.Flag = Flag;
            this.ForAdmin = ForAdmin;
        }

        public string ModuleName { get; }

        public string OptionName { get; }

        public SecurityFlags Flag { get; }

        public bool ForAdmin { get; }
    }
}
