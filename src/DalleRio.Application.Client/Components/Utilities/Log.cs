using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

namespace DalleRio.Application.Client.Components.Utilities
{
    /// <summary>
    /// Renders nothing; writes Message to the log.
    /// </summary>
    public class Log : ComponentBase
    {
        [Inject] private ILogger<Log> Logger { get; set; }

        [Parameter] public string Message { get; set; }

        protected override void OnParametersSet() => Logger.LogInformation("{Message}", Message);
    }
}
