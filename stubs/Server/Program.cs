// Stand-in for the service behind the program, on this machine: the experimentation gRPC service,
// the statistics endpoint and an endpoint for Sentry envelopes. Each prints what it received.
using DeepL.StandIn.Server;

string settingsFile = args.ElementAtOrDefault(0) ?? Path.Combine(AppContext.BaseDirectory, "settings.json");
string experimentsFile = args.ElementAtOrDefault(1) ?? Path.Combine(AppContext.BaseDirectory, "experiments.json");
StandInServer.Create(settingsFile, experimentsFile).Run();
