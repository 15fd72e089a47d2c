/*
 * Represents one tag assigned to an entity, with the entity id and an attached value; it raises
 * change notifications and can be validated.
 */
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public interface IEtiquetado : INotifyPropertyChanged, Base.IValidable
    {
        EvvaRex_Tags EvvaRex_Tags { get; set; }
        decimal IdEntidad { get; set; }
        string ValorAdjunto { get; set; }
    }
}
