using Microsoft.AspNetCore.Http;
using System.Threading.Tasks;

namespace RaltaVik.Authorization
{
    /// <summary>
    /// Checks the credentials of one request for an authentication method.
    /// </summary>
    public interface IAuthProvider
    {
        /// <summary>
        /// Returns true when the request is authenticated (and may set context.User).
        /// </summary>
        Task<bool> AuthenticateAsync(HttpContext context);
    }
}
