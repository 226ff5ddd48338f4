using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Http;

namespace DalleRio.Application.Clients
{
    /// <summary>
    /// An API answer: Success with Content for a 2xx response, ValidationErrors for a rejected
    /// request (400 with validation problem details), neither for any other failure.
    /// </summary>
    public class ApiResult<T>
    {
        public bool Success { get; set; }
        public T Content { get; set; }
        public IDictionary<string, string[]> ValidationErrors { get; set; }

        public static async Task<ApiResult<T>> FromResponseAsync(HttpResponseMessage response)
        {
            if (response.IsSuccessStatusCode)
                return new ApiResult<T> { Success = true, Content = await response.Content.ReadFromJsonAsync<T>() };

            if (response.StatusCode == HttpStatusCode.BadRequest)
                return new ApiResult<T> { ValidationErrors = (await response.Content.ReadFromJsonAsync<HttpValidationProblemDetails>())?.Errors };

            return new ApiResult<T>();
        }
    }
}
