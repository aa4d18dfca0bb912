/*
 * Keeps the installation source in memory. It is loaded once at construction from the file named
 * by the app paths, and updates are written back to that file.
 */
using DeepL.Utilities.DI;
using DeepL.Utilities.FileSystem;

namespace DeepL.Models.App;

internal class InstallationSourceManager: IInstallationSourceManager, IContainerInstance {

    private readonly IFileSystem fileSystem;
    private readonly string installationSourcefile;

    public string InstallationSource { get; private set; }

    public InstallationSourceManager(IFileSystem fileSystem, IAppSpecificPaths appSpecificPaths) {
        this.fileSystem = fileSystem;
        installationSourcefile = appSpecificPaths.InstallationSourceFile;

        InstallationSource = ReadInstallationSource();
    }

    public void WriteInstallationSource(string installationSource) {
        try {
            // The in-memory value is updated first, so it changes even when the later directory or
            // file write throws and the exception is swallowed.
            InstallationSource = installationSource;
            // GetDirectoryName returns null for a root path, in which case no directory is created
            // before the write.
            string? folder = Path.GetDirectoryName(installationSourcefile);
            if (folder is not null) {
                fileSystem.CreateDirectory(folder);
            }
            fileSystem.WriteAllText(installationSourcefile, installationSource);
        } catch (Exception) {
            // ignore
        }
    }

    private string ReadInstallationSource() {
        try {
            // A missing or unreadable file yields an empty string, and surrounding whitespace from
            // the file is trimmed.
            return fileSystem.IsFileExists(installationSourcefile) ? fileSystem.ReadAllText(installationSourcefile).Trim() : string.Empty;
        } catch (Exception) {
            return string.Empty;
        }
    }
}
