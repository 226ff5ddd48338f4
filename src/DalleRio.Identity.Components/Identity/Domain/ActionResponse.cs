/*
 * Carries the success flag that login and action responses share.
 */
namespace DalleRio.Identity.Domain.Models.Authorization
{
    public class ActionResponse
    {
        public bool Success { get; set; }
    }
}
