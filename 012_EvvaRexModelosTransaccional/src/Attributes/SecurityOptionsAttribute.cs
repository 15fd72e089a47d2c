namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System;

    /// <summary>
    /// A secured method; the permission is OptionKey under ModuleName, and IsAllowed is asked with
    /// OptionKey (the method's name).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class SecurityOptionsAttribute : Attribute
    {
        public SecurityOptionsAttribute(string ModuleName, string OptionName, string OptionKey, bool ForAdmin = false)
        {
            this.ModuleName = ModuleName;
            this.OptionName = OptionName;
            this.OptionKey = OptionKey;
            this.ForAdmin = ForAdmin;
        }

        public string ModuleName { get; }

        public string OptionName { get; }

        public string OptionKey { get; }

        public bool ForAdmin { get; }
    }
}
