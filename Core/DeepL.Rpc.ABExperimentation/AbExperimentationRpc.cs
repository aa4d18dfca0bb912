/*
 * Sends the app's local A/B experiments to the experimentation gRPC service and turns the reply
 * into experiment objects built by the injected factory. Both directions go through the same
 * steps: drop unsupported types, keep only the first experiment of each name, then map between the
 * local enums and the wire fields. Each filter sets a flag as a side effect, and one warning per
 * set flag is logged after both sequences have been materialized. Disposing cancels pending
 * requests through one shared cancellation source.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using DeepL.Models.ABExperimentation;
using DeepL.Models.Routing;
using DeepL.Pb.Analytics.Experimentation;
using DeepL.Utilities.ABExperimentation;
using DeepL.Utilities.Logging;

using Grpc.Core;

namespace DeepL.Rpc.ABExperimentation {
    internal class AbExperimentationRpc : GrpcClientBase<ExperimentationService.ExperimentationServiceClient>, IAbExperimentationRpc {
        private readonly IAbExperimentFactory experimentFactory;
        /// <summary>
        /// One source shared by every request, so disposing cancels all calls still in flight, not
        /// only the latest one.
        /// </summary>
        private readonly CancellationTokenSource requestCancelSource = new();

        public AbExperimentationRpc(
            IRouteConfiguration routeConfiguration,
            IAbExperimentFactory experimentFactory,
            IGrpcClientBaseContext context
        ) : base(
            c => new ExperimentationService.ExperimentationServiceClient(c),
            routeConfiguration.AbExperimentationUrl,
            context
        ) =>
            this.experimentFactory = experimentFactory;

        public async Task<IImmutableList<IAbExperiment>> GetExperimentsAsync(
            IImmutableList<IAbExperiment> localExperiments,
            Guid instanceId
        ) {
            // These are set inside the LINQ lambdas below and hold their final values only after
            // each query has been fully enumerated.
            var parameterFilteredExperiments = false;
            var parameterFilteredNonUniqueNames = false;
            var returnFilteredExperiments = false;
            var returnFilteredNonUniqueNames = false;

            var localExperimentsRpc = new Google.Protobuf.Collections.RepeatedField<Experiment>();
            localExperimentsRpc.AddRange(
                localExperiments
                    .Where(e => {
                        // Only the three supported local types reach the service; any other type
                        // sets the flag and is dropped.
                        var valid = e.Type switch {
                            AbExperimentType.RateOpenApp => true,
                            AbExperimentType.RateCloseApp => true,
                            AbExperimentType.GameDay => true,
                            _ => false
                        };
                        parameterFilteredExperiments |= !valid;
                        return valid;
                    }).GroupBy(e => e.Name)
                    .Select(g => {
                        // GroupBy keeps source order, so the first listed experiment wins; two
                        // entries named X with ids 3 and 7 send only id 3.
                        parameterFilteredNonUniqueNames |= g.Count() >= 2;
                        return g.First();
                    }).Select(e => new Experiment {
                        Id = (uint)e.Id,
                        Name = e.Name,
                        Variant = AssignVariantNumber(e),
                        Breakout = (uint)e.Breakout,
                        WindowsMetadata = new() { Type = AssignExperimentType(e) }
                    })
            );

            // AddRange has already enumerated the local query by this point, so the parameter
            // flags are final before the request goes out.
            var result = await Client.GetExperimentsAsync(new ExperimentsRequest {
                TenantId = TenantID.ClientExperiments,
                ClientExperiments = { localExperimentsRpc },
                InstanceId = instanceId.ToString()
            }, Context.Metadata, cancellationToken: requestCancelSource.Token).ResponseAsync.ConfigureAwait(false);

            var experiments = ImmutableList.CreateRange(
                result.ClientExperiments
                    .Where(e => {
                        // Replies of any other WindowsMetadata type are dropped and set the flag.
                        var valid = e.WindowsMetadata.Type switch {
                            AppExperimentType.Openapp or AppExperimentType.Closeapp => true,
                            _ => false
                        };
                        returnFilteredExperiments |= !valid;
                        return valid;
                    })
                    .GroupBy(e => e.Name)
                    .Select(g => {
                        // Same first-wins rule as the request side, applied to the service's
                        // reply.
                        returnFilteredNonUniqueNames |= g.Count() >= 2;
                        return g.First();
                    })
                    .Select(e => experimentFactory.Create(
                        (int)e.Id,
                        e.Name,
                        AssignVariantEnum(e),
                        (int)e.Breakout,
                        DetermineAbExperimentType(e)
                    ))
            );

            // These checks must follow CreateRange, which enumerates the reply query; before it
            // runs the return flags would still be false.
            if (parameterFilteredExperiments) {
                Context.Logger.Warning("Filtered parameter experiments, because of validation.");
            }

            if (parameterFilteredNonUniqueNames) {
                Context.Logger.Warning("Filtered parameter experiments, because of non-unique names.");
            }

            if (returnFilteredExperiments) {
                Context.Logger.Warning("Filtered returned experiments, because of validation.");
            }

            if (returnFilteredNonUniqueNames) {
                Context.Logger.Warning("Filtered returned experiments, because of non-unique names.");
            }
            return experiments;
        }

        /// <summary>
        /// Only 2 maps to Treatment2; 1, 0 or any other number becomes ControlGroup.
        /// </summary>
        private static AbVariant AssignVariantEnum(Experiment e)
            => e.Variant == 2 ? AbVariant.Treatment2 : AbVariant.ControlGroup;

        /// <summary>
        /// GameDay has no wire type of its own and is sent as Openapp.
        /// </summary>
        private static AppExperimentType AssignExperimentType(IAbExperiment e)
            => e.Type switch {
                AbExperimentType.RateOpenApp => AppExperimentType.Openapp,
                AbExperimentType.GameDay => AppExperimentType.Openapp,
                AbExperimentType.RateCloseApp => AppExperimentType.Closeapp,
                _ => default
            };

        /// <summary>
        /// Counterpart of AssignVariantEnum: Treatment2 is sent as 2, every other variant as 1.
        /// </summary>
        private static uint AssignVariantNumber(IAbExperiment e)
            => e.Variant == AbVariant.Treatment2 ? 2u : 1u;

        private static AbExperimentType DetermineAbExperimentType(Experiment experiment) {
            // The name prefix is the only way a reply becomes GameDay, since it travels as
            // Openapp; an AAEXP name wins over the metadata type.
            if (experiment.Name.StartsWith("AAEXP")) {
                return AbExperimentType.GameDay;
            }

            return experiment.WindowsMetadata.Type switch {
                AppExperimentType.Openapp => AbExperimentType.RateOpenApp,
                AppExperimentType.Closeapp => AbExperimentType.RateCloseApp,
                _ => throw new InvalidOperationException("AppExperimentType WindowsMetadata unknown")
            };
        }

        protected override void Dispose(bool disposing) {
            // Cancel has to come before Dispose, because cancelling a disposed source throws
            // ObjectDisposedException; pending requests then end as cancelled.
            requestCancelSource.Cancel();
            requestCancelSource.Dispose();
            base.Dispose(disposing);
        }
    }
}
