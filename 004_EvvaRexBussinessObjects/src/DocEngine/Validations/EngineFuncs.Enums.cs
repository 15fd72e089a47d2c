/*
 * Declares two private enums nested in EngineFuncs, so they are visible only inside that class.
 */
using DocumentFormat.OpenXml;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using static EvvaRex.Modelos.Shared.Enums.Constantes;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using Serilog;
using EvvaRex.Modelos.Shared.Demanda;
using EvvaRex.BussinessObjects.DataRepository;
using Newtonsoft.Json;
using DocumentFormat.OpenXml.Vml.Office;
using EvvaRex.BussinessObjects.DocEngine.Validations;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Members take implicit values from 0 in declaration order, Detalle 0 through
        /// ImpuestosRemision 9, so inserting a member shifts every later value.
        /// </summary>
        private enum IdScript
        {
            Detalle, Encabezado, Impuestos, MovimientoCaja, Subtotales, NumeroDeCopias, MaterialesProduccion, Mensajes, DetalleRemision, ImpuestosRemision
        }
        /// <summary>
        /// Estandar is 0, the default of an unset MetodoTotalizar, and CajasBancos is 3.
        /// </summary>
        private enum MetodoTotalizar
        {
            Estandar, CruceDeCuentas, EgresosRecibos, CajasBancos
        }
    }
}
