// Stand-in for the Windows registry where the operating system has none: keys and their values
// are kept as text in one JSON file in the app data folder.
using Newtonsoft.Json;

namespace DeepL.Utilities.Registry;

public sealed class FileRegistryManager(string file) : IRegistryManager
{
    private readonly object syncRoot = new();

    /// <summary>
    /// Key paths are plain dictionary keys here, so they compare case-sensitively, unlike Windows
    /// registry key names.
    /// </summary>
    public IRegistryKeyInfo Get(string keyName, RegistrySpace space) => new KeyInfo(this, $@"{space}\{keyName}");

    private Dictionary<string, Dictionary<string, string>> Read() =>
        File.Exists(file)
            ? JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(file)) ?? new()
            : new();

    private void Change(Action<Dictionary<string, Dictionary<string, string>>> change)
    {
        lock (syncRoot)
        {
            var keys = Read();
            change(keys);
            File.WriteAllText(file, JsonConvert.SerializeObject(keys, Formatting.Indented));
        }
    }

    private sealed class KeyInfo(FileRegistryManager registry, string path) : IRegistryKeyInfo
    {
        public IRegistryKey? OpenKey(bool writable)
        {
            lock (registry.syncRoot)
            {
                return registry.Read().ContainsKey(path) ? new Key(registry, path) : null;
            }
        }

        public IRegistryKey CreateOrOpenKey()
        {
            registry.Change(keys => keys.TryAdd(path, new()));
            return new Key(registry, path);
        }
    }

    private sealed class Key(FileRegistryManager registry, string path) : IRegistryKey
    {
        public object? GetValue(string name)
        {
            lock (registry.syncRoot)
            {
                return registry.Read().GetValueOrDefault(path)?.GetValueOrDefault(name);
            }
        }

        /// <summary>
        /// Values are stored as their ToString text, so GetValue returns a string, unlike the
        /// Windows registry, which returns an int for a value set from an int.
        /// </summary>
        public void SetValue(string name, object value) =>
            registry.Change(keys => keys[path] = new(keys.GetValueOrDefault(path) ?? new()) { [name] = value.ToString()! });

        public void DeleteValue(string name) =>
            registry.Change(keys =>
            {
                if (keys.GetValueOrDefault(path)?.Remove(name) != true)
                {
                    throw new ArgumentException($"No value named {name} in {path}", nameof(name));
                }
            });
    }
}
