// Stand-in for MrMeeseeks.ResXToViewModelGenerator (not served), which generates a view model over
// the texts of a resx file: here only the text that the views read, from App's Texts.resx.
using System.Resources;

namespace MrMeeseeks.ResXToViewModelGenerator;

public interface ICurrentTextsViewModel
{
    Texts CurrentTexts { get; }
}

public sealed class Texts(ResourceManager resources)
{
    public string Cancel => resources.GetString(nameof(Cancel)) ?? nameof(Cancel);
}

public sealed class CurrentTextsViewModel(ResourceManager resources) : ICurrentTextsViewModel
{
    public Texts CurrentTexts { get; } = new(resources);
}
