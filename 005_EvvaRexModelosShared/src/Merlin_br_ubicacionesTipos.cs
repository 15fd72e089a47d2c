using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_br_ubicacionesTiposRepository.
    ///<para>
    ///Table: Merlin_br_ubicacionesTipos
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - StrTipoUbicacion</br>
    ///</para>
    ///</summary>   
    public class Merlin_br_ubicacionesTipos : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: StrTipoUbicacion
        ///</para>
        /// <para>        
        ///Type: nchar(10)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private string _strTipoUbicacion;
        /// <summary>
        /// nchar(10) is fixed length, so values read back can carry trailing spaces to fill 10
        /// characters. Merlin_BR_Ubicaciones.StrTipoubicacion is varchar(10), so an equal key can
        /// differ from it by padding in a plain string comparison.
        /// </summary>
        public string StrTipoUbicacion
        {
            get { return _strTipoUbicacion; }
            set { SetProperty(ref _strTipoUbicacion, value, nameof(StrTipoUbicacion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: StrDescripcion
        ///</para>
        /// <para>        
        ///Type: nchar(10)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strDescripcion;
        /// <summary>
        /// This is also nchar(10): at most 10 characters, space-padded to that length in the
        /// column.
        /// </summary>
        public string StrDescripcion
        {
            get { return _strDescripcion; }
            set { SetProperty(ref _strDescripcion, value, nameof(StrDescripcion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: RecaudoInmediato
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _recaudoInmediato;
        /// <summary>
        /// Every bool in this type maps to a not nullable bit. A new instance therefore starts with
        /// every flag false until it is set.
        /// </summary>
        public bool RecaudoInmediato
        {
            get { return _recaudoInmediato; }
            set { SetProperty(ref _recaudoInmediato, value, nameof(RecaudoInmediato)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: VerificarRecaudoInmediatoHospedaje
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _verificarRecaudoInmediatoHospedaje;
        public bool VerificarRecaudoInmediatoHospedaje
        {
            get { return _verificarRecaudoInmediatoHospedaje; }
            set { SetProperty(ref _verificarRecaudoInmediatoHospedaje, value, nameof(VerificarRecaudoInmediatoHospedaje)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: PermiteCambiarTerceroEnRecaudo
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _permiteCambiarTerceroEnRecaudo;
        public bool PermiteCambiarTerceroEnRecaudo
        {
            get { return _permiteCambiarTerceroEnRecaudo; }
            set { SetProperty(ref _permiteCambiarTerceroEnRecaudo, value, nameof(PermiteCambiarTerceroEnRecaudo)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: PermiteRevisarMesaEnFacturacion
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _permiteRevisarMesaEnFacturacion;
        public bool PermiteRevisarMesaEnFacturacion
        {
            get { return _permiteRevisarMesaEnFacturacion; }
            set { SetProperty(ref _permiteRevisarMesaEnFacturacion, value, nameof(PermiteRevisarMesaEnFacturacion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: ImprimirFacturaDespuesDeRecaudo
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _imprimirFacturaDespuesDeRecaudo;
        public bool ImprimirFacturaDespuesDeRecaudo
        {
            get { return _imprimirFacturaDespuesDeRecaudo; }
            set { SetProperty(ref _imprimirFacturaDespuesDeRecaudo, value, nameof(ImprimirFacturaDespuesDeRecaudo)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_br_ubicacionesTipos
        ///</para>
        /// <para>
        ///Table Field Name: CerrarVentanaAlFacturar
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _cerrarVentanaAlFacturar;
        public bool CerrarVentanaAlFacturar
        {
            get { return _cerrarVentanaAlFacturar; }
            set { SetProperty(ref _cerrarVentanaAlFacturar, value, nameof(CerrarVentanaAlFacturar)); }
        }
        /// <summary>
        ///<para>Referneces from: Merlin_BR_Ubicaciones.StrTipoubicacion</para>
        ///<para>Navigation property</para>
        /// <para>Name: Merlin_BR_Ubicaciones</para> 
        ///</summary>
        private ICollection<Merlin_BR_Ubicaciones> _merlin_BR_Ubicaciones;
        /// <summary>
        /// This holds the locations whose StrTipoubicacion matches this type's key. It is the
        /// inverse side of Merlin_BR_Ubicaciones.Merlin_br_ubicacionesTipos.
        /// </summary>
        public virtual ICollection<Merlin_BR_Ubicaciones> Merlin_BR_Ubicaciones
        {
            get { return _merlin_BR_Ubicaciones; }
            set { SetProperty(ref _merlin_BR_Ubicaciones, value, nameof(Merlin_BR_Ubicaciones)); }
        }

        /// <summary>
        /// The collection starts empty rather than null, so locations can be added without a null
        /// check. The setter may still replace it afterwards.
        /// </summary>
        public Merlin_br_ubicacionesTipos()
        {
            // This goes through the property, and therefore through SetProperty, like any later
            // assignment.
            Merlin_BR_Ubicaciones = new HashSet<Merlin_BR_Ubicaciones>();
        }
    }
}
