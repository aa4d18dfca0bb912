/*
 * An immutable width and height; Empty is one shared zero-by-zero instance.
 */
namespace DeepL.Utilities.Geometry;

public sealed class Size(double width, double height)
{
    public static Size Empty { get; } = new(0, 0);

    public double Width { get; } = width;

    public double Height { get; } = height;
}
