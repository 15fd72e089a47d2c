/*
 * Holds one location record as plain properties. Every setter passes its backing field by
 * reference, together with the new value, to the inherited SetProperty. Every getter returns its
 * field unchanged. The record links to one Merlin_br_ubicacionesTipos_Shared and owns a collection
 * of Merlin_BR_Mesas, which starts out empty.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared
{
    public class Merlin_BR_Ubicaciones_Shared : BaseModel
    {
        private int _intIdUbicacion;
        private string _strDescripcionUbicacion;
        private string _strLinkImage;
        private string _strRGB_Ubi;
        private bool _bitDomicilios;
        private bool _bitMostrarEnVisorMesas;
        private string _strTipoubicacion;
        private string _strLinkImage2;
        private int _intNumeroCopiasFactura;
        private ICollection<Merlin_BR_Mesas> _merlin_BR_Mesas;
        private Merlin_br_ubicacionesTipos_Shared _merlin_br_ubicacionesTipos;

        /// <summary>
        /// Assigns an empty HashSet through the property so callers can add items without a null
        /// check. The set skips an item equal to one already present. A later assignment can still
        /// replace it with any collection, or with null.
        /// </summary>
        public Merlin_BR_Ubicaciones_Shared()
        {
            Merlin_BR_Mesas = new HashSet<Merlin_BR_Mesas>();
        }
        
        public int IntIdUbicacion
		{
			get => _intIdUbicacion;
			set => SetProperty(ref _intIdUbicacion, value);
		}
        public string StrDescripcionUbicacion
		{
			get => _strDescripcionUbicacion;
			set => SetProperty(ref _strDescripcionUbicacion, value);
		}
        public string StrLinkImage
		{
			get => _strLinkImage;
			set => SetProperty(ref _strLinkImage, value);
		}
        public string StrRGB_Ubi
		{
			get => _strRGB_Ubi;
			set => SetProperty(ref _strRGB_Ubi, value);
		}
        public bool BitDomicilios
		{
			get => _bitDomicilios;
			set => SetProperty(ref _bitDomicilios, value);
		}
        public bool BitMostrarEnVisorMesas
		{
			get => _bitMostrarEnVisorMesas;
			set => SetProperty(ref _bitMostrarEnVisorMesas, value);
		}
        /// <summary>
        /// Stored apart from the Merlin_br_ubicacionesTipos reference, and nothing in this class
        /// keeps the two consistent.
        /// </summary>
        public string StrTipoubicacion
		{
			get => _strTipoubicacion;
			set => SetProperty(ref _strTipoubicacion, value);
		}
        public string StrLinkImage2
		{
			get => _strLinkImage2;
			set => SetProperty(ref _strLinkImage2, value);
		}
        /// <summary>
        /// Has no range check, so zero or negative values are stored as given.
        /// </summary>
        public int IntNumeroCopiasFactura
		{
			get => _intNumeroCopiasFactura;
			set => SetProperty(ref _intNumeroCopiasFactura, value);
		}
        
        public virtual ICollection<Merlin_BR_Mesas> Merlin_BR_Mesas
		{
			get => _merlin_BR_Mesas;
			set => SetProperty(ref _merlin_BR_Mesas, value);
		}
        
        /// <summary>
        /// Setting this does not add the location to the type's Merlin_BR_Ubicaciones collection,
        /// so each side must be updated separately.
        /// </summary>
        public virtual Merlin_br_ubicacionesTipos_Shared Merlin_br_ubicacionesTipos { 
			get => _merlin_br_ubicacionesTipos; 
			set => SetProperty(ref _merlin_br_ubicacionesTipos, value);
		}
    }
}
