// Stand-in for Blazored.Modal (not served by any registry here): a handle on one shown modal.
namespace Blazored.Modal.Services;

public interface IModalReference
{
    Task<ModalResult> Result { get; }
}
