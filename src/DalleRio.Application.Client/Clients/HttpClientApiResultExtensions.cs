/*
 * Shortcuts that send a GET or a JSON POST and turn the response into an ApiResult. Paths resolve
 * against the client's BaseAddress, and transport exceptions are not caught.
 */
using System.Net.Http.Json;

namespace DalleRio.Application.Clients
{
    public static class HttpClientApiResultExtensions
    {
        public static async Task<ApiResult<T>> GetApiResultAsync<T>(this HttpClient httpClient, string path)
        {
            return await ApiResult<T>.FromResponseAsync(await httpClient.GetAsync(path));
        }

        public static async Task<ApiResult<T>> PostApiResultAsync<T>(this HttpClient httpClient, string path, object content)
        {
            return await ApiResult<T>.FromResponseAsync(await httpClient.PostAsJsonAsync(path, content));
        }
    }
}
