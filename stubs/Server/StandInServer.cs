// Stand-in for the service behind the program: the host of its endpoints (see Program.cs).
using System.Collections.Concurrent;
using System.Net;
using System.Text.Json;
using Microsoft.AspNetCore.Server.Kestrel.Core;

namespace DeepL.StandIn.Server;

/// <summary>
/// Listens where the program's settings file points: gRPC (HTTP/2) on the experimentation
/// address, plain HTTP on the statistics address's port, which also takes Sentry envelopes.
/// </summary>
public static class StandInServer
{
    public static WebApplication Create(string settingsFile, string experimentsFile)
    {
        using JsonDocument settings = JsonDocument.Parse(File.ReadAllText(settingsFile));
        Uri experimentationUrl = new(settings.RootElement.GetProperty("AbExperimentationUrl").GetString()!);
        Uri statisticsUrl = new(settings.RootElement.GetProperty("StatisticsUrl").GetString()!);

        WebApplicationBuilder builder = WebApplication.CreateBuilder();
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(kestrel =>
        {
            kestrel.Listen(IPAddress.Loopback, experimentationUrl.Port, listen => listen.Protocols = HttpProtocols.Http2);
            kestrel.Listen(IPAddress.Loopback, statisticsUrl.Port, listen => listen.Protocols = HttpProtocols.Http1);
        });
        builder.Services.AddGrpc();
        builder.Services.AddRequestDecompression();
        builder.Services.AddSingleton(new ReceivedLog());
        builder.Services.AddSingleton(new RunningExperiments(experimentsFile));

        WebApplication app = builder.Build();
        app.UseRequestDecompression();
        app.MapGrpcService<ExperimentationStandIn>();
        app.MapPost(statisticsUrl.AbsolutePath, async (HttpRequest request, ReceivedLog log) =>
        {
            log.Add("statistic", await new StreamReader(request.Body).ReadToEndAsync());
            return Results.Ok();
        });
        app.MapPost("/api/{projectId}/envelope/", async (HttpRequest request, ReceivedLog log) =>
        {
            log.Add("sentry envelope", await new StreamReader(request.Body).ReadToEndAsync());
            return Results.Ok();
        });
        return app;
    }
}

/// <summary>
/// What the server received, printed as it arrives.
/// </summary>
public sealed class ReceivedLog
{
    public ConcurrentQueue<string> Entries { get; } = new();

    public void Add(string kind, string content)
    {
        Entries.Enqueue(content);
        Console.WriteLine($"Received {kind}: {content}");
    }
}
