/*
 * Defines the rental concept for document detail lines. A line matches when its billing concept is
 * flagged as rental or freight. Its validation list starts from the default detail set, drops the
 * inventory check, then adds rental quantity, period and active-item checks, each tied to the
 * member names of the fields they concern.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts;

public class AlquilerConceptDetail : IEngineDetailConcept
{
    public AlquilerConceptDetail(int accessOrder)
    {
        ConceptType = IConceptTypes.Alquiler;
        AccessOrder = accessOrder;
        // The default set must be assigned first, because the removal and addition steps below
        // both work on ValidationSet.
        ValidationSet = EngineFuncs.GetDefaulDetailValidationSet();
        RemoverValidaciones();
        AgregarValidaciones();
    }

    public IConceptTypes ConceptType { get; set; }

    public int AccessOrder { get; set; }


    public List<ValidateSetElementDet> ValidationSet { get; set; }

    public bool Match(IDetalleMovimiento child)
    {
        // A line with no billing concept loaded is simply not a rental line, rather than causing a
        // null dereference.
        if (child.Merlin_ConceptosFacturacion == null)
            return false;
        // Freight lines are handled by this same concept alongside rental items.
        return child.Merlin_ConceptosFacturacion.Bit_AF_Alquiler || child.Merlin_ConceptosFacturacion.BitEsFlete;
    }

    void AgregarValidaciones()
    {

        // This empty instance is only used so that GetMemberNames can read property names from the
        // lambdas.
        var tmp = new Merlin_Movimientos_Pedidos();

        this.AddValidation(EngineFuncs.CalcularCantidadAlquiler, tmp.GetMemberNames(g => g.NumCantidadDigitada));

        this.AddValidation(EngineFuncs.ValidarCantidadAlquiler, tmp.GetMemberNames(g => g.NumCantidadPeriodosAlquiler));
        this.AddValidation(EngineFuncs.ValidarItemAlquilerActivoAsociado, tmp.GetMemberNames(g => g.NumIdConcepto));
    }

    void RemoverValidaciones()
    {
        this.RemoveValidation(EngineFuncs.ValidarInventarios);
    }
}
