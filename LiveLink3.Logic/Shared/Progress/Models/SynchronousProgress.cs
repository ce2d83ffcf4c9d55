namespace LiveLink3.Shared.Progress.Models;

/// <summary>
/// Reports progress by calling the handler at once on the reporting thread, unlike
/// <see cref="Progress{T}"/>, which posts to the captured context.
/// </summary>
public sealed class SynchronousProgress<T>(Action<T> handler) : IProgress<T>
{
    public void Report(T value) => handler(value);
}
