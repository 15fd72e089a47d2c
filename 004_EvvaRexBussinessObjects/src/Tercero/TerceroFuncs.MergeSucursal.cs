/*
 * Merges a parent contract record into a branch record: names and seller first, then the tags in
 * three billing, price-list and user groups. It also records activation and inactivation changes
 * and loads related data: receipt numbering, other contacts, patient data and extra addresses.
 * Most methods clone the given DapperContext into a local connection disposed when the method
 * ends; the name merge writes through the passed context itself.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRexModelos = EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.BussinessObjects.DataRepository;
#region Usings
using System.Collections.ObjectModel;
using System.Linq;
using System.Transactions;

using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
#endregion

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {


        /// <summary>
        /// Copies the four name parts from the parent onto the branch; the seller is copied only
        /// when the branch has none (zero or null), so a seller already set on the branch is kept.
        /// </summary>
        private static async Task MergeSucursalNombres(Merlin_Contratos ter, Merlin_Contratos sucursal, DapperContext context1)
        {
            sucursal.PrimerNombre = ter.PrimerNombre;
            sucursal.SegundoNombre = ter.SegundoNombre;
            sucursal.PrimerApellido = ter.PrimerApellido;
            sucursal.SegundoApellido = ter.SegundoApellido;
            if (sucursal.NumIdTerceroVendedor.IsZeroOrNull())
                sucursal.NumIdTerceroVendedor = ter.NumIdTerceroVendedor;

            // The member list limits the update to these five columns, so other in-memory changes
            // on the branch are not written here.
            await context1.UpdateAsync(sucursal, sucursal.GetMemberNames(s => new { s.PrimerNombre, s.SegundoNombre, s.PrimerApellido, s.SegundoApellido, s.NumIdTerceroVendedor }));
        }

        private static async Task MergeSucursalEtiquetas(Merlin_Contratos ter, DapperContext context, Merlin_Contratos sucursal)
        {
            // Removal runs before insertion so re-copying the parent's tags cannot leave
            // duplicates in these three groups.
            using var dpCx = Cx.Clone(context);
            await sucursal.RemoveTagsByGroup(EvvaRexTagsGroups.ConceptosFacturacionClientes, dpCx, false);
            await sucursal.RemoveTagsByGroup(EvvaRexTagsGroups.ListasPreciosClientes, dpCx, false);
            await sucursal.RemoveTagsByGroup(EvvaRexTagsGroups.Usuarios, dpCx, false);

            foreach (var tag in ter.Etiquetas)
            {
                // Tags from any other group are skipped, so the branch keeps its own tags outside
                // the three groups cleared above.
                var ttag = (EvvaRexTagsGroups)tag.IdGrupoTag;
                if (ttag == EvvaRexTagsGroups.ConceptosFacturacionClientes || ttag == EvvaRexTagsGroups.ListasPreciosClientes || ttag == EvvaRexTagsGroups.Usuarios)
                {
                    // The link row stores the branch id as a string, typed as a contract entity.
                    var t = new EvvaRexModelos.EvvaRex_Tags_EntidadesEtiquetadas
                    {
                        IdEntidad = sucursal.NumIdContrato.ToString(),
                        IdTag = tag.IdTag,
                        IdTipoEntidad = (int)TipoEntidadEtiquetable.Merlin_Contratos
                    };
                    await dpCx.InsertAsync(t);
                }
            }
        }


        /// <summary>
        /// Marks the three status properties for refresh, then compares the stored inactive flag
        /// with the in-memory one to choose between logging a history row and saving the status.
        /// </summary>
        private static async Task StatusTerChanged(Merlin_Contratos ter, DapperContext context)
        {
            ter.AddToRefreshList(nameof(ter.TerceroInactivo));
            ter.AddToRefreshList(nameof(ter.TerceroInactivoRazonActual));
            ter.AddToRefreshList(nameof(ter.TerceroInactivoRazon));

            using var dpCx = Cx.Clone(context);
            // Reads the flag as currently stored, without taking locks.
            var val = await dpCx.Select<Merlin_Contratos>(s => s.TerceroInactivo).WithNoLock().Where(x => x.NumIdContrato == ter.NumIdContrato).FirstOrDefaultAsync<bool>();

            // When the stored flag already matches, a history row is inserted: Inactivar if the
            // record is inactive, otherwise Activar, with the current reason as its observation.
            if (val == ter.TerceroInactivo)
            {

                await dpCx.InsertAsync(new EvvaRexModelos.Merlin_Contratos_Inactivaciones
                {
                    NumIdContrato = ter.NumIdContrato,
                    Fecha = DateTime.Now,
                    IdAccion = ter.TerceroInactivo ? (int)MultipleActiveStatusActions.Inactivar : (int)MultipleActiveStatusActions.Activar,
                    IdUsuario = await dpCx.Select<Segu_Usuarios_PropiedadesExtendidas>(s => s.NumIdUsuario).Where(x => x.StrUsuario == dpCx.UserName).FirstOrDefaultAsync<decimal>(),
                    Observaciones = ter.TerceroInactivoRazonActual
                });
            }
            else
            {
                // A blank reason records the required-reason error, and the block below then
                // writes nothing.
                ter.EstadoValidar.HandleError(ter.TerceroInactivoRazonActual.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_RazonActivarInactivarRequerida);
                if (!ter.EstadoValidar.HasError(Errors.TERCERO_RazonActivarInactivarRequerida))
                {
                    // A non-parent record saves only its current reason; a parent saves the
                    // inactive flag together with the reason column.
                    if (!ter.BitParent)
                    {
                        await dpCx.UpdateColsAsync(ter, s => s.TerceroInactivoRazonActual);
                    }
                    else
                    {
                        await dpCx.UpdateColsAsync(ter, s => new { s.TerceroInactivo, s.TerceroInactivoRazon });
                    }
                }
            }
        }

        /// <summary>
        /// A new record (id 0) only loads the company identification. Otherwise the stored contract
        /// number is read into the record; if it is 0, for example for id 15 with no number yet,
        /// the company identification is loaded too.
        /// </summary>
        public static async Task ObtenerConsecutivoRecibo(Merlin_Contratos person, DapperContext dpCx)
        {
            if (person.NumIdContrato == 0)
            {
                await person.LoadEmpresaIdentificacionAsync(dpCx);
                return;
            }

            person.NumContratoNumero = await dpCx.Select<Merlin_Contratos>(s => s.NumContratoNumero).Where(x => x.NumIdContrato == person.NumIdContrato).FirstOrDefaultAsync<decimal>();

            if (person.NumContratoNumero == 0)
                await person.LoadEmpresaIdentificacionAsync(dpCx);
        }

        #region Otros Contactos
        /// <summary>
        /// Returns every other contact of the given third party; in interactive mode each one gets
        /// ModInfoChanged called once after loading.
        /// </summary>
        public static async Task<ObservableCollection<Merlin_Terceros_OtrosContactos>> LoadOtrosContactos(
            decimal idTercero, DapperContext context,
            bool interactiveMode = false)
        {
            using var dpCx = Cx.Clone(context);
            var ret = await dpCx.Select<Merlin_Terceros_OtrosContactos>().Where(x => x.NumIdTercero == idTercero).ToListAsync<Merlin_Terceros_OtrosContactos>();
            var lstOtrosContactos = new ObservableCollection<Merlin_Terceros_OtrosContactos>(ret);
            if (interactiveMode)
                lstOtrosContactos.ToList().ForEach(tt => { tt.ModInfoChanged(); });
            return lstOtrosContactos;
        }
        #endregion Otros Contactos

        #region DatosPaciente

        public static async Task<Merlin_Terceros_DatosPaciente> LoadTerceros_DatosPacientes(
            decimal idTercero, DapperContext context,
            bool createIfNotExists = false)
        {
            using var dpCx = Cx.Clone(context);
            var ret = await dpCx.Select<Merlin_Terceros_DatosPaciente>().Where(x => x.NumIdTercero_DatosPaciente == idTercero).FirstOrDefaultAsync<Merlin_Terceros_DatosPaciente>();
            // With no row found, a blank object is returned only if createIfNotExists is set,
            // otherwise null; the blank object's id is not filled in here.
            ret = ret ?? ((createIfNotExists) ? new Merlin_Terceros_DatosPaciente() : null);
            return ret;
        }

        #endregion DatosPaciente


        #region Otras Direcciones

        /// <summary>
        /// Looks up one extra address by its own Id, not by the third party's id.
        /// </summary>
        public static async Task<EvvaRex_Terceros_OtrasDirecciones> LoadTerceroOtrasDir(decimal id, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>().Where(x => x.Id == id).FirstOrDefaultAsync<EvvaRex_Terceros_OtrasDirecciones>();
        }

        #endregion Otras Direcciones
    }
}
