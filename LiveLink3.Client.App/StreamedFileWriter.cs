using Microsoft.Extensions.Logging;

// Writes a file through the caller's writer, so large content never has to sit whole in memory.
internal static class StreamedFileWriter
{
    public static async Task WriteAsync(
        string path,
        Func<Stream, CancellationToken, Task> contentWriter,
        ILogger logger,
        CancellationToken cancellationToken)
    {
        try
        {
            await using var stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.None, 81920, useAsync: true);
            await contentWriter(stream, cancellationToken);
            await stream.FlushAsync(cancellationToken);
        }
        catch (Exception exception)
        {
            logger.LogError(exception, "Writing {Path} failed", path);
            throw;
        }
    }
}
