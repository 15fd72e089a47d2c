/*
 * Builds the fallback header concept of the document engine. The constructor fills ValidationSet
 * with pairs of an EngineFuncs routine and the header fields whose change should fire it, and
 * Match accepts every document. Field names come from GetMemberNames over lambdas on
 * Merlin_MovimientoDocumentosFacturacion_Enc, so they are taken from property references rather
 * than string literals. ConceptType is fixed here as GeneradoPorCliente.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts
{
    /// <summary>
    /// Concepto genérico que aplica para cualquier concepto transaccional generado desde la WEB. Cada vez que el Motor Documental reciba un documento que no tenga un concepto asignado entonces utilizará este.
    /// </summary>
    public class GenericDocConcept : IEngineHeaderConcept
    {
        /// <summary>
        /// Conjunto de validaciones post-guardado para el encabezado.Cada item de esta coleccion se ejecuta despues de que el documento sea guardado dentro de la base de datos.
        /// </summary>
        public List<BasicValidationItem<EngineDocument>> PostSaveValidationSet { get; set; }

        public GenericDocConcept()
        {
            // Serves only as the receiver for GetMemberNames, so the field-selector lambdas below
            // are typed against the header model; none of its values are read here.
            Merlin_MovimientoDocumentosFacturacion_Enc encabezado = new Merlin_MovimientoDocumentosFacturacion_Enc();

            // The setter is private, so this constructor is the only place the concept type is
            // assigned.
            ConceptType = IConceptTypes.GeneradoPorCliente;

            // The list is created before any AddValidation call, and the calls that follow are the
            // only registrations made in this class.
            ValidationSet = new List<ValidateSetElementEnc>();
            #region Validaciones Genericas
            // An anonymous-type selector names several fields at once: a change to NumIdContrato,
            // IntIdDocumento or IntIdDocumentoConfirmar is tied to MostrarParamaetrosAIU.
            this.AddValidation(doc => EngineFuncs.MostrarParamaetrosAIU(doc), encabezado.GetMemberNames(g => new { g.NumIdContrato, g.IntIdDocumento, g.IntIdDocumentoConfirmar }));
            
            // This entry uses the same three fields as the previous one, so one change to any of
            // them is tied to both routines.
            this.AddValidation(doc => EngineFuncs.ValidateTercero(doc), encabezado.GetMemberNames(g => new { g.NumIdContrato, g.IntIdDocumento, g.IntIdDocumentoConfirmar }));

            this.AddValidation(doc => EngineFuncs.ConceptoTransaccional(doc), encabezado.GetMemberNames(g => new { g.NumIdContrato, g.IntIdConceptoTransaccional, g.StrIdDocumentoBaseNota }));
            // A single-member selector: only IntIdConceptoTransaccional is tied to
            // ActualizarConceptoTransDetalle. That field is also in the selector of the entry
            // above.
            this.AddValidation(doc => EngineFuncs.ActualizarConceptoTransDetalle(doc), encabezado.GetMemberNames(g => g.IntIdConceptoTransaccional));
            // Many entries from here on name NumIdContrato, alone or inside an anonymous selector,
            // so a change to the contract field is tied to each of them.
            this.AddValidation(doc => EngineFuncs.Moneda(doc), encabezado.GetMemberNames(g => g.NumIdContrato));
            this.AddValidation(doc => EngineFuncs.AsignarListaPreciosYDesc(doc), encabezado.GetMemberNames(g => g.NumIdContrato));
            // IntIdModulo is likewise named by several entries, among them IdDocumento,
            // ValoresDefectoInventario and SetModoGenerarOP.
            this.AddValidation(doc => EngineFuncs.EncabezadoAuxiliarPedido(doc), encabezado.GetMemberNames(g => g.IntIdModulo));
            this.AddValidation(doc => EngineFuncs.Vendedor(doc), encabezado.GetMemberNames(g => new {g.NumIdTerceroVendedor,g.NumIdContrato}));
            this.AddValidation(doc => EngineFuncs.IdDocumento(doc), encabezado.GetMemberNames(g => g.IntIdModulo));
            this.AddValidation(doc => EngineFuncs.ValoresDefectoInventario(doc), encabezado.GetMemberNames(g => g.IntIdModulo));
            this.AddValidation(doc => EngineFuncs.FechaDocumento(doc), encabezado.GetMemberNames(g => new { g.DatFechaDocumento, g.NumIdContrato,g.PlazoPago }));
            // The entry is keyed on both dates, so editing either the document date or the due
            // date is tied to FechaVencimiento.
            this.AddValidation(doc => EngineFuncs.FechaVencimiento(doc), encabezado.GetMemberNames(g => new { g.DatFechaDocumento, g.DatFechaVencimiento }));
            this.AddValidation(doc => EngineFuncs.ResolucionDeFacturacion(doc), encabezado.GetMemberNames(g => new { g.IntIdDocumentoConfirmar, g.IntIdDocumento }));
            this.AddValidation(doc => EngineFuncs.FaceRequisitosTercero(doc), encabezado.GetMemberNames(g => new { g.IntIdDocumentoConfirmar, g.IntIdDocumento }));
            this.AddValidation(doc => EngineFuncs.AsignarShipTo(doc), encabezado.GetMemberNames(g => g.NumIdContrato));
            this.AddValidation(doc => EngineFuncs.ActualizarTRM(doc), encabezado.GetMemberNames(g => new { g.DatFechaDocumento, g.IntIdmoneda }));
            this.AddValidation(doc => EngineFuncs.AjustarValorMonedaLocal(doc), encabezado.GetMemberNames(g => new { g.NumValorTrm }));
            // A single selector lists six header members, the three AIU values among them; a
            // change to any one of them is tied to ReprocesarDetalleAsync.
            this.AddValidation(doc => EngineFuncs.ReprocesarDetalleAsync(doc), encabezado.GetMemberNames(g => new { g.NumAiu_A, g.NumAiu_I, g.NumAiu_U, g.IntIdConceptoTransaccional, g.NumIdTerceroVendedor, g.Aiu_IncluidoEnElPrecio }));
            this.AddValidation(doc => EngineFuncs.MarcarManejoCajEnDocAsync(doc), encabezado.GetMemberNames(g => new { g.IntIdConceptoTransaccional, g.IntIdModulo, g.NumIdContrato, g.StrIdDocumento, g.StrIdDocumentoBaseNota }));
            this.AddValidation(doc => EngineFuncs.RevisarCondicionesCarteraCxC(doc), encabezado.GetMemberNames(g => g.NumIdContrato));
            this.AddValidation(doc => EngineFuncs.PasarDocDeContadoACredito(doc), encabezado.GetMemberNames(g => new { g.IntIdConceptoTransaccional,g.NumIdContrato,g.StrIdDocumento,g.StrIdDocumentoBaseNota }));
            this.AddValidation(doc => EngineFuncs.ValidarTerceroActivo(doc), encabezado.GetMemberNames(g => g.NumIdContrato));
            this.AddValidation(doc => EngineFuncs.ValidarObservaciones(doc), encabezado.GetMemberNames(g => g.StrObservacionDocumento));

            // ValorAjusteAlPeso is named by this entry alone in the set.
            this.AddValidation(doc => EngineFuncs.ProcesarAjusteAlPesoAsync(doc), encabezado.GetMemberNames(g => g.ValorAjusteAlPeso));

            // Both the footer-discount percentage and the footer-discount value point to the same
            // routine, whichever of the two is edited.
            this.AddValidation(doc => EngineFuncs.ProcesarDescuentoPiePagina(doc), encabezado.GetMemberNames(g => new { g.PorcentajeDescuentoPiePagina, g.ValorDescuentoPiePagina }));
            this.AddValidation(doc => EngineFuncs.ValidarOtraDireccion(doc), encabezado.GetMemberNames(g => new { g.IdDireccion, g.EvvaRex_Terceros_OtrasDirecciones }));

            this.AddValidation(doc => EngineFuncs.SetModoGenerarOP(doc), encabezado.GetMemberNames(g => g.IntIdModulo));
            this.AddValidation(doc => EngineFuncs.PrepararParametrosProduccionAsync(doc), encabezado.GetMemberNames(g => g.NumIdContrato));

            this.AddValidation(doc => EngineFuncs.AgregarExplicacion(doc), encabezado.GetMemberNames(g => g.NumIdContrato));

            #endregion
        }

        /// <summary>
        /// Because only the constructor sets this property, every instance reports
        /// GeneradoPorCliente.
        /// </summary>
        public IConceptTypes ConceptType { get; private set; }


        /// <summary>
        /// Conjunto de validaciones. Los campos en la lista harán que se dispare la función asignada al campo
        /// </summary>
        public List<ValidateSetElementEnc> ValidationSet { get; set; }

        /// <summary>
        ///  Por defecto este concepto aplica en todos los casos.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        public bool Match(EngineDocument doc)
        {
            // The doc argument is never inspected, so this concept matches any document passed to
            // it.
            return true;
        }
    }
}
