/*
 * Loads a per-user instance GUID from the registry at construction, generating and storing a new
 * one when none can be parsed. Reset later deletes it and records an uninstall marker.
 */
using DeepL.Models.App;
using DeepL.Utilities.DI;
using DeepL.Utilities.Logging;
using DeepL.Utilities.Registry;
using System.Globalization;

namespace DeepL.Models.InstanceId;

public sealed class InstanceIdRepository : IInstanceIdRepository, IContainerInstance {

    private readonly IRegistryKeyInfo settingsPathKeyInfo;
    private readonly ILogger logger;
    /// <summary>
    /// Resolved only when Reset writes the uninstall marker, not during construction.
    /// </summary>
    private readonly Lazy<IAppInfo> appInfo;

    public bool CreatedOnThisRun { get; }

    public Guid Id { get; }

    public InstanceIdRepository(IRegistryManager registryManager, ILogger logger, Lazy<IAppInfo> appInfo) {
        this.logger = logger;
        this.appInfo = appInfo;
        // Id remains Guid.Empty if registry access throws. UnauthorizedAccessException is logged
        // as a warning and any other exception as an error.
        Id = Guid.Empty;
        settingsPathKeyInfo = registryManager.Get(RegistryNames.RegistryBaseKey, RegistrySpace.CurrentUser);
        try {
            string? storedInstanceId = GetValue() as string;
            // A missing value and a value that is not a parseable GUID string both lead to a fresh
            // id.
            if (storedInstanceId is not null &&
                Guid.TryParse(storedInstanceId, out var storedGuid)) {
                Id = storedGuid;
            } else {
                Guid newId = Guid.NewGuid();
                Store(newId);
                // Reached only after Store succeeds. If Store throws, CreatedOnThisRun stays false
                // and Id stays empty.
                CreatedOnThisRun = true;
                Id = newId;
            }
        } catch (UnauthorizedAccessException ex) {
            logger.Warning("Could not get or set instanceId: {Exception}", ex);
        } catch (Exception ex) {
            logger.Error("Could not get or set instanceId: {Exception}", ex);
        }
    }

    private object? GetValue() {
        IRegistryKey? key = settingsPathKeyInfo.OpenKey(false);
        return key?.GetValue(RegistryNames.RegistryIdValueName);
    }

    private void Store(Guid id) {
        settingsPathKeyInfo.CreateOrOpenKey().SetValue(RegistryNames.RegistryIdValueName, id);
    }

    public void Reset() {
        try {
            // An ArgumentException from DeleteValue is taken to mean the value was already absent.
            settingsPathKeyInfo.CreateOrOpenKey().DeleteValue(RegistryNames.RegistryIdValueName);
        } catch (ArgumentException) {
            // Instance ID was already removed, there is nothing to delete
        } catch (Exception ex) {
            logger.Error("Could not delete registry key: {ex}", ex);
        }
        try {
            // Runs even if the deletion failed. The marker is the current local time in invariant
            // culture and the app version, joined by a semicolon.
            settingsPathKeyInfo.CreateOrOpenKey()
                .SetValue(RegistryNames.RegistryUninstalledValueName,
                    $"{DateTime.Now.ToString(CultureInfo.InvariantCulture)};{appInfo.Value.Version}");
        } catch (Exception ex) {
            logger.Error("Could not set uninstallation registry key: {Exception}", ex);
        }
    }
}
