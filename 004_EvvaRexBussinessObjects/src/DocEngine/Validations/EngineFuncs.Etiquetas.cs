using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Stores on the saved header the tags that the document definition gives it
        /// (Config.Tags, such as the DIAN operation type); a tag the header already has is not
        /// added again.
        /// </summary>
        public static async Task AddTags(EngineDocument doc, DapperContext context)
        {
            if (doc.Config.Tags == null)
                return;
            foreach (EvvaRexTags tag in doc.Config.Tags)
            {
                if (!await doc.Header.IsTaggedAsync(tag, context))
                    await doc.Header.AddNew((int)tag, context);
            }
        }
    }
}
