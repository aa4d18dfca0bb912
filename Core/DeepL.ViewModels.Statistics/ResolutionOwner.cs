using DeepL.Utilities;
using DeepL.Utilities.Geometry;

namespace DeepL.ViewModels.Statistics;

/// <summary>
/// Holds the sizes that the program's start and main window set.
/// </summary>
public sealed class ResolutionOwner : IResolutionOwner
{
	public ReadableValue<Size?> ScreenSize { get; } = new();

	public ReadableValue<Size?> WindowSize { get; } = new();

	IReadable<Size?> IResolutionOwner.ScreenSize => ScreenSize;

	IReadable<Size?> IResolutionOwner.WindowSize => WindowSize;
}
