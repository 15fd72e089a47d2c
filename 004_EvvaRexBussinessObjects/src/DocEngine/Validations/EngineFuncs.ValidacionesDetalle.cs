/*
 * Builds the default set of detail-line validation steps for a movement document. Each
 * ValidateSetElementDet pairs an integer number, a validation method and the names of the
 * Merlin_Movimientos_Novedades properties picked out by a lambda. The numbers run 0 to 13, then 15
 * to 20, then 9999, and are added in that ascending order.
 */
using System.Collections.Generic;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Pos;
using EvvaRex.Tools.Dapper;
using EvvaRex.Recursos.Controles;
using EvvaRex.Common;


namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Creates a fresh list on every call, so a caller can add, remove or reorder entries
        /// without affecting any other caller.
        /// </summary>
        public static List<ValidateSetElementDet> GetDefaulDetailValidationSet()
        {

            // This instance only supplies the type for the property-selecting lambdas below; none
            // of its values are read here.
            var m = new Merlin_Movimientos_Novedades();
           
            var r = new List<ValidateSetElementDet>();
            r.Add(new ValidateSetElementDet(0, ValidarItem, m.GetMemberNames(g => new {g.NumIdConcepto})));
            r.Add(new ValidateSetElementDet(1, ValidarUnidadMedidaVentas, m.GetMemberNames(g => new { g.NumIdConcepto, g.IntIdUM })));
            r.Add(new ValidateSetElementDet(2, NaturalezaDelMovimiento, m.GetMemberNames(g => new { g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(3, UnidadDeMedida, m.GetMemberNames(g => new { g.IntIdUM, g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(4, IdentificadorDelPrecio, m.GetMemberNames(g => new { g.NumIdConcepto })));
            // The quantity step is tied to all three quantity fields, so a change to any one of
            // them relates to it, not only to the typed quantity.
            r.Add(new ValidateSetElementDet(5, ValidarCantidad, m.GetMemberNames(g => new { g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.NumCantidadRechazada })));
            // Cantidad depende efectivamente del NumIdConcepto.
            r.Add(new ValidateSetElementDet(6, ValidarInventarios, m.GetMemberNames(g => new { g.NumIdConcepto, g.NumCantidadDigitada, g.NumCantidad, g.NumCantidadRechazada, g.IntIdBodega, g.NumCostoUnitaro })));
            // Steps 7 and 8, like several others, are tied only to NumIdConcepto.
            r.Add(new ValidateSetElementDet(7, IdServicioRelacionado, m.GetMemberNames(g => new { g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(8, ConceptoTransaccional, m.GetMemberNames(g => new { g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(9, ValorUnitario, m.GetMemberNames(g => new { g.NumValorFacturacionDigitado, g.NumIdConcepto })));
            // Discount is tied to the typed value, both quantities and the percentage, but not to
            // NumIdConcepto.
            r.Add(new ValidateSetElementDet(10, ProcesarDescuento, m.GetMemberNames(g => new { g.NumValorFacturacionDigitado, g.NumCantidadDigitada, g.NumCantidad, g.NumPorcentajeDescuento })));
            r.Add(new ValidateSetElementDet(11, ProcesarObsequio, m.GetMemberNames(g => new { g.NumCantidadObsequio })));
            r.Add(new ValidateSetElementDet(12, ValidateItemFace, m.GetMemberNames(g => new { g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(13, NumeroDeCuotas, m.GetMemberNames(g => new { g.NumIdConcepto, g.NumCuotas })));
            r.Add(new ValidateSetElementDet(15, CentroDeCostos, m.GetMemberNames(g => new { g.NumIdConcepto, g.IntIdCentroDeCostos })));
            r.Add(new ValidateSetElementDet(16, ControlItemInactivo, m.GetMemberNames(g => new { g.NumIdConcepto })));
            // Steps 17 and 18 use different properties: 17 uses UPCCode and 18 uses NumIdConcepto.
            r.Add(new ValidateSetElementDet(17, SetReferenciaTerceroUPC, m.GetMemberNames(g => new { g.UPCCode })));
            r.Add(new ValidateSetElementDet(18, GetReferenciaTerceroUPC, m.GetMemberNames(g => new { g.NumIdConcepto })));
            r.Add(new ValidateSetElementDet(19, RevisarSerialesAsync, m.GetMemberNames(g => new { g.NumCantidadDigitada })));
            r.Add(new ValidateSetElementDet(20, ProducirDuranteLaVenta, m.GetMemberNames(g => new { g.NumCantidadDigitada })));

            // Number 9999 is the highest in the set, and this entry is added last.
            r.Add(new ValidateSetElementDet(9999, SetConfirmadoModoProgramatico,m.GetMemberNames(g => new { g.NumCantidadDigitada })));

            return r;
        }
    }
}
