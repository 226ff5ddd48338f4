using System.Net.Http.Headers;

namespace DalleRio.Application.Clients
{
    /// <summary>
    /// Adds headers that every request carries.
    /// </summary>
    public interface IDefaultHeaderProvider
    {
        void AddHeaders(HttpRequestHeaders headers);
    }
}
