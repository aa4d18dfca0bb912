namespace DeepL.Models.InstanceId;

public interface IInstanceIdRepository {

    /// <summary>
    /// True only when the ID was newly generated and stored during this run.
    /// </summary>
    public bool CreatedOnThisRun { get; }

    public Guid Id { get; }

    /// <summary>
    /// Removes the current instance id
    /// </summary>
    /// <remarks>Also writes an entry into the registry with the information that the app was uninstalled</remarks>
    public void Reset();
}
