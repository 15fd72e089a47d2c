/*
 * Defines shared types for commercial documents: how a document's items are added, its dummie
 * mode, line record kinds, credit/debit indicators, retention calculation methods, and the
 * IDocumento contract for validating and adding items. It ends with delegate signatures for
 * detail, header, protection, state and item-deletion events, each taking a sender and a typed
 * argument object.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared;
using EvvaRex.Common;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// AmbientValue is true only for Interactivo, false for Programatico and Documentos, and Nuevo
    /// carries none; values run 0 to 3 without gaps.
    /// </summary>
    public enum ModoDelDocumento
    {
        [Description("Los items son agregados directamente por el usuario")]
        [AmbientValue(true)]
        Interactivo,
        [Description("Los items son agregados por un programa")]
        [AmbientValue(false)]
        Programatico,
        [Description("Los items son agregados por los servicios SOA (pedidos de las ubicaciones)")]
        [AmbientValue(false)]
        Documentos = 2,
        /// <summary>A new document (production orders, order screens).</summary>
        Nuevo = 3
    }
    /// <summary>
    /// Indica el modo dummie que soportan los documentos
    /// </summary>
    public enum DummieDoc
    {
        /// <summary>
        /// Crea un documento dummie directamente en el servidor
        /// </summary>
        [Description("Crea un documento dummie directamente en el servidor")]
        si,
        /// <summary>
        /// Crea un documento real directamente en el servidor
        /// </summary>
        [Description("Crea un documento real directamente en el servidor")]
        no,
        /// <summary>
        /// Crea un documento local, para ser confirmado posteriormente en el servidor
        /// </summary>
        [Description("Crea un documento local, para ser confirmado posteriormente en el servidor")]
        local,
        [Description("Crea un documento dummie en proceso (pedido abierto de los servicios SOA)")]
        Enproceso = 3,
    }
    public enum TipoDeRegistro
    {
        [Description("Registro generado por operaciones estandar de compra / venta")]
        Estandar,

        [Description("Registro que se genera cuando se va a cruzar un registro de una financiacion")]
        CruzarFinanciacion,
        [Description("Registro que se genera cuando se recauda una financiación para cruzar el documento Aviso de cobro")]
        Virtual,
    }
    /// <summary>
    /// Each member holds its one-letter indicator in an AmbientValue, "C" for Credito and "D" for
    /// Debito, separate from the integer values 0 and 1.
    /// </summary>
    public enum TipoCreditoDebito
    {
        [Description("Indicador del valor Credito")]
        [AmbientValue("C")]
        Credito,
        [Description("Indicador del valor Debito")]
        [AmbientValue("D")]
        Debito,
    }
    /// <summary>
    /// A document exposes its record through Doc and accepts items as remission lines or as
    /// movement lines; the two Calcula flags are boolean switches for taxes and withholdings.
    /// </summary>
    public interface IDocumento
    {
        EstadoProceso ValidarItem(AddItemArgs Item);
        Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; set; }
        bool CalculaImpuestos { get; set; }
        bool CalculaRetenciones { get; set; }
        EstadoProceso AddItemRemision(AddItemArgs args);
        /// <summary>
        /// CalcularImpuestos defaults to true, so a caller omitting it asks for tax calculation on
        /// the added movement.
        /// </summary>
        EstadoProceso AddItemMovimientos(AddItemArgs args, bool CalcularImpuestos = true);
    }
    public enum MetodoCalculoRetenciones
    {
        CalculoRetencionSinDefinir,

        CalculoReteFuenteMayorTasa,
        /// <summary>
        /// Set to 3, so no member has value 2: CalculoRetencionSinDefinir is 0,
        /// CalculoReteFuenteMayorTasa 1, and the members after this one are 4, 5 and 6.
        /// </summary>
        CalculoReteIvaMayorTasa = 3,
        CalculoReteIvaRegimenSimplificado,
        CalculoRetencionPorItem,
        CalculoRetencionFNG,
    }
    public delegate void DocumentDetailChangedHandler(object sender, DocumentDetailChangedEventArgs e);
    public enum DocumentHeaderChangedChangeType
    {
        Created,
        PropertyChanged,
        ModuleParmsloaded
    }
    public delegate void DocumentHeaderChangedHandler(object sender, DocumentHeaderChangedEventArgs e);
    public delegate void DocumentProtectionChangedHandler(object sender, DocumentProtectionChangedEventArgs e);
    public delegate void DocumentStateChangedHandler(object sender, DocumentStateChangedEventArgs e);
    public delegate void ItemDeletedHandler(object sender, ItemDeletedEventArgs e);
}
