/*
 * Shipping details for a contract: recipient names, address, postal code, location text and city,
 * keyed by a decimal Id and tied to a contract by the decimal NumIdContrato. The Merlin_Contratos
 * reference and the collection of Merlin_MovimientoDocumentosFacturacion_Enc documents are
 * in-memory links that [Ignore] excludes from sqlite-net. The constructor creates only the
 * collection, and the contract reference stays null until a caller attaches it.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Contratos_ShippingInfo:BaseModel
    {
        public Merlin_Contratos_ShippingInfo()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
        /// <summary>
        /// Both keys are decimal, so whole-number ids are stored without the range limit of the
        /// Int16 keys used by other types in this namespace.
        /// </summary>
        private decimal _Id;
        public decimal Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }
        private decimal _NumIdContrato;

        public decimal NumIdContrato
        {
            get => _NumIdContrato;
            set => SetProperty(ref _NumIdContrato, value);
        }

        

        private string _NombresDestinatario;

        public string NombresDestinatario
        {
            get => _NombresDestinatario;
            set => SetProperty(ref _NombresDestinatario, value);
        }

        /// <summary>
        /// sqlite-net maps the property name as written to its column, so a rename changes the
        /// column it expects.
        /// </summary>
        private string _AppellidosDestinatario;

        public string AppellidosDestinatario
        {
            get => _AppellidosDestinatario;
            set => SetProperty(ref _AppellidosDestinatario, value);
        }
        private string _Direccion;

        public string Direccion
        {
            get => _Direccion;
            set => SetProperty(ref _Direccion, value);
        }
        private string _CodigoPostal;

        public string CodigoPostal
        {
            get => _CodigoPostal;
            set => SetProperty(ref _CodigoPostal, value);
        }
        /// <summary>
        /// A free-text location string; nothing here links it to a Merlin_Geo_Ubicaciones object.
        /// </summary>
        private string _UbicacionGeografica;

        public string UbicacionGeografica
        {
            get => _UbicacionGeografica;
            set => SetProperty(ref _UbicacionGeografica, value);
        }
        private string _Ciudad;

        public string Ciudad
        {
            get => _Ciudad;
            set => SetProperty(ref _Ciudad, value);
        }
        /// <summary>
        /// Nothing keeps this reference in step with NumIdContrato; setting one leaves the other
        /// unchanged.
        /// </summary>
        private EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos _Merlin_Contratos;

        [Ignore]
        public virtual EvvaRex.Modelos.Shared.Transaccional.Merlin_Contratos Merlin_Contratos
        {
            get => _Merlin_Contratos;
            set => SetProperty(ref _Merlin_Contratos, value);
        }

        private ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;

        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }
    }
}
