// Stand-in for Blazored.Modal (not served by any registry here): per-modal display options.
namespace Blazored.Modal;

public class ModalOptions
{
    public bool? HideHeader { get; set; }
    public bool? DisableBackgroundCancel { get; set; }
    public bool? HideCloseButton { get; set; }
}
