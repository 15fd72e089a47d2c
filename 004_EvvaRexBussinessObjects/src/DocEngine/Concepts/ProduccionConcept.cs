/*
 * Describes how the document engine treats detail lines whose billing concept is marked as
 * produced. The constructor tags the concept as product production, stores its access order and
 * registers a fixed sequence of engine checks. Each check is passed to AddValidation together with
 * the Merlin_Movimientos member names that GetMemberNames pulls from an anonymous projection.
 * Match then decides which detail lines this concept applies to.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DocEngine.Concepts
{
    public class ProduccionConcept : IEngineDetailConcept
    {
        /// <summary>
        /// accessOrder is stored unchanged; nothing here checks its range or whether another
        /// concept uses the same value.
        /// </summary>
        public ProduccionConcept(int accessOrder)
        {


            ConceptType = IConceptTypes.ProduccionDeProductos;

            AccessOrder = accessOrder;

            // The list is created empty before any AddValidation call below, so the registrations
            // start from an empty set.
            ValidationSet = new List<ValidateSetElementDet>();


            // Each projection such as g => new { g.NumIdConcepto } only picks which movement
            // fields go with the check; GetMemberNames turns it into those member names.
            this.AddValidation(EngineFuncs.ValidarItem, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),
            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));



            this.AddValidation(EngineFuncs.NaturalezaDelMovimiento, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),

            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));


            this.AddValidation(EngineFuncs.UnidadDeMedida, new Merlin_Movimientos
            {


            }.GetMemberNames(g => new
            {
                g.IntIdUM,
                g.NumIdConcepto
            }));


            // Quantity and decimal checks both list the typed, base and rejected quantities, so
            // each of them is tied to all three fields.
            this.AddValidation(EngineFuncs.ValidarCantidad, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumIdConcepto,
                g.NumCantidadDigitada,
                g.NumCantidad,
                g.NumCantidadRechazada
            }));


            this.AddValidation(EngineFuncs.ValidarCantidadDecimales, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumIdConcepto,
                g.NumCantidadDigitada,
                g.NumCantidad,
                g.NumCantidadRechazada
            }));




            this.AddValidation(EngineFuncs.IdentificadorDelPrecio, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),
            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));





            // The inventory check is the one registration that also lists the warehouse and the
            // unit cost, along with the three quantity fields.
            this.AddValidation(EngineFuncs.ValidarInventarios, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumIdConcepto,
                g.NumCantidadDigitada,
                g.NumCantidad,
                g.NumCantidadRechazada,

                g.IntIdBodega,
                g.NumCostoUnitaro
            }));


            this.AddValidation(EngineFuncs.ConceptoTransaccional, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),

            }.GetMemberNames(g => new
            {
                g.NumIdConcepto
            }));


            this.AddValidation(EngineFuncs.CentroDeCostos, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {

                g.NumIdConcepto,
                g.IntIdCentroDeCostos
            }));






            this.AddValidation(EngineFuncs.NumeroDeCuotas, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),
            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));


            this.AddValidation(EngineFuncs.ControlItemInactivo, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),

            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));



            this.AddValidation(EngineFuncs.RevisarSerialesAsync, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumCantidadDigitada
            }));


            // The three production steps are registered in this sequence: set the production
            // inventory parameters, check that the item can be produced, then produce it.
            this.AddValidation(EngineFuncs.SetInvParmsProduccionProducto, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),

            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));

            this.AddValidation(EngineFuncs.ItemSePuedProducir, new Merlin_Movimientos
            {
                NumIdConcepto = default(decimal),

            }.GetMemberNames(g => new
            {

                g.NumIdConcepto
            }));

            this.AddValidation(EngineFuncs.ProducirItemAsync, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumCantidadDigitada
            }));




            // The last registration sets the confirmed state in programmatic mode; like the serial
            // and produce steps, it is tied only to NumCantidadDigitada.
            this.AddValidation(EngineFuncs.SetConfirmadoModoProgramatico, new Merlin_Movimientos
            {

            }.GetMemberNames(g => new
            {
                g.NumCantidadDigitada
            }));
        }

        /// <summary>
        /// Set to ProduccionDeProductos by the constructor.
        /// </summary>
        public IConceptTypes ConceptType { get; set; }
        public int AccessOrder { get; set; }

        /// <summary>
        /// Holds the checks added by the constructor in registration order; the public setter lets
        /// the whole list be replaced.
        /// </summary>
        public List<ValidateSetElementDet> ValidationSet { get; set; }





        /// <summary>
        /// Selects a detail line by its billing concept and not by ConceptType.
        /// </summary>
        public bool Match(IDetalleMovimiento child)
        {
            // A null Merlin_ConceptosFacturacion short-circuits to false before BitProducido is
            // read, so a line with no concept loaded never matches.
            return child.Merlin_ConceptosFacturacion != null && child.Merlin_ConceptosFacturacion.BitProducido;
        }
    }
}
