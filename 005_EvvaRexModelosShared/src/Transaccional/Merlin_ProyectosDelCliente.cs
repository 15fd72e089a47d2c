/*
 * Client project row that also serves as a search item through ISearchable, exposing its project
 * id as Key and its description as DisplayField. Both interface properties read through to the
 * mapped properties and have empty setters, so values assigned to them are discarded. The
 * SQLite-ignored collection of billing document headers starts empty in the constructor.
 */
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ProyectosDelCliente : BaseModel, ISearchable
    {
        // ISearchable: the key and text of the search (KeyField and SearchField of 041's BusquedaProyectoCliente).
        public object Key { get => NumIdProyectoCliente; set { } }
        /// <summary>
        /// Reads StrDescripcion on every call, so it follows later changes, and a null description
        /// gives a null DisplayField.
        /// </summary>
        public string DisplayField { get => StrDescripcion; set { } }
        /// <summary>
        /// Key boxes this decimal on every read, so Equals against a key boxed from an int is false
        /// even for the same number: (object)5m does not equal (object)5.
        /// </summary>
        private decimal _NumIdProyectoCliente;
        public decimal NumIdProyectoCliente
        {
            get => _NumIdProyectoCliente;
            set => SetProperty(ref _NumIdProyectoCliente, value);
        }

        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get => _NumIdContrato;
            set => SetProperty(ref _NumIdContrato, value);
        }

        private string _StrDescripcion;
        public string StrDescripcion
        {
            get => _StrDescripcion;
            set => SetProperty(ref _StrDescripcion, value);
        }

        private string _StrDireccion;
        public string StrDireccion
        {
            get => _StrDireccion;
            set => SetProperty(ref _StrDireccion, value);
        }

        /// <summary>
        /// Plain flag, false for a new instance; nothing in this class acts on it.
        /// </summary>
        private bool _BitEnviarFactura;
        public bool BitEnviarFactura
        {
            get => _BitEnviarFactura;
            set => SetProperty(ref _BitEnviarFactura, value);
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

        /// <summary>
        /// Creation date held as a string, unlike the DateTime creation date in Merlin_Sectores, so
        /// no date parsing or format check happens here.
        /// </summary>
        private string _DatFechaCrea;
        public string DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        public Merlin_ProyectosDelCliente()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
    }
}
