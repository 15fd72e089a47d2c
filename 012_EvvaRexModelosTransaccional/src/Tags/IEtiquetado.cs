/*
 * Tag assignment that raises changes and is validable, linking an EvvaRex_Tags to an entity id
 * with an attached value.
 */
namespace EvvaRex.Modelos.Transaccional.Tags
{
    using System.ComponentModel;

    using EvvaRex.Modelos.Shared.Base;

    public interface IEtiquetado : INotifyPropertyChanged, IValidable
    {
        EvvaRex_Tags EvvaRex_Tags { get; set; }
        decimal IdEntidad { get; set; }
        string ValorAdjunto { get; set; }
    }
}
