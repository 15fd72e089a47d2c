using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using EvvaRex.Modelos.Shared.FACE;

namespace EvvaRex.Modelos.Shared.Enums
{
    public static partial class EvvaRexTagsInfo
    {
        /// <summary>
        /// Builds the catalogue from the tags this assembly names. Every EvvaRexTags field of a
        /// class nested in Tags joins the group whose numbered name is that class name
        /// (Tags.AppProfiles gives AppProfiles_7); the free and open location states join group
        /// UbicacionesMesasHabitacionesDocmicilios_5, the only group CambiarEstadoAsync accepts.
        /// No code is held here, so Codigo stays null.
        /// </summary>
        static void Load()
        {
            var grupos = Enum.GetNames(typeof(EvvaRexTagsGroups))
                .Select(n => (Nombre: n, Corte: n.LastIndexOf('_')))
                .Where(x => x.Corte > 0 && x.Nombre.Substring(x.Corte + 1).All(char.IsDigit))
                .ToDictionary(x => x.Nombre.Substring(0, x.Corte), x => (int)Enum.Parse(typeof(EvvaRexTagsGroups), x.Nombre));
            int ubicaciones = (int)EvvaRexTagsGroups.UbicacionesMesasHabitacionesDocmicilios_5;
            Tags = typeof(Tags).GetNestedTypes()
                .Where(t => grupos.ContainsKey(t.Name))
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(EvvaRexTags))
                    .Select(f => new TagInfo { TagId = (int)(EvvaRexTags)f.GetValue(null), TagGroup = grupos[t.Name], TagName = f.Name }))
                .Append(new TagInfo { TagId = (int)EvvaRexTags.LIBRE, TagGroup = ubicaciones, TagName = nameof(EvvaRexTags.LIBRE) })
                .Append(new TagInfo { TagId = (int)EvvaRexTags.ABIERTA, TagGroup = ubicaciones, TagName = nameof(EvvaRexTags.ABIERTA) })
                .ToList();
        }

        /// <summary>
        /// The catalogue entry of the tag, or null when the catalogue does not hold it.
        /// </summary>
        public static TagInfo GetTagInfo(this EvvaRexTags tag)
        {
            return Tags.FirstOrDefault(x => x.TagId == (int)tag);
        }

        public static List<TagInfo> GetTagsByGroup(EvvaRexTagsGroups grupo)
        {
            return Tags.Where(x => x.TagGroup == (int)grupo).ToList();
        }

        /// <summary>
        /// The entry of the group with that code; stored codes are padded, so both sides are
        /// trimmed.
        /// </summary>
        public static TagInfo GetTagsByGroupCode(EvvaRexTagsGroups grupo, string codigo)
        {
            return Tags.FirstOrDefault(x => x.TagGroup == (int)grupo && x.Codigo?.Trim() == codigo?.Trim());
        }

        public static class NominaElectronica
        {
            public static class TiposDocumentosElectronicos
            {
                public const int AjusteNominaElectronica = (int)FACE_TipoDocumento.NominaIndividualDeAjuste;
            }
        }
    }
}
