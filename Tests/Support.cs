using System.Net;
using System.Net.Sockets;
using DeepL.DI;
using DeepL.StandIn.Server;
using Microsoft.AspNetCore.Builder;

namespace Tests;

/// <summary>
/// A temporary app data folder and the composition roots started on it, as the program starts.
/// </summary>
internal sealed class AppFolder : IDisposable
{
    private readonly List<CompositionRoot> roots = [];

    public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "program-tests-" + Guid.NewGuid());

    public AppFolder() => SettingsFile = StandIn.WriteSettings(Path, StandIn.FreePort(), StandIn.FreePort());

    /// <summary>
    /// Points at loopback ports where nothing listens, unless a test points it at a stand-in server.
    /// </summary>
    public string SettingsFile { get; set; }

    public string Log => File.ReadAllText(System.IO.Path.Combine(Path, "log.txt"));

    public CompositionRoot Start(params string[] commandLine)
    {
        CompositionRoot root = new(Path, commandLine, SettingsFile);
        roots.Add(root);
        return root;
    }

    public void Dispose()
    {
        roots.ForEach(root => root.Dispose());
        try
        {
            Directory.Delete(Path, true);
        }
        catch (IOException)
        {
            // a statistic sent in the background may still be logging
        }
    }
}

/// <summary>
/// The stand-in server on free loopback ports, with a settings file that points the program at it.
/// </summary>
internal sealed class StandIn : IAsyncDisposable
{
    private readonly WebApplication app;

    private StandIn(WebApplication app, string settingsFile, int httpPort)
    {
        this.app = app;
        SettingsFile = settingsFile;
        HttpPort = httpPort;
    }

    public string SettingsFile { get; }

    public int HttpPort { get; }

    public IEnumerable<string> Received => app.Services.GetService(typeof(ReceivedLog)) is ReceivedLog log ? log.Entries : [];

    public static int FreePort()
    {
        using TcpListener listener = new(IPAddress.Loopback, 0);
        listener.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    public static string WriteSettings(string folder, int grpcPort, int httpPort)
    {
        Directory.CreateDirectory(folder);
        string settingsFile = System.IO.Path.Combine(folder, "test-settings.json");
        File.WriteAllText(settingsFile,
            $$"""{ "AbExperimentationUrl": "http://127.0.0.1:{{grpcPort}}", "StatisticsUrl": "http://127.0.0.1:{{httpPort}}/statistics" }""");
        return settingsFile;
    }

    public static async Task<StandIn> StartAsync(string appFolder, string experimentsJson = "[]")
    {
        string folder = System.IO.Path.Combine(appFolder, "server");
        int httpPort = FreePort();
        string settingsFile = WriteSettings(folder, FreePort(), httpPort);
        string experimentsFile = System.IO.Path.Combine(folder, "test-experiments.json");
        await File.WriteAllTextAsync(experimentsFile, experimentsJson);
        WebApplication app = StandInServer.Create(settingsFile, experimentsFile);
        await app.StartAsync();
        return new StandIn(app, settingsFile, httpPort);
    }

    /// <summary>
    /// Waits up to ten seconds for a received entry that holds the text.
    /// </summary>
    public async Task<string> WaitForAsync(string text)
    {
        for (int attempt = 0; attempt < 100; attempt++)
        {
            if (Received.FirstOrDefault(entry => entry.Contains(text)) is { } entry)
            {
                return entry;
            }
            await Task.Delay(100);
        }
        throw new TimeoutException($"Nothing with '{text}' arrived, only: {string.Join(" | ", Received)}");
    }

    public async ValueTask DisposeAsync() => await app.DisposeAsync();
}
