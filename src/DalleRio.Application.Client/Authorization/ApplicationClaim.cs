/*
 * One claim as the API sends it: a type and a value.
 */
namespace DalleRio.Application.Authorization.Claims
{
    public class ApplicationClaim
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
