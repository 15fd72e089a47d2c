/*
 * Validates the header of an advance-payment document. It sets the allowed third-party role from
 * the module: Cliente for the two client-advance modules and Proveedor for any other. It then
 * marks the document as an advance and gives it the system price list. Apart from the tag check,
 * it adds no inconsistencies of its own, so the returned state is a fresh one for the document.
 */
using EvvaRex.BussinessObjects.DocsInterfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Comportamiento para encabezados de anticipos
    /// </summary>
    public class ValidarAnticiposEncabezadobehavior : ValidarEncabezadoBehaviorBase
    {
        /// <summary>
        /// inicializador por defecto
        /// </summary>
        public ValidarAnticiposEncabezadobehavior()
        {

        }

        /// <summary>
        /// Inicializado con módulo
        /// </summary>
        /// <param name="module"></param>
        public ValidarAnticiposEncabezadobehavior(Modules module)
        {
            // Both flag sets are built for the given module, while the default constructor leaves
            // them as the base class sets them.
            TotGuiFlags = new TotalesFlags(module);
            EncGuiFlags = new EncabezadoFlags(module);
        }

        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            EstadoProceso EstadoValidar = new EstadoProceso(doc);

            // Tag validation runs first and is awaited before the role is chosen.
            await ValidateTags(doc);

            // Only AnticiposDeClientes and CXCAnticiposClientes count as sales advances.
            bool AnticipoVentas = doc.IntIdModulo == (int)Modules.AnticiposDeClientes || doc.IntIdModulo == (int)Modules.CXCAnticiposClientes;

            if (!AnticipoVentas)
            {
                RolTerceroPermitido = RolDelTercero.Proveedor;
            }
            else
            {
                RolTerceroPermitido = RolDelTercero.Cliente;
            }

            if (doc != null)
            {
                // Marking the header as an advance is repeated on each validation.
                doc.BitAnticipos = true;
                // The price list is the first list flagged BitListaSistema. With no such list,
                // FirstOrDefault yields the default of the id type.
                doc.IntIdListaPrecios = dbContext.Merlin_ListasPrecios.Where(x => x.BitListaSistema == true).Select(x => x.IntIdLista).FirstOrDefault();
            }

            return EstadoValidar;
        }
    }
}
