using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// Lets an authenticated request through to the next middleware and answers 401 otherwise.
    /// The provider comes from UseMiddleware&lt;AuthMiddleware&gt;(provider) or from DI (AddCustomAuthentication).
    /// </summary>
    public class AuthMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly IAuthProvider _authProvider;

        public AuthMiddleware(RequestDelegate next, IAuthProvider authProvider)
        {
            _next = next;
            _authProvider = authProvider;
        }

        public async Task InvokeAsync(HttpContext context)
        {
            if (await _authProvider.AuthenticateAsync(context))
            {
                await _next(context);
                return;
            }

            context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        }
    }
}
