using EvvaRex.Modelos.Shared.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Tags
    {
        /// <summary>
        /// The tag's auxiliary data: a JSON object kept in its ValorAdjunto.
        /// </summary>
        [Ignore, JsonIgnore]
        public TagAuxiliar AuxTag => new TagAuxiliar(ValorAdjunto);

        /// <summary>
        /// The promotion settings that the tag's auxiliary data gives for the entity it was read
        /// for; empty settings when it has none.
        /// </summary>
        [Ignore, JsonIgnore]
        public TagPromocionAuxiliar EntidadActual => AuxTag.ExisteAuxiliar ? AuxTag.GetAuxiliar<TagPromocionAuxiliar>() ?? new TagPromocionAuxiliar() : new TagPromocionAuxiliar();
    }

    /// <summary>
    /// Auxiliary data of a tag, read as the type its group needs.
    /// </summary>
    public class TagAuxiliar
    {
        private readonly string _json;

        public TagAuxiliar(string json) => _json = json;

        public bool ExisteAuxiliar => !_json.IsNullOrEmptyOrWhiteSpace();

        public T GetAuxiliar<T>() => _json.FromJson<T>();
    }

    /// <summary>
    /// Promotion settings of a tag's auxiliary data: an independent promotion carries the discount
    /// itself, so the line keeps no percentage of its own.
    /// </summary>
    public class TagPromocionAuxiliar
    {
        public bool? BitPromocionIndependiente { get; set; }
    }
}
