using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo(
    "DeepL.Tests.Rpc.AbExperimentation, PublicKey=" +
        """
        0024000004800000940000000602000000240000525341310004000001000100a36fd1dc27d6e99ef93ef144ed45f3c49316f21fbe17d52350aeac60be52ac1f80534028b2fb26fe22b881efc074f962f8f227d5ce634daf093ce0d3ca73c16b40f3ae0ffbc6f84e33c0eb6e7fa613b87a5a484b5d31c3c4d49b3195ca2c3ad717f733afbebc180a63a8e927fe8b40aec1e04f5abd89e9d634d88b5119fc31
        """
)]

namespace DeepL.Rpc.ABExperimentation {
    internal class AssemblyInfo {
    }
}
