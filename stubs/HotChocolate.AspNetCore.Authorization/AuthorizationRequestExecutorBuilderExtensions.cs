// Stand-in for HotChocolate.AspNetCore.Authorization, which is not served at HotChocolate 16:
// AddAuthorization() on the GraphQL builder, over the served HotChocolate.Authorization core, with a
// handler that checks [Authorize] fields against the request's user through ASP.NET Core authorization.
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using HotChocolate.Authorization;
using HotChocolate.Execution.Configuration;
using HotChocolate.Resolvers;
using Microsoft.AspNetCore.Http;

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AuthorizationRequestExecutorBuilderExtensions
    {
        public static IRequestExecutorBuilder AddAuthorization(this IRequestExecutorBuilder builder)
        {
            builder.Services.AddHttpContextAccessor();
            builder.Services.AddAuthorization();
            return builder.AddAuthorizationCore().AddAuthorizationHandler<AspNetCoreAuthorizationHandler>();
        }
    }

    /// <summary>Checks a directive against the HTTP request's user and the ASP.NET Core policies.</summary>
    public sealed class AspNetCoreAuthorizationHandler : HotChocolate.Authorization.IAuthorizationHandler
    {
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly Microsoft.AspNetCore.Authorization.IAuthorizationService _authorizationService;
        private readonly Microsoft.AspNetCore.Authorization.IAuthorizationPolicyProvider _policyProvider;

        public AspNetCoreAuthorizationHandler(IHttpContextAccessor httpContextAccessor,
            Microsoft.AspNetCore.Authorization.IAuthorizationService authorizationService,
            Microsoft.AspNetCore.Authorization.IAuthorizationPolicyProvider policyProvider)
        {
            _httpContextAccessor = httpContextAccessor;
            _authorizationService = authorizationService;
            _policyProvider = policyProvider;
        }

        public ValueTask<AuthorizeResult> AuthorizeAsync(IMiddlewareContext context, AuthorizeDirective directive,
            CancellationToken cancellationToken = default)
            => AuthorizeAsync(directive, context.Parent<object>());

        public async ValueTask<AuthorizeResult> AuthorizeAsync(AuthorizationContext context,
            IReadOnlyList<AuthorizeDirective> directives, CancellationToken cancellationToken = default)
        {
            foreach (var directive in directives)
            {
                var result = await AuthorizeAsync(directive, context.Document);
                if (result != AuthorizeResult.Allowed)
                    return result;
            }
            return AuthorizeResult.Allowed;
        }

        private async ValueTask<AuthorizeResult> AuthorizeAsync(AuthorizeDirective directive, object resource)
        {
            ClaimsPrincipal user = _httpContextAccessor.HttpContext?.User;
            if (user?.Identity?.IsAuthenticated != true)
                return AuthorizeResult.NotAuthenticated;

            if (directive.Roles is { Count: > 0 } roles && !roles.Any(user.IsInRole))
                return AuthorizeResult.NotAllowed;

            // HotChocolate's own handler allows a field with roles and no policy once a role
            // matches, but this stub still requires the default policy.
            var policy = string.IsNullOrEmpty(directive.Policy)
                ? await _policyProvider.GetDefaultPolicyAsync()
                : await _policyProvider.GetPolicyAsync(directive.Policy);
            if (policy == null)
                return string.IsNullOrEmpty(directive.Policy) ? AuthorizeResult.NoDefaultPolicy : AuthorizeResult.PolicyNotFound;

            var authorized = await _authorizationService.AuthorizeAsync(user, resource, policy.Requirements);
            return authorized.Succeeded ? AuthorizeResult.Allowed : AuthorizeResult.NotAllowed;
        }
    }
}
