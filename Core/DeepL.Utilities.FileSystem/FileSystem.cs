/*
 * Wraps System.IO file calls behind an interface so they can be replaced; only deletion catches
 * errors.
 */
namespace DeepL.Utilities.FileSystem;

public interface IFileSystem
{
    void CreateDirectory(string path);

    bool IsFileExists(string path);

    string ReadAllText(string path);

    void WriteAllText(string path, string contents);

    /// <summary>
    /// Returns false instead of throwing when the file could not be deleted.
    /// </summary>
    bool TryDeleteFile(string path);
}

public sealed class FileSystem : IFileSystem
{
    public void CreateDirectory(string path) => Directory.CreateDirectory(path);

    public bool IsFileExists(string path) => File.Exists(path);

    public string ReadAllText(string path) => File.ReadAllText(path);

    public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);

    public bool TryDeleteFile(string path)
    {
        try
        {
            // File.Delete does not throw for a missing file, so that case returns true; a missing
            // directory throws DirectoryNotFoundException, an IOException, and gives false.
            File.Delete(path);
            return true;
        }
        catch (Exception exception) when (exception is IOException or UnauthorizedAccessException)
        {
            return false;
        }
    }
}
