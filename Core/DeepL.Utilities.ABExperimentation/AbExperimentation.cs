namespace DeepL.Utilities.ABExperimentation;

/// <summary>
/// The service's variant 1 is the control and 2 the treatment; each has two names.
/// </summary>
public enum AbVariant
{
    Control = 1,
    ControlGroup = Control,
    Treatment = 2,
    Treatment2 = Treatment
}

public enum AbExperimentType
{
    Experiment,
    RateOpenApp,
    RateCloseApp,
    GameDay
}
