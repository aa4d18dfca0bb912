namespace DeepL.Models.Tooling;

/// <summary>
/// The service that improves text; the members are named as the service names them.
/// </summary>
public enum ToolingServiceType
{
    real,
    write
}
