/*
 * Supplies default configurations for the document engine: the ordered rule set applied to
 * cash-movement records (Merlin_Movimientos_Caja), and the default detail and header concept
 * lists. Every method builds and returns a new list on each call, so callers can change what they
 * get without affecting later calls. Each rule pairs an order constant with a rule method and the
 * record members that rule concerns.
 */
using System.Collections.Generic;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        #region Validations

        // Orders of the cash-line rules, in the order they run.
        const int ID_VALID_PK = 1, ID_VALID_LOGICAL = 2, ID_PREP_VALID = 3, ID_VALID_LOGICAL_SYN = 4, ID_AFTER_SAVE = 5;

        /// <summary>
        /// Builds five items, one per order constant, added in ascending order 1 to 5. The member
        /// names come from GetMemberNames applied to an anonymous projection of a blank record, so
        /// a renamed property surfaces as a compile error rather than a stale string. IntIdCaja is
        /// listed for both the existence check (order 1) and the metadata step (order 3). The
        /// balance rule (order 4) lists two members: IntIdCaja and NumValorMonedaTransaccion.
        /// </summary>
        public static List<EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>> GetDefaultValidationCajaSet()
        {
            // A fresh list on every call, so no shared static rule set can be altered by one
            // consumer.
            var setForMasterCajas = new List<EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>>();

            //Esta validado que Exista la caja en la BD
            setForMasterCajas.Add(new EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>(ID_VALID_PK, CajaExiste, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(new EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja(), g => new { g.IntIdCaja })));

            //Esta validado medio de pago
            setForMasterCajas.Add(new EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>(ID_VALID_LOGICAL, MedioDePagoValido, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(new EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja(), g => new { g.IntIdmedioPago })));


            //Asigno Item
            setForMasterCajas.Add(new EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>(ID_PREP_VALID, AsignarMetaDatos, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(new EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja(), g => new { g.IntIdCaja })));

            //Validacion de Saldo
            setForMasterCajas.Add(new EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>(ID_VALID_LOGICAL_SYN, ValidarValorRegistroCaja, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(new EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja(), g => new { g.IntIdCaja, g.NumValorMonedaTransaccion })));

            //Logica de ajuste de Caja 
            setForMasterCajas.Add(new EvvaRex.Tools.Dapper.ValidationItem<EvvaRex.BussinessObjects.Engine.EngineDocument, EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja>(ID_AFTER_SAVE, AjustarValorCajaMonedaLocal, EvvaRex.Tools.Dapper.NameReaderExtensions.GetMemberNames(new EvvaRex.Modelos.Shared.Transaccional.Merlin_Movimientos_Caja(), g => new { g.NumValorMonedaTransaccion })));

            // Items come back in insertion order, which matches their order values 1 to 5.
            return setForMasterCajas; ;
        }


        #endregion


        /// <summary>
        /// Returns default engine-detail concepts: empty + product/service + retention.
        /// </summary>
        public static List<IEngineDetailConcept> GetDefaultConcepts()
        {
            // Each call constructs new concept instances, passing the integers 1, 2 and 3 in
            // ascending sequence as constructor arguments.
            return new List<IEngineDetailConcept>
            {
                new EmptyConcept       (1),
                new ProductoServicioConcept(2),
                new RetencionConcept   (3)
            };
        }
        /// <summary>
        /// Returns default engine-header concepts: generic doc.
        /// </summary>
        public static List<IEngineHeaderConcept> GetDefaultHeaderConcepts()
        {
            // A single-element list holding one newly created GenericDocConcept per call.
            return new List<IEngineHeaderConcept>
            {
                new EvvaRex.BussinessObjects.DocEngine.Concepts.GenericDocConcept()
            };
        }
    }

}
