using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Major Code Smell", "S344:Defining a \"[Flags]\" enumeration requires careful attention", Justification = "Bitwise operations on all enum values", Scope = "type", Target = "~T:DeepL.Models.ABExperimentation.AbStaticExperimentationSegment")]
[assembly: SuppressMessage("Major Code Smell", "S3060:\"is\" should not be used with \"this\"", Justification = "Using is this is a lot simpler than casting to type T", Scope = "type", Target = "~T:DeepL.Models.ABExperimentation.AbStaticExperimentationChooserBoolean")]
[assembly: SuppressMessage("Minor Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "It's not simpler, and performance isn't a concern as it's only done once on app start", Scope = "member", Target = "~M:DeepL.Models.ABExperimentation.AbStaticExperimentationSegment`1.#ctor(System.Collections.Generic.IEnumerable{System.ValueTuple{System.String,System.Double}})")]
[assembly: SuppressMessage("Performance", "CA1861:Avoid constant arrays as arguments", Justification = "The constant array can only be created once because the attribute parameters are constant. Converting them to array fields means this array will be created every time and assigned to a new array field created for that purpose.", Scope = "member", Target = "~M:DeepL.Models.ABExperimentation.AbStaticExperimentationChooserNumbers.#ctor(System.Single[],System.Func{`0,System.Int32})")]

namespace DeepL.ViewModels.Experiments
{
    internal class AssemblyInfo
    {
    }
}
