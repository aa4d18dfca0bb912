/*
 * Implements the registry abstraction over Microsoft.Win32; every key lives under
 * HKEY_CURRENT_USER, and opened keys are wrapped so callers only see IRegistryKey.
 */
using System.Runtime.Versioning;
using Microsoft.Win32;

namespace DeepL.Utilities.Registry;

/// <summary>
/// The Windows registry, used where the operating system has one.
/// </summary>
[SupportedOSPlatform("windows")]
public sealed class WindowsRegistryManager : IRegistryManager
{
    /// <summary>
    /// The space argument is ignored, which works while CurrentUser is its only member.
    /// </summary>
    public IRegistryKeyInfo Get(string keyName, RegistrySpace space) => new KeyInfo(keyName);

    private sealed class KeyInfo(string keyName) : IRegistryKeyInfo
    {
        public IRegistryKey? OpenKey(bool writable) =>
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, writable) is { } key ? new Key(key) : null;

        /// <summary>
        /// CreateSubKey opens the key for writing, creating it and any missing parent keys.
        /// </summary>
        public IRegistryKey CreateOrOpenKey() => new Key(Microsoft.Win32.Registry.CurrentUser.CreateSubKey(keyName, true));
    }

    private sealed class Key(RegistryKey key) : IRegistryKey
    {
        public object? GetValue(string name) => key.GetValue(name);

        public void SetValue(string name, object value) => key.SetValue(name, value);

        public void DeleteValue(string name) => key.DeleteValue(name, true);
    }
}
