/*
 * Plain data model for a service type: an integer id, a description and an integer document id,
 * each set through the inherited SetProperty. A related collection of Merlin_TipoAsociado items
 * hangs off it. That collection is marked Ignore, so sqlite-net leaves it out of the table
 * mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_ESP_TipoServicio : BaseModel
    {
       
        private int _IdTipoServicio;
        private string _Descripcion;
        private int _IntIdDocumentoFactura;

        public EvvaRex_ESP_TipoServicio()
        {
            // Starts the related collection empty, so a new instance can take items without a null
            // check. A later setter call can still replace it with null.
            Merlin_TipoAsociado = new ObservableCollection<Merlin_TipoAsociado>();
        }
        public int IdTipoServicio { get => _IdTipoServicio; set => SetProperty(ref _IdTipoServicio, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        public int IntIdDocumentoFactura { get => _IntIdDocumentoFactura; set => SetProperty(ref _IntIdDocumentoFactura, value); }
        
        
        private ObservableCollection<Merlin_TipoAsociado> _Merlin_TipoAsociado;
        [Ignore]
        public virtual ObservableCollection<Merlin_TipoAsociado> Merlin_TipoAsociado
        {
            get => _Merlin_TipoAsociado;
            set=> SetProperty(ref _Merlin_TipoAsociado, value);

        }

    }
    
}
