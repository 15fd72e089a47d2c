/*
 * Declares the plain data types used to total a document: per-line detail, cash lines, tax base
 * and other-movement values, and the cash nature, all keyed by StrIdDocumento. InfoTotalizar
 * gathers them for one document together with its module and control mode. None of them derives
 * from BaseModel, so none raises change notices.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Items
{
    /// <summary>
    /// Per-item flags that mark special lines, retentions and freight, matched to an item by
    /// NumIdConcepto.
    /// </summary>
    public class InfoTotalizarItem
    {
        public int IntTipoEspecialItem { get; set; }

        public bool BitEsretencion { get; set; }

        public decimal NumIdConcepto { get; set; }

        public bool BitEsFlete { get; set; }
    }

    public class InfoTotalizarBaseImpuesto
    {
        public string StrIdDocumento { get; set; }

        public decimal NumValor { get; set; }
    }

    public class InfoTotalizarOtrosMovimientos
    {
        public string StrIdDocumento { get; set; }

        public decimal NumValor { get; set; }
    }

    public class InfoTotalizarNaturalezaCaja
    {
        public string StrIdDocumento { get; set; }

        public string NaturalezaCaja { get; set; }
    }

    public class InfoTotalizarDetallado
    {
        public string StrIdDocumento { get; set; }

        public decimal NumValor { get; set; }

        public decimal NumValorImpuesto { get; set; }

        public decimal NumCostoTotal { get; set; }

        public decimal NumCantidad { get; set; }

        public decimal NumValorDescuentoComercial { get; set; }

        public int IntTipoEspecialItem { get; set; }

        public bool BitEsretencion { get; set; }

        public bool BitEsFlete { get; set; }

        /// <summary>
        /// Debito and Credito are separate amounts stored next to StrIdCr_Db; nothing here keeps
        /// them consistent with NumValor.
        /// </summary>
        public decimal Debito { get; set; }

        public decimal Credito { get; set; }

        public string StrIdCr_Db { get; set; }
    }

    public class InfoTotalizarCaja
    {
        public string StrIdDocumento { get; set; }

        public string StrIdCr_Db { get; set; }

        public decimal NumValor { get; set; }

        public string StrNombreCaja { get; set; }
    }

    public class InfoTotalizar
    {
        public string Id { get; set; }

        public string Documento { get; set; }

        /// <summary>
        /// Detalle and DetalleCaja have no initializer, so they are null on a new instance until
        /// assigned.
        /// </summary>
        public List<InfoTotalizarDetallado> Detalle { get; set; }

        public List<InfoTotalizarCaja> DetalleCaja { get; set; }

        public string NaturalezaCaja { get; set; }

        public decimal BaseImpuestos { get; set; }

        public decimal OtrosMovimientos { get; set; }

        public Enums.Modules Modulo { get; set; }

        /// <summary>
        /// Adjustment amount stored as given; the class applies no rounding itself.
        /// </summary>
        public decimal AjusteAlPeso { get; set; }

        public decimal PorcentajeDescuentoPiePagina { get; set; }

        public Enums.ModoControlDocumental ModoControlDocumental { get; set; }
    }
}
