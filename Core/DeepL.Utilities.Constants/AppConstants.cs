/*
 * The product name, kept as one shared constant.
 */
namespace DeepL.Utilities.Constants;

public static class AppConstants
{
    public const string AppName = "DeepL";
}
