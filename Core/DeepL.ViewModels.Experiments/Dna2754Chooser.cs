/*
 * Chooses between the two IDna2754 variants for the A/B flag system. Unlike the other choosers, it
 * also takes the culture and login services. Only variant B needs them, so the chooser keeps them
 * and hands them over in CreateB.
 */
using DeepL.Models.ABExperimentation;
using DeepL.Models.Account;
using DeepL.Utilities.Culture;
using DeepL.Utilities.Logging;

namespace DeepL.ViewModels.Experiments
{
    public class Dna2754Chooser : AbStaticExperimentationChooserBase<IDna2754>
    {
        public override string Name => "DNA-2754";

        /// <summary>
        /// These are held only for CreateB; variant A takes no arguments.
        /// </summary>
        private readonly ICurrentCultureInfo currentCultureInfo;
        private readonly ILoginFacade loginFacade;

        public Dna2754Chooser(
            IAbFlagSystem flagSystem,
            ILogger logger,
            ILoginFacade loginFacade,
            ICurrentCultureInfo currentCultureInfo)
            : base(
                flagSystem,
                logger)
        {
            this.currentCultureInfo = currentCultureInfo;
            this.loginFacade = loginFacade;
        }

        protected override IDna2754 CreateA() => new Dna2754A();
        protected override IDna2754 CreateB() => new Dna2754B(currentCultureInfo, loginFacade);
    }
}
