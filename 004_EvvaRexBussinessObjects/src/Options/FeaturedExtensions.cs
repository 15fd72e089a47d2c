/*
 * Extension methods that set each feature's Visible flag: a feature is shown only when the given
 * condition holds and its Dna list either contains the admin element or has an entry whose cached
 * DnaObject is enabled.
 */
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Options {
    public static class FeaturedExtensions {
        public static async Task SetFeatureVisibleStatus<T>(this IFeatureSet<T> featureSet, Features feature, bool expression) where T : BaseModel {
            // Applies to every feature in the set with the given FeatureId, using the set's own
            // context.
            foreach (var zdoItem in featureSet.Features.Where(x => x.FeatureId == feature).ToList()) {
                await zdoItem.SetFeatureVisibleStatus(expression, featureSet.Context);
            }
        }

        public static async Task SetFeatureVisibleStatus<T>(this IFeature<T> feature, bool expression, DapperContext context) where T : BaseModel {
            // The && short-circuits, so the cache is not queried when expression is false or the
            // admin element is present.
            feature.Visible = expression && (feature.Dna.Contains(DnaElements.DnaAdmin) || await HasAnyDna(feature, context));
        }

        private static async Task<bool> HasAnyDna<T>(IFeature<T> feature, DapperContext context) where T : BaseModel {
            foreach (var dna in feature.Dna) {
                // Returns at the first cached DnaObject whose State is true; an empty Dna list
                // gives false.
                if ((await Cache.GetNonDbObjectAsync<DnaObject>(dna, context, false)).State) return true;
            }
            return false;
        }
    }
}
