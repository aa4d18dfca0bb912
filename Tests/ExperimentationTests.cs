/*
 * Checks how A/B experiments and local overrides are stored, merged and fetched across program
 * starts. Each test works in its own AppFolder, where every Start builds a new composition root
 * over the same files, so what one start saves the next one loads.
 */
using System.Collections.Immutable;
using DeepL.Models.ABExperimentation;
using DeepL.Utilities.ABExperimentation;
using DeepL.ViewModels.Experiments;
using DeepL.ViewModels.Experiments.Pt870;
using DeepL.Models.Tooling;

namespace Tests;

public sealed class ExperimentationTests
{
    /// <summary>
    /// Collects the experiments into the immutable list that Save takes.
    /// </summary>
    private static IImmutableList<IAbExperiment> Experiments(params IAbExperiment[] experiments) => experiments.ToImmutableList();

    [Fact]
    public void Stored_experiments_and_overrides_are_loaded_by_the_next_start()
    {
        using AppFolder folder = new();
        var first = folder.Start();
        Assert.Empty(first.ExperimentationPersistence.Load());

        // Saved as Treatment2 but expected back as Treatment: both names share the value 2, so the
        // records compare equal.
        first.ExperimentationPersistence.Save(Experiments(new AbExperiment(5, "RATE-A", AbVariant.Treatment2, 3, AbExperimentType.RateOpenApp)));
        first.OverwritePersistence.Save([new AbExperimentOverwrite("PT-870", 8, AbVariant.Treatment)]);
        var second = folder.Start();

        Assert.Equal([new AbExperiment(5, "RATE-A", AbVariant.Treatment, 3, AbExperimentType.RateOpenApp)], second.ExperimentationPersistence.Load());
        Assert.Equal([new AbExperimentOverwrite("PT-870", 8, AbVariant.Treatment)], second.OverwritePersistence.Load());
    }

    [Fact]
    public void An_override_wins_over_the_stored_variant_or_adds_an_experiment_and_the_choosers_follow()
    {
        using AppFolder folder = new();
        var first = folder.Start();
        first.ExperimentationPersistence.Save(Experiments(new AbExperiment(5, "RATE-A", AbVariant.Control, 3, AbExperimentType.RateOpenApp)));
        // "rate-a" differs from the stored name only in case and carries id 9.
        first.OverwritePersistence.Save([new AbExperimentOverwrite("rate-a", 9, AbVariant.Treatment), new AbExperimentOverwrite("PT-870", 8, AbVariant.Treatment)]);

        var root = folder.Start();

        // The override changes only the variant of RATE-A, which keeps id 5 and its fourth value
        // 3; PT-870, stored nowhere, is added with id 8, 0 and type Experiment.
        Assert.Equal(
            [new AbExperiment(5, "RATE-A", AbVariant.Treatment, 3, AbExperimentType.RateOpenApp), new AbExperiment(8, "PT-870", AbVariant.Treatment, 0, AbExperimentType.Experiment)],
            root.ManageExperiments.ExperimentsInApp);
        // Lookup by name ignores case, and a name not in the list is inactive.
        Assert.True(root.AbExperimentsViewModel.IsExperimentActive("Rate-A"));
        Assert.False(root.AbExperimentsViewModel.IsExperimentActive("DNA-2260"));
        // Expected as id, name, variant number and fourth value joined by dots: 8, PT-870, 2 for
        // Treatment, 0.
        Assert.Equal("8.PT-870.2.0", root.AbExperimentsViewModel.ExperimentsStringForWeb);
        Assert.Equal(ToolingServiceType.write, root.StaticExperiment<IPt870>().Value.WriteServiceType);
        Assert.False(root.StaticExperiment<IDna2260>().Value.ShowUpgradeText);
        Assert.Contains("Experiment PT-870 has variant Treatment, chose Pt870B", folder.Log);
    }

    [Fact]
    public async Task The_service_assigns_experiments_that_are_stored_and_used_and_filtered_both_ways()
    {
        using AppFolder folder = new();
        // The JSON holds a second RATE-B and an entry of type Unspecified; Breakout is the fourth
        // value of the expected experiments.
        await using StandIn server = await StandIn.StartAsync(folder.Path, """
            [
              { "Id": 1, "Name": "RATE-A", "Breakout": 2, "Type": "Openapp" },
              { "Id": 2, "Name": "RATE-B", "Breakout": 1, "Type": "Closeapp" },
              { "Id": 3, "Name": "RATE-B", "Breakout": 1, "Type": "Openapp" },
              { "Id": 4, "Name": "AAEXP-DAY", "Breakout": 1, "Type": "Closeapp" },
              { "Id": 5, "Name": "UNKNOWN", "Breakout": 1, "Type": "Unspecified" }
            ]
            """);
        var first = folder.Start();
        // The stored list holds RATE-A twice with id 1 plus a LOCAL experiment, so it is not
        // unique by name.
        first.ExperimentationPersistence.Save(Experiments(
            new AbExperiment(1, "RATE-A", AbVariant.Treatment2, 2, AbExperimentType.RateOpenApp),
            new AbExperiment(1, "RATE-A", AbVariant.Control, 2, AbExperimentType.RateCloseApp),
            new AbExperiment(7, "LOCAL", AbVariant.Treatment, 1, AbExperimentType.Experiment)));
        folder.SettingsFile = server.SettingsFile;

        var root = folder.Start();
        await root.ExperimentsFetched;

        // Waits for the request carrying the instance id header, which must also carry the app
        // version.
        string request = await server.WaitForAsync("x-app-instance-id");
        Assert.Contains($"x-app-instance-id={root.InstanceIdRepository.Id}", request);
        Assert.Contains($"x-app-version={root.AppInfo.SemanticVersion}", request);
        Assert.Single(root.ExperimentationPersistence.Load(), e => e.Name == "RATE-A");
        IAbExperiment[] expected =
        [
            new AbExperiment(1, "RATE-A", AbVariant.Treatment, 2, AbExperimentType.RateOpenApp),
            new AbExperiment(2, "RATE-B", AbVariant.Control, 1, AbExperimentType.RateCloseApp),
            new AbExperiment(4, "AAEXP-DAY", AbVariant.Control, 1, AbExperimentType.GameDay)
        ];
        // Only id, name and type are compared: the second RATE-B and the Unspecified entry are
        // dropped, and AAEXP-DAY is expected as GameDay though the JSON says Closeapp.
        Assert.Equal(expected.Select(e => (e.Id, e.Name, e.Type)), root.ManageExperiments.ExperimentsInApp.Select(e => (e.Id, e.Name, e.Type)));
        // RATE-A's variant is checked here because the comparison above leaves variants out.
        Assert.Equal(AbVariant.Treatment, root.AbExperimentsViewModel.DetermineExperimentVariant("RATE-A"));
        // A later start loads exactly the list in use, so the fetched result was stored.
        Assert.Equal(root.ManageExperiments.ExperimentsInApp, folder.Start().ExperimentationPersistence.Load());
        Assert.DoesNotContain("LOCAL", request);
        // All four warnings must be logged: invalid and non-unique entries are reported both for
        // what was sent and for what came back.
        foreach (string warning in new[] { "parameter experiments, because of validation", "parameter experiments, because of non-unique", "returned experiments, because of validation", "returned experiments, because of non-unique" })
        {
            Assert.Contains(warning, folder.Log);
        }
    }

    [Fact]
    public async Task An_unreachable_service_keeps_the_stored_experiments()
    {
        using AppFolder folder = new();
        folder.Start().ExperimentationPersistence.Save(Experiments(new AbExperiment(1, "RATE-A", AbVariant.Treatment, 2, AbExperimentType.RateOpenApp)));

        var root = folder.Start();
        await root.ExperimentsFetched;

        Assert.Equal([new AbExperiment(1, "RATE-A", AbVariant.Treatment, 2, AbExperimentType.RateOpenApp)], root.ManageExperiments.ExperimentsInApp);
        Assert.Contains("Could not fetch experiments, keeping the stored ones", folder.Log);
    }
}
