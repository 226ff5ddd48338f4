/*
 * Singleton holder for one callback that UnauthorizedRequestHandler awaits on an invalid reference
 * token; it stays null until assigned.
 */
using DalleRio.Application;
using System;
using System.Security.Claims;
using System.Threading.Tasks;

namespace DalleRio.Identity.Components.Login.Services
{
    [Binding(typeof(IIdentityModalBridge),Lifetime = Microsoft.Extensions.DependencyInjection.ServiceLifetime.Singleton)]
    public class IdentityModalBridge : IIdentityModalBridge
    {
        public Func<Task>? HandleInvalidReferenceToken { get; set; }
    }
}
