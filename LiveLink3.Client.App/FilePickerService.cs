/*
 * Offers Windows file open, multi-file open, save and folder selection behind IFilePickerService.
 * Titled requests, folder picks and byte saves with a title find the app's first MAUI window, take
 * its native handle and run a small context object's picker call on the main thread. Untitled
 * opens go through MAUI's FilePicker, and the other saves go through a WinRT FileSavePicker tied
 * to the same window. Each save overload first gets a target and then writes text, bytes or
 * caller-streamed content to it. A null result means no target was obtained.
 */
using Microsoft.Extensions.Logging;
using LiveLink3.Client.Shared.General.FilePicker.Models;
using LiveLink3.Client.Shared.General.FilePicker.Services;
using Windows.Storage;
using WinRT.Interop;
using FileSavePicker = Windows.Storage.Pickers.FileSavePicker;
using PickerLocationId = Windows.Storage.Pickers.PickerLocationId;

public sealed partial class FilePickerService : IFilePickerService
{
    /// <summary>
    /// Used only when handing streamed saves to StreamedFileWriter for its logging.
    /// </summary>
    private readonly ILogger<FilePickerService> _logger;

    public FilePickerService(ILogger<FilePickerService> logger)
    {
        _logger = logger;
    }

    public async Task<FilePickerResult?> PickFileAsync(
        IReadOnlyList<string>? allowedExtensions = null,
        string? title = null,
        CancellationToken cancellationToken = default)
    {
        // The context carries the title, extensions and, once found, the window handle into the
        // picker call that runs on the main thread.
        var context = new PickFileContext { Title = title, FileTypes = allowedExtensions };

        // Prefer a dialog parented to the app window when a title is requested.
        if (context.Title is not null
            && Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Handler?.PlatformView
                is Microsoft.Maui.MauiWinUIWindow mauiWindow)
        {
            // The handle lets the dialog be owned by the app window instead of floating free.
            context.WindowHandle = WindowNative.GetWindowHandle(mauiWindow);

            // The dialog must run on the UI thread; the lambda yields a full path, or null when
            // nothing was picked.
            var filePath = await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(
                () => context.PickFile());

            // The display name is cut from the path, e.g. "C:\Docs\a.txt" gives "a.txt".
            return filePath is null ? null : new FilePickerResult(System.IO.Path.GetFileName(filePath), filePath);
        }

        // Fall back to MAUI essentials.
        var options = BuildPickOptions(context.FileTypes);
        var file = await Microsoft.Maui.Storage.FilePicker.Default.PickAsync(options);
        if (file is null)
            return null;

        return new FilePickerResult(file.FileName, file.FullPath);
    }

    public async Task<IReadOnlyList<FilePickerResult>> PickFilesAsync(
        IReadOnlyList<string>? allowedExtensions = null,
        CancellationToken cancellationToken = default)
    {
        var options = BuildPickOptions(allowedExtensions);
        var files = await Microsoft.Maui.Storage.FilePicker.Default.PickMultipleAsync(options);
        // An empty selection gives an empty array rather than null, so callers can always
        // enumerate the result.
        if (files is null || !files.Any())
            return Array.Empty<FilePickerResult>();

        var results = new List<FilePickerResult>();
        foreach (var file in files)
        {
            // Null entries are skipped, so the list can be shorter than the selection.
            if (file is not null)
                results.Add(new FilePickerResult(file.FileName, file.FullPath));
        }

        return results;
    }

    public async Task<FilePickerResult?> SaveFileAsync(
        string suggestedFileName,
        string content,
        CancellationToken cancellationToken = default)
    {
        var file = await PickSaveFileAsync(suggestedFileName);
        if (file is null)
            return null;

        // The string replaces whatever the chosen file already held.
        await FileIO.WriteTextAsync(file, content);

        return new FilePickerResult(file.Name, file.Path);
    }

    public async Task<FilePickerResult?> SaveFileAsync(
        string suggestedFileName,
        byte[] contentBytes,
        string? title = null,
        CancellationToken cancellationToken = default)
    {
        // Same title-gated choice as PickFileAsync: a title sends the save through the context's
        // dialog, otherwise the WinRT save picker is used.
        var context = new SaveBytesContext { Title = title, SuggestedFileName = suggestedFileName };

        if (context.Title is not null
            && Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Handler?.PlatformView
                is Microsoft.Maui.MauiWinUIWindow mauiWindow)
        {
            context.WindowHandle = WindowNative.GetWindowHandle(mauiWindow);

            var targetPath = await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(
                () => context.PickSavePath());
            if (targetPath is null)
                return null;

            // Written through System.IO at the returned path, overwriting any existing file and
            // honouring the token.
            await File.WriteAllBytesAsync(targetPath, contentBytes, cancellationToken);
            return new FilePickerResult(System.IO.Path.GetFileName(targetPath), targetPath);
        }

        // Without a title or window this shares the plain save picker with the other overloads.
        var file = await PickSaveFileAsync(context.SuggestedFileName);
        if (file is null)
            return null;

        await FileIO.WriteBytesAsync(file, contentBytes);

        return new FilePickerResult(file.Name, file.Path);
    }

    public async Task<FilePickerResult?> SaveFileAsync(
        string suggestedFileName,
        Func<Stream, CancellationToken, Task> contentWriter,
        CancellationToken cancellationToken = default)
    {
        // Checked before any dialog opens, so a missing writer fails without prompting the user.
        ArgumentNullException.ThrowIfNull(contentWriter);

        var file = await PickSaveFileAsync(suggestedFileName);
        if (file is null)
            return null;

        // The writer receives the chosen path and the token; only the path of the StorageFile is
        // used from here on.
        await StreamedFileWriter.WriteAsync(file.Path, contentWriter, _logger, cancellationToken);
        return new FilePickerResult(file.Name, file.Path);
    }

    /// <summary>
    /// The title-less overload passes a null title to the shared core.
    /// </summary>
    public Task<string?> PickFolderAsync(
        string? initialDirectory = null,
        CancellationToken cancellationToken = default) =>
        PickFolderAsyncCore(initialDirectory, title: null);

    public Task<string?> PickFolderAsync(
        string? initialDirectory,
        string? title,
        CancellationToken cancellationToken = default) =>
        PickFolderAsyncCore(initialDirectory, title);

    private static async Task<string?> PickFolderAsyncCore(
        string? initialDirectory,
        string? title)
    {
        var context = new PickFolderContext { Title = title, DefaultFolder = initialDirectory };

        // Resolve the MAUI window handle; without a window there is nothing to parent the dialog to.
        if (Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Handler?.PlatformView
            is not Microsoft.Maui.MauiWinUIWindow mauiWindow)
        {
            // With no WinUI window the caller gets null, the same result as a cancelled dialog.
            return null;
        }

        context.WindowHandle = WindowNative.GetWindowHandle(mauiWindow);

        return await Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(
            () => context.PickFolder());
    }

    private static async Task<StorageFile?> PickSaveFileAsync(
        string suggestedFileName)
    {
        // The suggested name is split, e.g. "report.csv" gives base name "report" and type choice
        // "CSV" for ".csv"; "notes" gives choice "All" for "*".
        var extension = System.IO.Path.GetExtension(suggestedFileName);
        var picker = new FileSavePicker
        {
            SuggestedFileName = System.IO.Path.GetFileNameWithoutExtension(suggestedFileName),
            SuggestedStartLocation = PickerLocationId.DocumentsLibrary
        };

        picker.FileTypeChoices.Add(
            string.IsNullOrEmpty(extension) ? "All" : extension.TrimStart('.').ToUpperInvariant(),
            new List<string> { string.IsNullOrEmpty(extension) ? "*" : extension });

        // The window is looked up after the picker is built; with no WinUI window no dialog is
        // shown and null is returned.
        if (Microsoft.Maui.Controls.Application.Current?.Windows.FirstOrDefault()?.Handler?.PlatformView
            is not Microsoft.Maui.MauiWinUIWindow mauiWindow)
        {
            return null;
        }

        // A WinRT picker in a desktop app needs an owner window handle before it can be shown.
        InitializeWithWindow.Initialize(picker, WindowNative.GetWindowHandle(mauiWindow));

        return await picker.PickSaveFileAsync();
    }

    private sealed partial class PickFileContext
    {
        public string? Title;
        public IReadOnlyList<string>? FileTypes;
        /// <summary>
        /// Zero until a MAUI window is found and its handle stored.
        /// </summary>
        public nint WindowHandle;
    }

    private sealed partial class PickFolderContext
    {
        public nint WindowHandle;
        public string? Title;
        /// <summary>
        /// Filled from the caller's initialDirectory.
        /// </summary>
        public string? DefaultFolder;
    }

    private sealed partial class SaveBytesContext
    {
        public string? Title;
        public string? SuggestedFileName;
        /// <summary>
        /// Set only on the titled path, where a window was found.
        /// </summary>
        public nint WindowHandle;
    }
}
