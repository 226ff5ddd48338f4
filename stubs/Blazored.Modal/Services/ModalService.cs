// Stand-in for Blazored.Modal (not served by any registry here): keeps the open modals and notifies the host.
using Microsoft.AspNetCore.Components;

namespace Blazored.Modal.Services;

public class ModalService : IModalService
{
    private readonly object _lock = new();
    private readonly List<ModalReference> _modals = new();

    /// <summary>Raised whenever a modal is shown or closed; the BlazoredModal host listens to it.</summary>
    internal event Action ModalsChanged;

    internal IReadOnlyList<ModalReference> OpenModals
    {
        get { lock (_lock) return _modals.ToArray(); }
    }

    public IModalReference Show<TComponent>(string title, ModalOptions options) where TComponent : IComponent
        => Show<TComponent>(title, new ModalParameters(), options);

    public IModalReference Show<TComponent>(string title, ModalParameters parameters, ModalOptions options) where TComponent : IComponent
    {
        var reference = new ModalReference(this, title, typeof(TComponent), parameters, options);
        lock (_lock) _modals.Add(reference);
        ModalsChanged?.Invoke();
        return reference;
    }

    internal void Close(ModalReference reference, ModalResult result)
    {
        bool removed;
        lock (_lock) removed = _modals.Remove(reference);
        reference.Complete(result);
        if (removed) ModalsChanged?.Invoke();
    }
}
