// Stand-in for the service behind the program: its experimentation gRPC service.
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using DeepL.Pb.Analytics.Experimentation;
using Grpc.Core;

namespace DeepL.StandIn.Server;

public sealed record RunningExperiment(uint Id, string Name, uint Breakout, AppExperimentType Type);

/// <summary>
/// The table of running experiments, read from its data file.
/// </summary>
public sealed class RunningExperiments(string file)
{
    public IReadOnlyList<RunningExperiment> Read() =>
        JsonSerializer.Deserialize<List<RunningExperiment>>(File.ReadAllText(file),
            new JsonSerializerOptions { Converters = { new System.Text.Json.Serialization.JsonStringEnumConverter() } }) ?? [];
}

/// <summary>
/// Returns every running experiment with the variant that the client already sent for it, else
/// one computed from the instance id, so an instance keeps its variant.
/// </summary>
public sealed class ExperimentationStandIn(RunningExperiments runningExperiments, ReceivedLog log)
    : ExperimentationService.ExperimentationServiceBase
{
    public override Task<ExperimentsResponse> GetExperiments(ExperimentsRequest request, ServerCallContext context)
    {
        string headers = string.Join(", ", context.RequestHeaders.Select(header => $"{header.Key}={header.Value}"));
        log.Add("experiments request", $"{request} headers: {headers}");

        ExperimentsResponse response = new();
        foreach (RunningExperiment running in runningExperiments.Read())
        {
            uint variant = request.ClientExperiments.FirstOrDefault(sent => sent.Name == running.Name)?.Variant
                           ?? ComputeVariant(request.InstanceId, running.Name);
            response.ClientExperiments.Add(new Experiment
            {
                Id = running.Id,
                Name = running.Name,
                Variant = variant,
                Breakout = running.Breakout,
                WindowsMetadata = new() { Type = running.Type }
            });
        }
        return Task.FromResult(response);
    }

    /// <summary>
    /// 1 or 2, fixed for an instance and experiment.
    /// </summary>
    private static uint ComputeVariant(string instanceId, string experimentName) =>
        SHA256.HashData(Encoding.UTF8.GetBytes($"{instanceId}/{experimentName}"))[0] % 2u + 1u;
}
