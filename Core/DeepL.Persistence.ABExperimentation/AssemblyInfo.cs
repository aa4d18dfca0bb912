namespace DeepL.Persistence.ABExperimentation;

internal class AssemblyInfo;
