/*
 * Copies the screen and window sizes currently held by the resolution owner into each statistic's
 * resolution information, converting each dimension with Convert.ToInt32.
 */
using System;
using DeepL.Models.Statistics;
using DeepL.Utilities.Geometry;

namespace DeepL.ViewModels.Statistics;

internal sealed class ResolutionStatisticEnricher : IStatisticEnricher
{
	private readonly IResolutionOwner resolutionOwner;

	public ResolutionStatisticEnricher(IResolutionOwner resolutionOwner)
	{
		this.resolutionOwner = resolutionOwner;
	}

	public void Enrich(Statistic statistic)
	{
		statistic.ClientInformation.ResolutionInformation.ScreenInfo = CreateSizeInformation(resolutionOwner.ScreenSize.Value);
		statistic.ClientInformation.ResolutionInformation.WindowInfo = CreateSizeInformation(resolutionOwner.WindowSize.Value);
	}

	private static Size CreateSizeInformation(Size? size)
	{
		// A size that has not been set yet is recorded as Size.Empty rather than left null.
		if (size is not null)
		{
			return new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
		}
		return Size.Empty;
	}
}
