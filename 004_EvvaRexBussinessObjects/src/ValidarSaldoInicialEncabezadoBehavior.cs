/*
 * Fills the defaults of an opening-balance document header. Validar awaits the tag check and
 * replaces the state with a fresh one bound to the document. It then overwrites company, module,
 * currency, price list, concept and status flags from company parameters and the document's own
 * dates. It adds no inconsistency to that fresh state itself.
 */
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;

namespace EvvaRex.BussinessObjects
{
    public class ValidarSaldoInicialEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public Modules Module { get; set; }
        public int IdDocumento { get; set; }

        public ValidarSaldoInicialEncabezadoBehavior(Modules module) : base(module)
        {
            Module = module;
        }

        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);

            this.EstadoValidar = new EstadoProceso(doc);

            doc.IntIdEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
            doc.IntIdModulo = (int)Module;
            doc.NumIdFinanciacion = 0;
            // A missing due date falls back to the document date, so the opening balance is due on
            // the day it is dated.
            if (!doc.DatFechaVencimiento.HasValue)
                doc.DatFechaVencimiento = doc.DatFechaDocumento;
            doc.DatFechaGenera = System.DateTime.Now;
            doc.StrUsuarioGenera = Credentials.usuario;
            doc.IntIdmoneda = (int)ParametrosEmpresa.ParametroEmpresa("IntIdMoneda");
            // Document and local currency are both the company currency, which is why the exchange
            // rate is fixed at 1.
            doc.IntIdMonedaLocal = (int)ParametrosEmpresa.ParametroEmpresa("IntIdMoneda");
            doc.NumValorTrm = 1;
            doc.IntIdListaPrecios = Precios.IdListaPreciosSistema();
            doc.StrEstacionDeTrabajo = ParametrosEmpresa.EstacionDeTrabajo;
            // Only Ventas takes the sales concept; every other module, AnticiposVentas included,
            // takes the purchases one.
            doc.IntIdConceptoTransaccional = Module == Modules.Ventas ? (int?)ParametrosEmpresa.ParametroEmpresa("IntIdConceptoTransaccionalVentas") : (int?)ParametrosEmpresa.ParametroEmpresa("IntIdConceptoTransaccionalCompras");
            doc.BitLegalizarAnticipos = false;
            doc.BitAnticipos = false;
            doc.BitOtrosIngresosEgresosNoCausados = false;
            doc.Bit_OP_Programada = false;
            doc.PlanillaAcopioGenerada = false;
            doc.PlanillaAcopioLiquidada = false;
            doc.PlanillaAcopioConfirmada = false;
            doc.PlanillaAcopioAporteLiquidado = false;
            doc.OriginadoPorMerlin = false;
            doc.Contabilizado = false;
            doc.ProcesadoEnCartera = false;
            // DatFechaDocumento must have a value here, since .Value is read to find the cycle
            // key.
            doc.NumIdCiclo = Modelos.DataRepository.ESPRepository.GetClaveCicloByFecha(doc.DatFechaDocumento.Value);


            // For module AnticiposVentas the header is flagged as advances, which overrides the false set
            // above.
            if (doc.IntIdModulo == (int)Modules.AnticiposVentas)
            {
                doc.BitAnticipos = true;
            }
            return this.EstadoValidar;
        }
    }

}
