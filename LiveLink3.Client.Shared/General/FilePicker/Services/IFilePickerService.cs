using LiveLink3.Client.Shared.General.FilePicker.Models;

namespace LiveLink3.Client.Shared.General.FilePicker.Services;

/// <summary>
/// The platform's file dialogs. Each gives null (or nothing) when the user cancels.
/// </summary>
public interface IFilePickerService
{
    Task<FilePickerResult?> PickFileAsync(IReadOnlyList<string>? allowedExtensions = null, string? title = null, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<FilePickerResult>> PickFilesAsync(IReadOnlyList<string>? allowedExtensions = null, CancellationToken cancellationToken = default);

    Task<FilePickerResult?> SaveFileAsync(string suggestedFileName, string content, CancellationToken cancellationToken = default);

    Task<FilePickerResult?> SaveFileAsync(string suggestedFileName, byte[] contentBytes, string? title = null, CancellationToken cancellationToken = default);

    /// <summary>Saves what the writer puts in the stream, without holding it all in memory.</summary>
    Task<FilePickerResult?> SaveFileAsync(string suggestedFileName, Func<Stream, CancellationToken, Task> contentWriter, CancellationToken cancellationToken = default);

    Task<string?> PickFolderAsync(string? initialDirectory = null, CancellationToken cancellationToken = default);

    Task<string?> PickFolderAsync(string? initialDirectory, string? title, CancellationToken cancellationToken = default);
}
