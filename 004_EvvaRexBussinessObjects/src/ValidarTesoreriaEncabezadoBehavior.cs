/*
 * Sets up and validates treasury document headers. The constructor wires the TESORERIA flags, an
 * undefined third-party role and the treasury printer. Validar runs the tag check and the shared
 * header validations, then forces the system price list.
 */
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects
{
    public class ValidarTesoreriaEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public ValidarTesoreriaEncabezadoBehavior()
        {
            TotGuiFlags = new TotalesFlags(Modules.TESORERIA);
            EncGuiFlags = new EncabezadoFlags(Modules.TESORERIA);
            RolTerceroPermitido = RolDelTercero.RolNoDefinido;
            Print = new PrintDocumentoTesoreria();
        }

        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);
            EstadoValidar.Join(await ValidacionesComunesEnc.Validar(doc, dbContext));
            // This is set after the shared checks, so whatever price list the document had is
            // replaced.
            doc.IntIdListaPrecios = Precios.IdListaPreciosSistema();
            return this.EstadoValidar;
        }
    }
}
