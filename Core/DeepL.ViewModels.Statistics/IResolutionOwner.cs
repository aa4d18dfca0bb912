using DeepL.Utilities;
using DeepL.Utilities.Geometry;

namespace DeepL.ViewModels.Statistics;

/// <summary>
/// Source of the sizes that ResolutionStatisticEnricher reads for every record.
/// </summary>
public interface IResolutionOwner
{
	/// <summary>
	/// The size of the screen.
	/// <br></br>
	/// Only set this property once.
	/// </summary>
	IReadable<Size?> ScreenSize { get; }

	/// <summary>
	/// The size of the window.
	/// <br></br>
	/// May set this property multiple times to update it.
	/// </summary>
	IReadable<Size?> WindowSize { get; }
}
