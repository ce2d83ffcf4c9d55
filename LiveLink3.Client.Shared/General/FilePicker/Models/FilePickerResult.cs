namespace LiveLink3.Client.Shared.General.FilePicker.Models;

/// <summary>
/// A file the user picked or saved.
/// </summary>
public sealed record FilePickerResult(string FileName, string FullPath);
