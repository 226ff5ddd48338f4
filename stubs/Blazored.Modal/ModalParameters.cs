// Stand-in for Blazored.Modal (not served by any registry here): parameters passed to the shown component.
namespace Blazored.Modal;

public class ModalParameters
{
    internal Dictionary<string, object> Parameters { get; } = new();

    public void Add(string parameterName, object value) => Parameters[parameterName] = value;
}
