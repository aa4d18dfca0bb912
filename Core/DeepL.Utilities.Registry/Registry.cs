namespace DeepL.Utilities.Registry;

public enum RegistrySpace
{
    CurrentUser
}

public static class RegistryNames
{
    public const string RegistryBaseKey = @"Software\DeepL";
    public const string RegistryIdValueName = "InstanceId";
    public const string RegistryUninstalledValueName = "Uninstalled";
    public const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";
    public const string AppsUseLightThemeValueName = "AppsUseLightTheme";
}

public interface IRegistryManager
{
    IRegistryKeyInfo Get(string keyName, RegistrySpace space);
}

/// <summary>
/// Names a key without opening it.
/// </summary>
public interface IRegistryKeyInfo
{
    /// <summary>
    /// Null when the key does not exist.
    /// </summary>
    IRegistryKey? OpenKey(bool writable);

    IRegistryKey CreateOrOpenKey();
}

public interface IRegistryKey
{
    object? GetValue(string name);

    /// <summary>
    /// Values other than numbers are stored as text, so a stored Guid reads back as a string.
    /// </summary>
    void SetValue(string name, object value);

    /// <summary>
    /// Throws <see cref="ArgumentException" /> when the value does not exist.
    /// </summary>
    void DeleteValue(string name);
}
