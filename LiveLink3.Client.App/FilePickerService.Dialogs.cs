/*
 * Native Windows dialogs behind FilePickerService: the common open and save dialogs from comdlg32,
 * and the shell folder browser from shell32. Each is owned by the window handle its context
 * carries. Text buffers are pinned with fixed and passed as raw pointers inside OPENFILENAMEW and
 * BROWSEINFOW, so the pins must cover the whole modal call. BuildPickOptions, by contrast, shapes
 * extensions for MAUI's own picker.
 */
using System.Runtime.InteropServices;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;

// The Win32 file and folder dialogs, modal to the app window. Each gives the chosen path, or null
// when the user cancels.
public sealed partial class FilePickerService
{
    /// <summary>
    /// 32768 characters covers the longest extended-length Windows path. The same size is given to
    /// the file dialogs as MaxFile and to SHGetPathFromIDListEx.
    /// </summary>
    private const int PathBufferLength = 32768;
    private const int OfnNoChangeDir = 0x00000008;
    private const int OfnPathMustExist = 0x00000800;
    private const int OfnFileMustExist = 0x00001000;
    private const int OfnOverwritePrompt = 0x00000002;
    private const int OfnExplorer = 0x00080000;

    // MAUI's picker filters by extension, each with its leading dot.
    private static PickOptions? BuildPickOptions(IReadOnlyList<string>? allowedExtensions) =>
        allowedExtensions is null || allowedExtensions.Count == 0
            ? null
            : new PickOptions
            {
                FileTypes = new FilePickerFileType(new Dictionary<DevicePlatform, IEnumerable<string>>
                {
                    [DevicePlatform.WinUI] = allowedExtensions.Select(e => e.StartsWith('.') ? e : "." + e).ToList(),
                }),
            };

    private sealed partial class PickFileContext
    {
        public string? PickFile()
        {
            // One filter entry, "*.a;*.b", both as its label and as its patterns.
            string? filter = null;
            if (FileTypes is { Count: > 0 })
            {
                // Extensions work with or without a dot: "png" and ".png" both become "*.png", and
                // a list gives, for example, "*.png;*.jpg".
                var patterns = string.Join(';', FileTypes.Select(e => "*" + (e.StartsWith('.') ? e : "." + e)));
                // The filter is pairs of NUL-terminated strings, ended by one more NUL. The pinned
                // string's own terminator supplies that final NUL.
                filter = patterns + "\0" + patterns + "\0";
            }

            // A null filter leaves the dialog without a file-type filter.
            return ShowFileDialog(WindowHandle, Title, filter, null, null, save: false);
        }
    }

    private sealed partial class SaveBytesContext
    {
        /// <summary>
        /// The suggested name seeds the file box, and its extension without the dot becomes the
        /// default that is added when the user types a name without one. For example, report.csv
        /// gives csv.
        /// </summary>
        public string? PickSavePath() =>
            ShowFileDialog(WindowHandle, Title, null, SuggestedFileName, Path.GetExtension(SuggestedFileName)?.TrimStart('.'), save: true);
    }

    private sealed partial class PickFolderContext
    {
        private const uint BifReturnOnlyFsDirs = 0x0001;
        private const uint BifNewDialogStyle = 0x0040;
        private const uint BffmInitialized = 1;
        /// <summary>
        /// WM_USER plus 103, the message that selects a folder in the browse dialog.
        /// </summary>
        private const uint BffmSetSelectionW = 0x0400 + 103;

        public unsafe string? PickFolder()
        {
            // Pins both strings for the dialog's lifetime. A null DefaultFolder pins to a null
            // pointer, which the callback then skips.
            fixed (char* title = Title, defaultFolder = DefaultFolder)
            {
                // The callback is a static UnmanagedCallersOnly function, so its address can be
                // passed as a plain function pointer. CallbackData comes back to it as its last
                // argument.
                var browse = new BrowseInfo
                {
                    Owner = WindowHandle,
                    Title = (nint)title,
                    Flags = BifReturnOnlyFsDirs | BifNewDialogStyle,
                    Callback = (nint)(delegate* unmanaged<nint, uint, nint, nint, int>)&SelectDefaultFolder,
                    CallbackData = (nint)defaultFolder,
                };

                var folder = SHBrowseForFolderW(ref browse);
                // Zero means no folder was chosen.
                if (folder == 0)
                {
                    return null;
                }

                try
                {
                    var path = new char[PathBufferLength];
                    fixed (char* buffer = path)
                    {
                        // The buffer starts zeroed, so new string(buffer) stops at the NUL after
                        // the path.
                        return SHGetPathFromIDListEx(folder, buffer, PathBufferLength, 0) ? new string(buffer) : null;
                    }
                }
                finally
                {
                    // The caller owns the item list returned by SHBrowseForFolderW, which is freed
                    // with the COM task allocator whether or not the path was read.
                    Marshal.FreeCoTaskMem(folder);
                }
            }
        }

        // Opens the dialog on DefaultFolder once it exists.
        [UnmanagedCallersOnly]
        private static int SelectDefaultFolder(nint dialog, uint message, nint parameter, nint folder)
        {
            // Only the initialization message matters. The last argument is DefaultFolder's
            // pointer, and a wParam of 1 marks lParam as a path string rather than an item list.
            if (message == BffmInitialized && folder != 0)
            {
                SendMessageW(dialog, BffmSetSelectionW, 1, folder);
            }

            return 0;
        }

        /// <summary>
        /// Field order and types follow the native BROWSEINFOW layout, which sequential layout
        /// preserves.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct BrowseInfo
        {
            public nint Owner;
            public nint Root;
            public nint DisplayName;
            public nint Title;
            public uint Flags;
            public nint Callback;
            public nint CallbackData;
            public int Image;
        }

        [LibraryImport("shell32.dll")]
        private static partial nint SHBrowseForFolderW(ref BrowseInfo browseInfo);

        [LibraryImport("shell32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static unsafe partial bool SHGetPathFromIDListEx(nint idList, char* path, int pathLength, int options);

        [LibraryImport("user32.dll")]
        private static partial nint SendMessageW(nint window, uint message, nint wParam, nint lParam);
    }

    private static unsafe string? ShowFileDialog(
        nint owner, string? title, string? filter, string? fileName, string? defaultExtension, bool save)
    {
        var path = new char[PathBufferLength];
        if (fileName is not null)
        {
            // A suggested name longer than the buffer is cut to leave room for a terminator; the
            // rest of the array stays zero, so the name ends in NUL.
            fileName.AsSpan(0, Math.Min(fileName.Length, PathBufferLength - 1)).CopyTo(path);
        }

        fixed (char* file = path, titleText = title, filterText = filter, extension = defaultExtension)
        {
            // Save dialogs confirm overwrites and open dialogs require the file to exist.
            // NoChangeDir keeps the process's current directory from following the dialog.
            var dialog = new OpenFileName
            {
                StructSize = sizeof(OpenFileName),
                Owner = owner,
                Filter = (nint)filterText,
                File = (nint)file,
                MaxFile = PathBufferLength,
                Title = (nint)titleText,
                DefaultExtension = (nint)extension,
                Flags = OfnExplorer | OfnNoChangeDir | OfnPathMustExist | (save ? OfnOverwritePrompt : OfnFileMustExist),
            };

            var chosen = save ? GetSaveFileNameW(ref dialog) : GetOpenFileNameW(ref dialog);
            // On success, the dialog has written the full chosen path into the pinned buffer.
            return chosen ? new string(file) : null;
        }
    }

    /// <summary>
    /// Mirrors OPENFILENAMEW field for field. StructSize is taken from sizeof this struct, so
    /// adding, removing or reordering fields changes what the dialog receives.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct OpenFileName
    {
        public int StructSize;
        public nint Owner;
        public nint Instance;
        public nint Filter;
        public nint CustomFilter;
        public int MaxCustomFilter;
        public int FilterIndex;
        public nint File;
        public int MaxFile;
        public nint FileTitle;
        public int MaxFileTitle;
        public nint InitialDirectory;
        public nint Title;
        public int Flags;
        public short FileOffset;
        public short FileExtension;
        public nint DefaultExtension;
        public nint CustomData;
        public nint Hook;
        public nint TemplateName;
        public nint Reserved;
        public int ReservedFlags;
        public int FlagsEx;
    }

    [LibraryImport("comdlg32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool GetOpenFileNameW(ref OpenFileName dialog);

    [LibraryImport("comdlg32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static partial bool GetSaveFileNameW(ref OpenFileName dialog);
}
