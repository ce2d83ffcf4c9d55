namespace LiveLink3.Logic.FileStorage;

/// <summary>
/// Small named text files kept under the app's storage folder, in sub-folders given by their path parts.
/// </summary>
public sealed class FileStorageService(string rootPath)
{
    /// <summary>The file's text, or null when there is no such file.</summary>
    public async Task<string?> ReadAsync(string name, IEnumerable<string> folderPath, CancellationToken cancellationToken = default)
    {
        var path = PathOf(name, folderPath);
        return File.Exists(path) ? await File.ReadAllTextAsync(path, cancellationToken) : null;
    }

    public async Task WriteAsync(string name, string content, IEnumerable<string> folderPath, CancellationToken cancellationToken = default)
    {
        var path = PathOf(name, folderPath);
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        await File.WriteAllTextAsync(path, content, cancellationToken);
    }

    private string PathOf(string name, IEnumerable<string> folderPath) => Path.Combine([rootPath, .. folderPath, name]);
}
