/*
 * Describes a kind of location with a code, a description and six boolean switches, plus the
 * collection of Merlin_BR_Ubicaciones_Shared records of that kind. Each setter passes its backing
 * field by reference, together with the new value, to the inherited SetProperty. Each getter
 * returns the field as is.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_br_ubicacionesTipos_Shared : BaseModel
    {
        private string _strTipoUbicacion;
        private string _strDescripcion;
        private bool _recaudoInmediato;
        private bool _verificarRecaudoInmediatoHospedaje;
        private bool _permiteCambiarTerceroEnRecaudo;
        private bool _permiteRevisarMesaEnFacturacion;
        private bool _imprimirFacturaDespuesDeRecaudo;
        private bool _cerrarVentanaAlFacturar;
        private ICollection<Merlin_BR_Ubicaciones_Shared> _merlin_BR_Ubicaciones;

        /// <summary>
        /// Starts the collection empty so items can be added at once. A HashSet skips an item equal
        /// to one already present.
        /// </summary>
        public Merlin_br_ubicacionesTipos_Shared()
        {
            Merlin_BR_Ubicaciones = new HashSet<Merlin_BR_Ubicaciones_Shared>();
        }

        public string StrTipoUbicacion
        {
            get => _strTipoUbicacion;
			set => SetProperty(ref _strTipoUbicacion, value);
        }
        public string StrDescripcion
        {
            get => _strDescripcion;
			set => SetProperty(ref _strDescripcion, value);
        }
        /// <summary>
        /// Like the other five switches, this is false on a new instance until it is set. Nothing
        /// in this class reads any of them.
        /// </summary>
        public bool RecaudoInmediato { 
			get => _recaudoInmediato; 
			set => SetProperty(ref _recaudoInmediato, value);
        }
        public bool VerificarRecaudoInmediatoHospedaje
        {
            get => _verificarRecaudoInmediatoHospedaje;
			set => SetProperty(ref _verificarRecaudoInmediatoHospedaje, value);
        }
        public bool PermiteCambiarTerceroEnRecaudo {
            get => _permiteCambiarTerceroEnRecaudo;
			set => SetProperty(ref _permiteCambiarTerceroEnRecaudo, value);
        }
        public bool PermiteRevisarMesaEnFacturacion
        {
            get => _permiteRevisarMesaEnFacturacion;
			set => SetProperty(ref _permiteRevisarMesaEnFacturacion, value);
        }
        public bool ImprimirFacturaDespuesDeRecaudo { 
			get => _imprimirFacturaDespuesDeRecaudo; 
			set => SetProperty(ref _imprimirFacturaDespuesDeRecaudo, value);
        }
        public bool CerrarVentanaAlFacturar {
            get => _cerrarVentanaAlFacturar; 
			set => SetProperty(ref _cerrarVentanaAlFacturar, value);
        }
        
        /// <summary>
        /// Adding a location here does not point that location's Merlin_br_ubicacionesTipos back at
        /// this instance, so both sides must be maintained separately.
        /// </summary>
        public virtual ICollection<Merlin_BR_Ubicaciones_Shared> Merlin_BR_Ubicaciones
		{
            get => _merlin_BR_Ubicaciones; 
			set => SetProperty(ref _merlin_BR_Ubicaciones, value);
        }
    }
}
