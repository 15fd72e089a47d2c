namespace EvvaRex.Modelos.Transaccional.Attributes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using EvvaRex.Modelos.Shared.Security;

    /// <summary>
    /// The security attributes of a class and the check of the user's permissions against them. A
    /// flag or method the class does not declare is not secured and is allowed.
    /// </summary>
    public class Security
    {
        public List<SecurityFlagAttribute> MySecurityFlags { get; set; }

        public List<SecurityOptionsAttribute> SecuredMethods { get; set; }

        /// <summary>
        /// Reads the attributes of t as EvvaRexBindable does: only a class marked IsSecured has any.
        /// </summary>
        public static Security Of(Type t)
        {
            var secured = t.IsDefined(typeof(IsSecuredAttribute), true);
            return new Security
            {
                MySecurityFlags = secured ? t.GetCustomAttributes<SecurityFlagAttribute>(true).ToList() : new List<SecurityFlagAttribute>(),
                SecuredMethods = secured ? t.GetMethods().Select(m => m.GetCustomAttribute<SecurityOptionsAttribute>()).Where(a => a != null).ToList() : new List<SecurityOptionsAttribute>()
            };
        }

        public bool IsAllowed(SecurityFlags securityFlag)
        {
            var flag = MySecurityFlags?.FirstOrDefault(x => x.Flag == securityFlag);
            return flag == null || Credentials.IsAllowed(flag.ModuleName, securityFlag.ToString());
        }

        public bool IsAllowed(string methodName)
        {
            var option = SecuredMethods?.FirstOrDefault(x => x.OptionKey == methodName);
            return option == null || Credentials.IsAllowed(option.ModuleName, option.OptionKey);
        }
    }
}
