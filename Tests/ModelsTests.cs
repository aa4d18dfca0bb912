/*
 * Checks the installation source file, the instance id kept in the registry, error reports to
 * Sentry and the LiteDB-backed DatabaseRepository. Each test gets its own AppFolder, where every
 * Start builds a fresh composition root over the same files, so what one start writes the next one
 * reads.
 */
using DeepL.Persistence;
using DeepL.Utilities.Registry;
using LiteDB;

namespace Tests;

public sealed class InstallationSourceTests
{
    [Fact]
    public void A_written_source_is_read_back_trimmed_by_the_next_start()
    {
        using AppFolder folder = new();
        Assert.Equal("", folder.Start().InstallationSourceManager.InstallationSource);

        // The value is written with a trailing line break, which must be gone when the next start
        // reads it.
        folder.Start().InstallationSourceManager.WriteInstallationSource("store\r\n");

        Assert.Equal("store", folder.Start().InstallationSourceManager.InstallationSource);
    }

    [Fact]
    public void An_unreadable_source_file_reads_as_empty()
    {
        using AppFolder folder = new();
        folder.Start().InstallationSourceManager.WriteInstallationSource("store");
        using FileStream locked = new(Path.Combine(folder.Path, "installation-source.txt"), FileMode.Open, FileAccess.ReadWrite, FileShare.None);

        // With the file held open with FileShare.None, reading fails and must give an empty source
        // instead of an exception.
        Assert.Equal("", folder.Start().InstallationSourceManager.InstallationSource);
    }
}

public sealed class InstanceIdTests
{
    [Fact]
    public void The_id_is_created_once_kept_on_later_starts_and_removed_by_reset()
    {
        using AppFolder folder = new();
        var first = folder.Start();
        var second = folder.Start();

        Assert.True(first.InstanceIdRepository.CreatedOnThisRun);
        Assert.NotEqual(Guid.Empty, first.InstanceIdRepository.Id);
        Assert.False(second.InstanceIdRepository.CreatedOnThisRun);
        Assert.Equal(first.InstanceIdRepository.Id, second.AppInfo.InstanceId);

        // Reset is called twice; the second call, with the id already gone, must not throw.
        second.InstanceIdRepository.Reset();
        second.InstanceIdRepository.Reset();

        IRegistryKey key = second.RegistryManager.Get(RegistryNames.RegistryBaseKey, RegistrySpace.CurrentUser).CreateOrOpenKey();
        Assert.Null(key.GetValue(RegistryNames.RegistryIdValueName));
        // Reset records the uninstall in a value that ends with a semicolon and the app version.
        Assert.EndsWith($";{second.AppInfo.Version}", (string)key.GetValue(RegistryNames.RegistryUninstalledValueName)!);
        Assert.True(folder.Start().InstanceIdRepository.CreatedOnThisRun);
    }

    [Fact]
    public void A_registry_that_fails_leaves_the_id_empty_and_is_logged()
    {
        using AppFolder folder = new();
        // A directory named registry.json in the app folder makes registry access fail.
        Directory.CreateDirectory(Path.Combine(folder.Path, "registry.json"));

        Assert.Equal(Guid.Empty, folder.Start().InstanceIdRepository.Id);
        Assert.Contains("Could not get or set instanceId", folder.Log);
    }
}

/// <summary>
/// SENTRY_DSN is set for the whole process, so the Sentry test sits in a collection that xUnit runs
/// without parallelism.
/// </summary>
[CollectionDefinition(nameof(SentryCollection), DisableParallelization = true)]
public sealed class SentryCollection;

[Collection(nameof(SentryCollection))]
public sealed class ErrorReportTests
{
    [Fact]
    public async Task A_logged_error_reaches_sentry_with_the_instance_id_as_user()
    {
        using AppFolder folder = new();
        await using StandIn server = await StandIn.StartAsync(folder.Path);
        // The DSN sends Sentry events to the local server's HTTP port.
        Environment.SetEnvironmentVariable("SENTRY_DSN", $"http://key@127.0.0.1:{server.HttpPort}/1");
        try
        {
            var root = folder.Start();
            root.Logger.Error("Could not do {Thing}", "the tested thing");
            // Flushes so the event is sent before the wait for it begins.
            await global::Sentry.SentrySdk.FlushAsync(TimeSpan.FromSeconds(5));

            // The envelope must hold the rendered message and the instance id, which the app sets
            // as the Sentry user.
            string envelope = await server.WaitForAsync("the tested thing");
            Assert.Contains(root.InstanceIdRepository.Id.ToString(), envelope);
        }
        finally
        {
            Environment.SetEnvironmentVariable("SENTRY_DSN", null);
        }
    }
}

public sealed class DatabaseRepositoryTests
{
    public sealed record Note(int Id, string Text);

    public sealed class NoteDto
    {
        public int Id { get; set; }

        public string Text { get; set; } = "";
    }

    /// <summary>
    /// Maps Note to NoteDto and back, uses Id as the document id, and returns the given password,
    /// empty by default.
    /// </summary>
    private sealed class NoteRepository(string file, string password = "") : DatabaseRepository<NoteDto, Note>(file)
    {
        protected override NoteDto ToDto(Note model) => new() { Id = model.Id, Text = model.Text };

        protected override Note ToModel(NoteDto dto) => new(dto.Id, dto.Text);

        protected override BsonValue GetId(NoteDto dto) => dto.Id;

        protected override string DeterminePassword() => password;
    }

    [Fact]
    public void Models_are_stored_changed_and_deleted_in_one_file()
    {
        using AppFolder folder = new();
        var root = folder.Start();
        string file = Path.Combine(folder.Path, "notes.db");
        using NoteRepository repository = new(file) { Logger = root.Logger, FileSystem = root.FileSystem };

        repository.Insert(new(1, "one"));
        repository.Insert(new(2, "two"));
        repository.Update(new(1, "uno"));
        repository.UpdateOrInsert(new(3, "three"));
        repository.Delete(new(2, "two"));
        // Note 1 now has its updated text, UpdateOrInsert added note 3, and note 2 is deleted.
        Assert.Equal([new(1, "uno"), new(3, "three")], repository.SelectAll().OrderBy(note => note.Id));

        // Models are matched by id alone, so an empty text still deletes note 1; 2 is expected for
        // the two models passed, though id 9 was never stored.
        Assert.Equal(2, repository.DeleteMany([new(1, ""), new(9, "")]));
        Assert.Equal([new Note(3, "three")], repository.SelectAll());

        repository.DeleteAll(deleteDatabaseFile: true);
        Assert.False(File.Exists(file));
        Assert.Empty(repository.SelectAll());
    }

    [Fact]
    public void A_password_protected_file_opens_only_with_its_password_and_nothing_is_used_after_dispose()
    {
        using AppFolder folder = new();
        var root = folder.Start();
        string file = Path.Combine(folder.Path, "secret.db");
        using (NoteRepository repository = new(file, "secret") { Logger = root.Logger, FileSystem = root.FileSystem })
        {
            repository.Insert(new(1, "hidden"));
        }
        using NoteRepository reopened = new(file, "secret") { Logger = root.Logger, FileSystem = root.FileSystem };
        using NoteRepository withoutPassword = new(file) { Logger = root.Logger, FileSystem = root.FileSystem };

        Assert.Equal([new Note(1, "hidden")], reopened.SelectAll());
        // Without the password the file reads as empty rather than throwing.
        Assert.Empty(withoutPassword.SelectAll());

        reopened.Dispose();
        // After Dispose, DeleteAll leaves the file in place and SelectAll returns empty.
        reopened.DeleteAll(deleteDatabaseFile: true);
        Assert.Empty(reopened.SelectAll());
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void A_file_that_cannot_be_opened_gives_an_empty_list_and_is_logged()
    {
        using AppFolder folder = new();
        var root = folder.Start();
        string file = Path.Combine(folder.Path, "folder.db");
        // A directory at the database path keeps LiteDB from opening it, so Insert must fail
        // quietly and the error must be logged with the DTO type name.
        Directory.CreateDirectory(file);
        using NoteRepository repository = new(file) { Logger = root.Logger, FileSystem = root.FileSystem };

        repository.Insert(new(1, "lost"));

        Assert.Empty(repository.SelectAll());
        Assert.Contains("Could not open database for NoteDto", folder.Log);
    }
}
