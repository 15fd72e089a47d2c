/*
 * Maps an associate type (IntTipoAsociado) to a billing concept (NumIdConcepto), keyed by
 * NumRubro, with flags for cyclic charging, instalments, interest, installation, optional
 * selection, capital contribution and advances. The scalar properties store through SetProperty
 * from BaseModel. The related concept and associate type are navigation members that sqlite-net
 * excludes from the table. Neither constructor fills them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Configuracion_CBC : BaseModel
    {
        private decimal _NumRubro;
        private int _IntTipoAsociado;
        private decimal _NumIdConcepto;
        private bool _BitCiclico;
        private bool _BitCalularSoloEnVencimiento;
        private bool _BitAplicaCuotas;
        /// <summary>
        /// Despite the Bit prefix this is a short count, not a flag.
        /// </summary>
        private short _BitNumMaxCuotas;
        private bool _BitEsInstalacion;
        private int _IntStatus;
        private bool _BitAplicanIntereses;
        /// <summary>
        /// Nullable, so null is a third state apart from false and must be handled by readers.
        /// </summary>
        private Nullable<bool> _BitCobroCiclicloInhabilitado;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private bool _Bitopcional;
        private int _IntBaseCalculo;
        private bool _BitEsAporte;
        private Merlin_TipoAsociado _Merlin_TipoAsociado;
        private bool _BitGenerarAnticipo;

        public Merlin_Configuracion_CBC() { }

        /// <summary>
        /// Sets only the two linking ids: idTipoContrato goes to IntTipoAsociado and idItem to
        /// NumIdConcepto. NumRubro stays 0, every bool is false, BitCobroCiclicloInhabilitado is
        /// null and both navigation members are null. For example, new Merlin_Configuracion_CBC(3,
        /// 120m) gives IntTipoAsociado 3 and NumIdConcepto 120.
        /// </summary>
        public Merlin_Configuracion_CBC(int idTipoContrato, decimal idItem)
        {
            // Assigning through the properties rather than the fields runs SetProperty for each
            // value.
            IntTipoAsociado = idTipoContrato;
            NumIdConcepto = idItem;
        }

        public decimal NumRubro { get { return _NumRubro; } set { SetProperty(ref _NumRubro, value); } }
        public int IntTipoAsociado { get { return _IntTipoAsociado; } set { SetProperty(ref _IntTipoAsociado, value); } }
        public decimal NumIdConcepto { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value); } }
        public bool BitCiclico { get { return _BitCiclico; } set { SetProperty(ref _BitCiclico, value); } }
        public bool BitCalularSoloEnVencimiento { get { return _BitCalularSoloEnVencimiento; } set { SetProperty(ref _BitCalularSoloEnVencimiento, value); } }
        public bool BitAplicaCuotas { get { return _BitAplicaCuotas; } set { SetProperty(ref _BitAplicaCuotas, value); } }
        /// <summary>
        /// Range is that of short (up to 32767); nothing here ties it to BitAplicaCuotas.
        /// </summary>
        public short BitNumMaxCuotas { get { return _BitNumMaxCuotas; } set { SetProperty(ref _BitNumMaxCuotas, value); } }
        public bool BitEsInstalacion { get { return _BitEsInstalacion; } set { SetProperty(ref _BitEsInstalacion, value); } }
        public int IntStatus { get { return _IntStatus; } set { SetProperty(ref _IntStatus, value); } }
        public bool BitAplicanIntereses { get { return _BitAplicanIntereses; } set { SetProperty(ref _BitAplicanIntereses, value); } }
        /// <summary>
        /// Reads and writes go through the nullable backing field unchanged.
        /// </summary>
        public Nullable<bool> BitCobroCiclicloInhabilitado { get { return _BitCobroCiclicloInhabilitado; } set { SetProperty(ref _BitCobroCiclicloInhabilitado, value); } }

		/// <summary>
		/// Hace que este rubro deba ser seleccionado de forma opcional antes de realizar una venta
		/// </summary>
		public bool Bitopcional { get { return _Bitopcional; } set { SetProperty(ref _Bitopcional, value); } }

        /// <summary>
        /// Define la base de calculo a la que se aplica el rubro, Pago minimo, Facturado sin IVA, Facturado total, Actual sin IVA, etc
        /// </summary>
        public int IntBaseCalculo { get { return _IntBaseCalculo; } set { SetProperty(ref _IntBaseCalculo, value); } }

        /// <summary>
        /// BitEsAporte indica que este cobro debe tomarse como aporte a capital
        /// </summary>
        public bool BitEsAporte { get { return _BitEsAporte; } set { SetProperty(ref _BitEsAporte, value); } }

		/// <summary>
		/// Indica si es generado para los cobros del tipo anticipo
		/// </summary>
		public bool BitGenerarAnticipo { get { return _BitGenerarAnticipo; } set { SetProperty(ref _BitGenerarAnticipo, value); } }

        /// <summary>
        /// These two navigation members are ignored by the SQLite mapping, so only the scalar ids
        /// persist the link to the concept and the associate type.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get { return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value); } }
        [SQLite.Ignore]
        public virtual Merlin_TipoAsociado Merlin_TipoAsociado { get { return _Merlin_TipoAsociado; } set { SetProperty(ref _Merlin_TipoAsociado, value); } }
    }

}
