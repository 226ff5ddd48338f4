// Stand-in for Blazored.Modal (not served by any registry here): internal state of one open modal.
namespace Blazored.Modal.Services;

internal sealed class ModalReference : IModalReference
{
    private readonly TaskCompletionSource<ModalResult> _completion =
        new(TaskCreationOptions.RunContinuationsAsynchronously);

    public ModalReference(ModalService service, string title, Type componentType, ModalParameters parameters, ModalOptions options)
    {
        Service = service;
        Title = title;
        ComponentType = componentType;
        Parameters = parameters ?? new ModalParameters();
        Options = options ?? new ModalOptions();
    }

    public Guid Id { get; } = Guid.NewGuid();
    public ModalService Service { get; }
    public string Title { get; }
    public Type ComponentType { get; }
    public ModalParameters Parameters { get; }
    public ModalOptions Options { get; }

    public Task<ModalResult> Result => _completion.Task;

    internal bool Complete(ModalResult result) => _completion.TrySetResult(result ?? ModalResult.Cancel());
}
