/*
 * Query helpers for contract records that read and write through a Dapper context. Most of them
 * run their queries on a clone made by Cx.Clone and dispose it afterwards. The default-record
 * lookup is the exception: it queries the passed context directly and keeps its result in shared
 * static state. The methods either return a result, record a validation error on the record, or
 * replace or delete related rows.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Tercero
{
    using EvvaRex.Modelos.Shared.Transaccional;

    public static partial class TerceroFuncs
    {
        private static async Task<bool> ExisteYo<T>(T item, DapperContext context)
        {
            // Only a Merlin_Contratos counts as existing; any other type returns false without a
            // query.
            var contrato = item as Merlin_Contratos;
            if (contrato != null)
            {
                using (var cx = Cx.Clone(context))
                {
                    var res = await cx.Select<Merlin_Contratos>().Where(x => x.NumIdContrato == contrato.NumIdContrato).FirstOrDefaultAsync<Merlin_Contratos>();
                    return res != null;
                }
            }

            return false;
        }

        private static async Task ValidarContratoActivo(Merlin_Contratos tercero, DapperContext context)
        {
            using (var cx = Cx.Clone(context))
            {
                // Compares IdTercero with the record's NumIdContrato. One or more active
                // contracts, such as a count of 2, makes the condition true and records the error.
                var numContratos = await cx.SelectCount<EvvaRex_NM_Contratos>().Where(x => x.IdTercero == tercero.NumIdContrato && x.ContratoActivo == true).FirstOrDefaultAsync<int>();
                tercero.EstadoValidar.HandleError(numContratos >= 1, Errors.NOMINA_TerceroYaTieneUnContratoActivo);
            }
        }

        private static async Task ActualizarConceptos(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Deletes every concept row of the contract one by one and inserts nothing, so the
                // contract is left with no concepts.
                var conceptosActuales = await dpCx.Select<EvvaRex_NM_Contratos_Conceptos>().Where(x => x.IdContrato == contrato.Id).ToListAsync<EvvaRex_NM_Contratos_Conceptos>();
                foreach (var concepto in conceptosActuales)
                    await dpCx.DeleteAsync(concepto);
            }

        }

        private static async Task CargarTitulosProfesionales(Merlin_Contratos ter, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var contrato = ter;
                var lista = await dpCx.Select<Merlin_Terceros_TitulosProfesionales>().Where(x => x.NumIdContrato == ter.NumIdContrato).ToListAsync<Merlin_Terceros_TitulosProfesionales>();
                // Replaces the whole collection; when no rows match, the result is an empty
                // collection rather than null.
                contrato.Merlin_Terceros_TitulosProfesionales = new ObservableCollection<Merlin_Terceros_TitulosProfesionales>(lista);
            }

        }

        /// <summary>
        /// Shared cache filled on the first call. A null result is not cached, so the query runs
        /// again on the next call.
        /// </summary>
        private static Merlin_Contratos _TerceroPorDefecto;
        public static async Task<Merlin_Contratos> GetTerceroPorDefectoAsync(DapperContext context)
        {
            if (_TerceroPorDefecto == null)
            {
                // Uses the caller's context without cloning it, and reads without locks.
                _TerceroPorDefecto = await context.Select<Merlin_Contratos>().WithNoLock().Where(x => x.NumContratoNumero == 0).FirstOrDefaultAsync<Merlin_Contratos>();
            }

            return _TerceroPorDefecto;
        }

        private static async Task<bool> EsPersonaNaturalAsync(Merlin_Contratos ter, DapperContext context)
        {
            TipoPersona tipoPersona = GetTipoContrato(ter);
            // A zero type falls back to the group of the person-type row.
            if (tipoPersona == 0)
            {
                using (DapperContext cx = Cx.Clone(context))
                {
                    TipoPersona? tpPersona = await cx.Select<Merlin_Tipos_Persona>(x => x.NumTipoPersonaGrupo).Where(x => x.NumIdTipoPersona == ter.NumContratoTipoPersonaNumero).FirstOrDefaultAsync<TipoPersona?>();
                    // When no row exists or the group is 0, the person is treated as natural, so
                    // the method returns true.
                    tipoPersona = ((tpPersona.HasValue && tpPersona.Value != 0) ? tpPersona.GetValueOrDefault() : TipoPersona.Natural);
                }
            }

            return tipoPersona == TipoPersona.Natural;
        }
    }
}
