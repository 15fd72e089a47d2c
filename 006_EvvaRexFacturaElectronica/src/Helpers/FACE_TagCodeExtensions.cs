using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>TagExtensions.GetTagCode in the extension form that the builders call (tag.GetTagCode(context)).</summary>
    public static class FACE_TagCodeExtensions
    {
        public static Task<string> GetTagCode(this EvvaRexTags tag, DapperContext context) => TagExtensions.GetTagCode(tag, context);
    }
}
