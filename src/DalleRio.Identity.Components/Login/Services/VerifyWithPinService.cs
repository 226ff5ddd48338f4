/*
 * Asks the user to confirm with their PIN by showing the dialog opened by
 * VerifyWithPinPromptBase.ShowDialogAsync, and reports true for any result that was not canceled.
 */
using System;
using System.Threading.Tasks;
using DalleRio.Application.Client.Services;
using MudBlazor;

namespace DalleRio.Identity.Components.Login.Services
{
    [Binding(typeof(IVerifyWithPinService))]
    public class VerifyWithPinService : IVerifyWithPinService
    {
        private readonly IDialogService _dialogService;
        public VerifyWithPinService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }
        
        public async Task<bool> VerifyAsync()
        {
            var result = await VerifyWithPinPromptBase.ShowDialogAsync(_dialogService);

            return !result.Canceled;
        }
    }
}
