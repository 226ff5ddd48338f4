using System;
using System.Threading.Tasks;
using DalleRio.Application.Client.Services;
using MudBlazor;

namespace DalleRio.Identity.Components.Login.Services
{
    [Binding(typeof(IVerifyWithPinService))]
    public class VerifyWithPinService : IVerifyWithPinService
    {
        private readonly IDialogService _modalService;
        public VerifyWithPinService(IDialogService modalService)
        {
            _modalService = modalService;
        }
        
        /// <summary>
        /// Opens the PIN dialog and returns true unless the user cancelled it.
        /// </summary>
        public async Task<bool> VerifyAsync()
        {
            var dialog = await VerifyWithPinPromptBase.ShowDialogAsync(_modalService);

            return !dialog.Canceled;
        }
    }
}
