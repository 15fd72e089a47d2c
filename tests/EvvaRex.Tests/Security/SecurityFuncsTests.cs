/*
 * Tests that SecurityFuncs.GetTokenByProccess returns a SecurityToken for a method that carries
 * both PermissionRequired and AutorizationRequired.
 */
using System.Reflection;
using EvvaRex.BussinessObjects.Security;
using EvvaRex.Modelos.Shared.Security;
using Xunit;

namespace EvvaRex.Tests.Security
{
    public class SecurityFuncsTests
    {
        [PermissionRequired]
        [AutorizationRequired]
        private static void MarkedProcess() { }

        [Fact]
        public void A_marked_process_gets_a_security_token()
        {
            // The method is private and static, so both binding flags are needed or GetMethod
            // returns null.
            var method = typeof(SecurityFuncsTests).GetMethod(nameof(MarkedProcess), BindingFlags.NonPublic | BindingFlags.Static);
            Assert.IsType<SecurityToken>(SecurityFuncs.GetTokenByProccess(method));
        }
    }
}
