/*
 * Defines the rental concept for document headers, which applies when the document's configured
 * module is the rental module. It reuses GenericDocConcept's validation set and appends rental
 * date initialisation, date consistency checks and a rental-time adjustment, each tied to the
 * member names of the fields involved. Two liquidation checks are registered separately as
 * post-save validations.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts;

public class AlquilerConceptHeader : IEngineHeaderConcept
{
    /// <summary>
    /// Instance whose only use is supplying member names of the order header's date fields.
    /// </summary>
    Merlin_MovimientoDocumentos_Pedidos_Enc p;
    public AlquilerConceptHeader()
    {
        p = new Merlin_MovimientoDocumentos_Pedidos_Enc();
        Merlin_MovimientoDocumentosFacturacion_Enc tmp
            = new Merlin_MovimientoDocumentosFacturacion_Enc();

        // The generic concept is built only to take its validation list, so the rental checks are
        // appended after the generic ones.
        var gen = new GenericDocConcept();
        ConceptType = IConceptTypes.Alquiler;
        ValidationSet = gen.ValidationSet;

        // The billing header instance supplies the member name of the module id field for date
        // initialisation.
        this.AddValidation(EngineFuncs.IniciarFechasAlquilerAsync, tmp.GetMemberNames(g => new { g.IntIdModulo }));
        // Both date validations are tied to the same four event, delivery and pickup date fields.
        this.AddValidation(EngineFuncs.ValidarFechasAlquiler, p.GetMemberNames(g => new { g.DatFechaInicioEvento, g.DatFechaFinEvento, g.DatFechaEntrega, g.DatFehaRecogida }));
        this.AddValidation(EngineFuncs.ValidarFechasEntregaSalida, p.GetMemberNames(g => new { g.DatFechaInicioEvento, g.DatFechaFinEvento, g.DatFechaEntrega, g.DatFehaRecogida }));
        //Liquidaciones
        this.AddValidation(EngineFuncs.AjustarTiempoAlquilerAsync, p.GetMemberNames(g => new { g.DatFechaInicioEvento, g.DatFechaFinEvento }));
        // These go into the post-save list rather than ValidationSet, so they are kept apart from
        // the field-bound checks.
        this.AddPostSaveValidation(EngineFuncs.RevisarLiquidacionCompleta);
        this.AddPostSaveValidation(EngineFuncs.AjustarEstadoLiquidacionParcialTiempo);
    }
    public List<ValidateSetElementEnc> ValidationSet { get; set; }


    public List<BasicValidationItem<EngineDocument>> PostSaveValidationSet { get; set; }

    public IConceptTypes ConceptType { get; set; }

    public bool Match(EngineDocument doc)
    {
        // A missing document never matches, so no module check is attempted.
        if (doc == null)
            return false;
#pragma warning disable CS0618 // 'Modules.Alquiler' is obsolete: 'Use configured modules in VADV_Impresiones_Formatos_Conf view'
        // Matching depends only on the module in the document's configuration.
        return doc.Config.Module == Modelos.Shared.Enums.Modules.Alquiler;
#pragma warning restore CS0618 // 'Modules.Alquiler' is obsolete: 'Use configured modules in VADV_Impresiones_Formatos_Conf view'
    }
}
