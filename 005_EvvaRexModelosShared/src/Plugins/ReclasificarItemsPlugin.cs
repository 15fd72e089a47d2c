/*
 * Carries one item row for the item reclassification plugin: classification strings, identifiers,
 * inventory and cost figures, accounting account codes, tax data and a policy. Scalar properties
 * store through the inherited SetProperty, while the ReclasificarImpuestos list is a plain
 * auto-property. Nothing here validates a value or derives one field from another, so callers must
 * fill related fields together.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Plugins
{
    public class ReclasificarItemsPlugin : BaseModel
    {
        /// <summary>
        /// Starts the tax list empty so callers can add operations without a null check. The public
        /// setter can still replace it, including with null.
        /// </summary>
        public ReclasificarItemsPlugin()
        {
            ReclasificarImpuestos = new List<ReclasificarImpuesto>();
        }

        /// <summary>
        /// Clase, Linea and Grupo are free strings, with no check that they exist or belong
        /// together.
        /// </summary>
        string _Clase;
        public string Clase { get { return _Clase; } set { SetProperty(ref _Clase, value); } }
        string _Linea;
        public string Linea { get { return _Linea; } set { SetProperty(ref _Linea, value); } }
        string _Grupo;
        public string Grupo { get { return _Grupo; } set { SetProperty(ref _Grupo, value); } }
        decimal _NumIdConcepto;
        public decimal NumIdConcepto { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value); } }
        string _StrDescripcionConcepto;
        public string StrDescripcionConcepto { get { return _StrDescripcionConcepto; } set { SetProperty(ref _StrDescripcionConcepto, value); } }
        string _StrCodBarras;
        public string StrCodBarras { get { return _StrCodBarras; } set { SetProperty(ref _StrCodBarras, value); } }
        string _StrReferencia;
        public string StrReferencia { get { return _StrReferencia; } set { SetProperty(ref _StrReferencia, value); } }
        string _StrItemCodigo;
        public string StrItemCodigo { get { return _StrItemCodigo; } set { SetProperty(ref _StrItemCodigo, value); } }
        /// <summary>
        /// Stored as given; nothing here ties it to NumCantidad or to the cost fields.
        /// </summary>
        bool _BitControlInventario;
        public bool BitControlInventario { get { return _BitControlInventario; } set { SetProperty(ref _BitControlInventario, value); } }
        decimal _NumCantidad;
        public decimal NumCantidad { get { return _NumCantidad; } set { SetProperty(ref _NumCantidad, value); } }
        string _StrCodigoUM;
        public string StrCodigoUM { get { return _StrCodigoUM; } set { SetProperty(ref _StrCodigoUM, value); } }
        /// <summary>
        /// CostoPromedio and UltimoCosto are independent decimals, and neither is computed from the
        /// other here.
        /// </summary>
        decimal _CostoPromedio;
        public decimal CostoPromedio { get { return _CostoPromedio; } set { SetProperty(ref _CostoPromedio, value); } }
        decimal _UltimoCosto;
        public decimal UltimoCosto { get { return _UltimoCosto; } set { SetProperty(ref _UltimoCosto, value); } }
        int _IntIdLista;
        public int IntIdLista { get { return _IntIdLista; } set { SetProperty(ref _IntIdLista, value); } }
        decimal _NumValorFacturacion;
        public decimal NumValorFacturacion { get { return _NumValorFacturacion; } set { SetProperty(ref _NumValorFacturacion, value); } }
        /// <summary>
        /// The account fields from here to CuentaDiferido are plain strings, null until set, with
        /// no format check.
        /// </summary>
        string _CuentaVentas;
        public string CuentaVentas { get { return _CuentaVentas; } set { SetProperty(ref _CuentaVentas, value); } }
        string _CuentaDevVentas;
        public string CuentaDevVentas { get { return _CuentaDevVentas; } set { SetProperty(ref _CuentaDevVentas, value); } }
        string _CuentasComprasGastos;
        public string CuentasComprasGastos { get { return _CuentasComprasGastos; } set { SetProperty(ref _CuentasComprasGastos, value); } }
        string _CuentaDevComprasGastos;
        public string CuentaDevComprasGastos { get { return _CuentaDevComprasGastos; } set { SetProperty(ref _CuentaDevComprasGastos, value); } }
        string _CuentaCostoInventario;
        public string CuentaCostoInventario { get { return _CuentaCostoInventario; } set { SetProperty(ref _CuentaCostoInventario, value); } }
        string _CuentaInventario;
        public string CuentaInventario { get { return _CuentaInventario; } set { SetProperty(ref _CuentaInventario, value); } }
        string _CuentaDiferido;
        public string CuentaDiferido { get { return _CuentaDiferido; } set { SetProperty(ref _CuentaDiferido, value); } }

        /// <summary>
        /// A single string, separate from ReclasificarImpuestos; nothing here keeps the two in
        /// step.
        /// </summary>
        string _Impuesto;
        public string Impuesto { get { return _Impuesto; } set { SetProperty(ref _Impuesto, value); } }

        /// <summary>
        /// Unlike the other properties, this one skips SetProperty, so neither replacing the list
        /// nor adding to it goes through that call.
        /// </summary>
        public List<ReclasificarImpuesto> ReclasificarImpuestos { get; set; }

        /// <summary>
        /// IntPolitica and PoliticaReclasificacionStr are stored separately, and setting one does
        /// not update the other.
        /// </summary>
        private int _IntPolitica;
        public int IntPolitica { get => _IntPolitica; set => SetProperty(ref _IntPolitica, value); }
        private string _PoliticaReclasificacionStr;
        public string PoliticaReclasificacionStr { get => _PoliticaReclasificacionStr; set => SetProperty(ref _PoliticaReclasificacionStr, value); }
    }
}
