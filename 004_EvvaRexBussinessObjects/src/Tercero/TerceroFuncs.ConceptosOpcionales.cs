using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        #region Conceptos opcionales de ley: sincronización automática con el tipo de contrato.

        /// <summary>
        /// Si el tipo de contrato guardado en base de datos difiere del tipo actual del contrato, elimina los
        /// conceptos opcionales de ley del contrato y retira de su colección en memoria los conceptos
        /// opcionales que provenían del tipo de contrato anterior.
        /// </summary>
        private static async Task SincronizarConceptosOpcionalesDelTipoAsync(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            // New contracts (Id zero or below) have no stored type to compare against, so there is
            // nothing to sync.
            if (contrato.Id <= 0) return;
            using var dpCx = Cx.Clone(context);

            // Tipo de contrato actualmente guardado en base de datos.
            int idTipoContratoAnterior = await dpCx.Select<EvvaRex_NM_Contratos>(s => s.IdTipoContrato)
                .Where(x => x.Id == contrato.Id)
                .FirstOrDefaultAsync<int>();

            // An unchanged type leaves the optional items alone. If no row is found, the stored
            // type reads as 0 and is compared as such.
            if (idTipoContratoAnterior == contrato.IdTipoContrato) return;

            List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> opcionalesDelTipoAnterior =
                await NominaFuncs.GetConceptosOpcionalesDeUnTipoDeContratoAsync(idTipoContratoAnterior, dpCx);

            // --- BAJAS: eliminar los opcionales del tipo anterior que ya no aplican ---
            await DeleteConceptosOpcionalesAsync(contrato.Id, dpCx);

            // Distinct removes each concept id once. Only the first in-memory entry with that id
            // is removed.
            foreach (var concepto in opcionalesDelTipoAnterior.Select(s => s.IdConcepto).Distinct().ToList())
            {
                var existente = contrato.EvvaRex_NM_Contratos_Conceptos.Where(x => x.IdConcepto == concepto).FirstOrDefault();
                if (existente != null) contrato.EvvaRex_NM_Contratos_Conceptos.Remove(existente);
            }
        }

        /// <summary>
        /// Agrega al contrato, con <c>Activo = true</c>, los conceptos opcionales de ley de su tipo de contrato
        /// actual que aún no están en su catálogo.
        /// </summary>
        private static async Task AgregarConceptosOpcionalesDelTipoAsync(EvvaRex_NM_Contratos contrato, DapperContext dpCx)
        {
            // --- ALTAS (incluir por defecto) ---
            var conceptosActuales = contrato.EvvaRex_NM_Contratos_Conceptos;

            // Only items flagged Opcional are added. Mandatory items of the type are not handled
            // here.
            List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> opcionalesDelTipoActual =
                await dpCx.Select<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>()
                    .Where(s => s.IdTipoContrato == contrato.IdTipoContrato && s.Opcional == true)
                    .ToListAsync();

            foreach (var deLeyOpcional in opcionalesDelTipoActual)
            {
                // Concepts already on the contract are skipped, so no duplicate is inserted and
                // their current Activo value is kept.
                var existe = conceptosActuales.FirstOrDefault(x => x.IdConcepto == deLeyOpcional.IdConcepto);
                if (existe == null)
                {
                    var nuevo = new EvvaRex_NM_Contratos_Conceptos
                    {
                        IdContrato = contrato.Id,
                        IdConcepto = deLeyOpcional.IdConcepto,
                        Activo = true  // INCLUSIÓN POR DEFECTO
                    };
                    // The new item is added in memory as well as inserted, so later code sees it
                    // without reloading.
                    conceptosActuales.Add(nuevo);
                    await dpCx.InsertAsync(nuevo);
                }
            }
        }

        /// <summary>
        /// Deja los conceptos opcionales de ley del contrato acordes a su tipo actual: retira los del tipo
        /// anterior cuando el tipo cambió y agrega los del tipo actual que aún no tiene.
        /// </summary>
        public static async Task SetConceptosOpcionalesPorContratoAsync(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            await SincronizarConceptosOpcionalesDelTipoAsync(contrato, context);
            using var dpCx = Cx.Clone(context);
            await AgregarConceptosOpcionalesDelTipoAsync(contrato, dpCx);
        }

        #endregion

        #region Métodos auxiliares

        public static async Task GetOtrasDirecciones(Merlin_Contratos tercero, DapperContext dpCx)
        {
            tercero.EvvaRex_Terceros_OtrasDirecciones = await dpCx.Select<EvvaRex_Terceros_OtrasDirecciones>()
                                          .Include(s => s.EvvaRex_Municipios)
                                          .IncludeRelated(x => x.EvvaRex_Municipios)
                                          .Where(x => x.IdTercero == tercero.NumIdContrato)
                                          .ToObservableAsync();
        }

        public static async Task SaveDireccion(EvvaRex_Terceros_OtrasDirecciones otraDireccion, Merlin_Contratos ter, DapperContext dpCx, string idDocumentoActual)
        {
            async Task Normalizar()
            {
                // Saved addresses are loaded only when the collection is null, so the duplicate
                // check has something to compare against.
                await CargarOtrasDirecciones();
                NormalizarDireccion normalizador = new NormalizarDireccion();
                ResultadoNormalizarDireccion normalizado =
                       normalizador.TransformarDireccion(otraDireccion.Direccion, PropositoNormalizarDireccion.Busqueda);

                // The address is replaced by its normalized form before the duplicate check, the
                // validations and the save. Spelling variants therefore compare as equal.
                otraDireccion.Direccion = normalizado.DireccionNormalizada;

                //Validaciones
                var existe = ter.EvvaRex_Terceros_OtrasDirecciones.FirstOrDefault(x => x.Direccion == normalizado.DireccionNormalizada && x.Id != otraDireccion.Id);
                // The address's own Id is excluded, so saving an existing address unchanged is not
                // reported as a duplicate of itself.
                otraDireccion.HandleError(existe != null, Errors.TERCERO_DireccionYaExiste);
            }

            async Task CargarOtrasDirecciones()
            {
                if (ter.EvvaRex_Terceros_OtrasDirecciones == null)
                    await GetOtrasDirecciones(ter, dpCx);
            }

            void ValidarTercero()
            {
                // An address with no contact takes the contact's number. The error fires only if
                // that number is also 0.
                if (otraDireccion.IdTercero == 0)
                    otraDireccion.IdTercero = ter.NumIdContrato;

                otraDireccion.HandleError(otraDireccion.IdTercero == 0, Errors.FACTURACION_TerceroRequerido);
            }

            void Validate()
            {
                otraDireccion.HandleError(otraDireccion.Direccion.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_DireccionRequiereunValor);
                otraDireccion.HandleError(otraDireccion.Descripcion.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_PodriasNombrarLaDireccion);
                // A missing phone is raised as Information rather than an error.
                otraDireccion.HandleError(otraDireccion.Telefono.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_PodriasAsociarUnTelefonoParaLaDireccion, tipo: TipoInconsistencia.Information);
            }

            async Task Update()
            {
                // Nothing is written while any inconsistency is recorded on the address.
                if (!otraDireccion.TieneInconsistencias)
                {
                    // Id 0 marks a new address. Any other Id updates the existing row.
                    if (otraDireccion.Id == 0)
                        await dpCx.InsertAsync(otraDireccion);
                    else
                        await dpCx.UpdateAsync(otraDireccion);

                    //Validar si se debe actualizar la direccion del tercero
                    if (otraDireccion.Predeterminada)
                    {
                        ter.StrDireccion = otraDireccion.Direccion;
                        // Only the StrDireccion column of the contact is written, so its other
                        // fields are untouched.
                        await dpCx.UpdateAsync(ter, ter.GetMemberNames(x => new { x.StrDireccion }));
                    }
                }
            }
            // Order matters. Normalization runs before Validate, so the empty-address check sees
            // the normalized text, and all checks run before Update decides whether to write.
            await Normalizar();
            ValidarTercero();
            Validate();
            await Update();
        }
        #endregion
    }
}
