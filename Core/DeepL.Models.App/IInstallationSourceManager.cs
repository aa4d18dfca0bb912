/*
 * Exposes the recorded installation source and a way to persist a new one.
 */
namespace DeepL.Models.App;

public interface IInstallationSourceManager {

    public string InstallationSource { get; }

    public void WriteInstallationSource(string installationSource);
}
