using Dapper;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Static data-access helpers; methods taking a context leave its lifetime to the caller, the
    /// overloads without one create and dispose their own.
    /// </summary>
    public static class TesoreriaRepository
    {
        public static async Task<List<Merlin_Movimientos_Caja>> MovimientoCajaByDocAsync(string IdDocumento,EvvaRexEntities context)
        {
        
            // Eager-loads the register and payment method so callers can read them after the
            // context is gone; an unknown document yields an empty list.
            List<Merlin_Movimientos_Caja> MovimientoCaja =await context.Merlin_Movimientos_Caja.Include(i => i.Merlin_cajas).Include(i => i.Merlin_MediosPago).Where(x => x.StrIdDocumento == IdDocumento).ToListAsync();
            return MovimientoCaja;  
        }

        /// <summary>
        /// Lista los medios de pago para una caja identificada por el nombre del PC
        /// si el nombre del pc es inexistente devuelve el listado pero con IntIdCaja = 0
        /// </summary>
        /// <param name="machineName">Nombre de la equipo(es el nombre del PC no del usuario de red </param>
        /// <param name="context">db. Cx Efemero</param>
        /// <returns>Lista de medios de pago</returns>
        public static async Task<List<EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago> > GetMediosPagoPosAsync(string machineName,EvvaRexEntities context)
        {
            using (DbConnection dpCx =  Credentials.DapperCxFromEfFactory(context) )
            {
                // An unknown machine name leaves the variable null, so it is forced to 0; the list
                // is still returned, every row tagged with register 0, debit 'D' and a zero
                // amount.
                string command = @"  declare @IntIdCaja int   select @IntIdCaja = IntIdcaja from Merlin_cajas where StrEstacionAsociada = @machineName  if (@IntIdCaja is null)      set @IntIdCaja = 0  select @IntIdCaja as IntIdCaja, IntIdmedioPago, StrDescripcionMedioPago, BitCapturaDetalle, IntOrdenPos, 'D' StrIdCr_Db , 0 as NumValor      from Merlin_MediosPago      where IntOrdenPos > 0      order by IntOrdenPos";

                // Only machineName is bound as a parameter; the query text itself is fixed.
                var medios =(await dpCx.QueryAsync<EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago>(command,new { machineName })).ToList();

              
                return medios;
            }
        }

        /// <summary>
        /// Obtiene los medios de pago
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago>> MediosDePagoAsync(TipoMedioPago tipo, EvvaRexEntities context)
        {
            List<EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago> ListaMedios = new List<EvvaRex.Modelos.Shared.Transaccional.Merlin_MediosPago>();
            // POS methods are those with IntOrdenPos above zero, the same filter the POS query
            // uses; any other type returns every method.
            if (tipo == TipoMedioPago.POS)
            {
                ListaMedios = await context.Merlin_MediosPago.Where(x => x.IntOrdenPos > 0).ToListAsync();
            }
            else
            {
                ListaMedios = await context.Merlin_MediosPago.ToListAsync();
            }
            return ListaMedios;
        }


        /// <summary>
        /// Obtiene la lista de Cajas  o Bancos, segun el parametro pasado en el tipo
        /// </summary>
        /// <param name="tipo">TipoCajaTesoreria  </param>
        /// <returns>Listado de cajas  o Bancos</returns>
        public static async Task<List<Merlin_cajas>> GetCajasbancosAsync(TipoCajaTesoreria tipo)
        {
            // This context is disposed when the call returns, so lazy navigation properties on the
            // result cannot be loaded afterwards.
            using (EvvaRexEntities context = Credentials.Db)
            {
                return await GetCajasbancosAsync(tipo, context);
            }
        }

        /// <summary> Lists the cash registers defined</summary>
        /// <param name="tipo">The register type enum</param>
        /// <param name="context">Temporal context</param>
        public static async Task<List<Merlin_cajas>> GetCajasbancosAsync(TipoCajaTesoreria tipo, EvvaRexEntities context)
        {
            List<Merlin_cajas> ListaCajas = new List<Merlin_cajas>();
            // An enum value with no case returns an empty list rather than failing.
            switch (tipo)
            {
                case TipoCajaTesoreria.TODAS:
                    ListaCajas = await context.Merlin_cajas.ToListAsync();
                    break;
                case TipoCajaTesoreria.CAJAS:
                    ListaCajas = await context.Merlin_cajas.Where(x => x.BitEsCaja == true).ToListAsync();
                    break;
                case TipoCajaTesoreria.BANCOS:
                    ListaCajas = await context.Merlin_cajas.Where(x => x.BitEsCaja == false).ToListAsync();
                    break;
                case TipoCajaTesoreria.CAJAYBANCOPROPIA:
                    // Compares trimmed, lower-cased names so spacing or case in the stored station
                    // name does not prevent a match.
                    ListaCajas = await context.Merlin_cajas.Where(x => x.StrEstacionAsociada.Trim().ToLower() == ParametrosEmpresa.EstacionDeTrabajo.ToLower().Trim()).ToListAsync();
                    break;
            }
            return ListaCajas;
        }

        /// <summary>
        /// Obtiene un movimiento por id de transaccion
        /// </summary>
        /// <param name="id">Id de la transaccion</param>
        /// <returns>Movimieto Caja</returns>
        private static async Task<Merlin_Movimientos_Caja> GetMovByIdTransAsync(decimal id, EvvaRexEntities context)
        {
            // Returns null when no movement has that transaction id; only the first match is used.
            return await context.Merlin_Movimientos_Caja.FirstOrDefaultAsync(x => x.NumIdTransaccion == id).ConfigureAwait(false);
        }

        /// <summary>Gets a cash record by document id.</summary>
        /// <param name="docId">The document string identifier.</param>
        /// <param name="context"></param>
        /// <returns>The record list.</returns>
        public static async Task<List<Merlin_Movimientos_Caja>> GetMovByDocIdAsync(string docId, EvvaRexEntities context)
        {
            return await context.Merlin_Movimientos_Caja.Where(x => x.StrIdDocumento == docId).ToListAsync();
        }

        /// <summary>
        /// Elimina el movimiento de caja relacionado con el id de transcaccion
        /// </summary>
        /// <param name="id">Id de la transaccion</param>
        /// <returns>Estado </returns>
        public static async Task<EstadoProceso> DeleteByIdTrans(decimal id)
        {
            using (EvvaRexEntities context = Credentials.Db)
            {
                // The removal is only marked on the context; this overload saves nothing itself,
                // so whether it is persisted depends on what RemoveEntity does.
                return await DeleteByIdTrans(id, context);
            }
        }

        /// <summary>
        /// Elimina el movimiento de caja relacionado con el id de transcaccion
        /// </summary>
        /// <param name="id">Id de la transaccion</param>
        /// <param name="context"></param>
        /// <returns>Estado </returns>
        private static async Task<EstadoProceso> DeleteByIdTrans(decimal id, EvvaRexEntities context)
        {
            EstadoProceso estado = new EstadoProceso(id);
            Merlin_Movimientos_Caja mov =await GetMovByIdTransAsync(id, context);
            // A missing movement is not an error: the state comes back with no inconsistencies.
            if (mov != null)
            {
                // The document's state is merged in first, and any inconsistency found there
                // blocks the removal.
                estado.Join(DocumentsRepository.CheckDocumentState(mov.StrIdDocumento));
                if (!estado.TieneInconsistencias)
                {
                    context.RemoveEntity(mov);
                }
            }
            return estado;
        }

        /// <summary>
        /// Obtiene la caja asociada con la estacion de trabajo
        /// </summary>
        /// <param name="estacionWjo">Estacion de trabajo </param>
        /// <param name="context"></param>
        /// <returns>Caja asociada a ala estacion de trabajo</returns>
        public static async Task<Merlin_cajas> GetCajaAsociadaAsync(string estacionWjo, EvvaRexEntities context)
        {
            using (DbConnection dpCOntext =  Credentials.DapperCxFromEfFactory(context))
            {
                // Reads through the EF context; the Dapper connection is used only to register an
                // unknown workstation.
                Merlin_cajas caja =await context.Merlin_cajas.Where(x => x.StrEstacionAsociada == estacionWjo).FirstOrDefaultAsync();
                if (caja == null)
                {
                    // Inserts the station only when it is not already listed, so repeated calls do
                    // not create duplicates.
                    string command = @"   declare @ExisteEstacion char(128) 
   select @ExisteEstacion = StrNombreEstacion from segu_Estaciones where StrNombreEstacion = @StrNombreEstacion 
   if (@ExisteEstacion is null) begin 
       insert into segu_Estaciones 
       (StrNombreEstacion , StrUsuarioRegistra , DatFecharegistra , StrUsuarioUltimo       , DatFechaUltimoAcceso) 
        values 
       (@StrNombreEstacion, @StrUsuarioRegistra, GetDate()        , @StrUsuarioRegistra    , GetDate()) 
   end 
";
                   // The registered workstation still has no register, so null is returned to the
                   // caller either way.
                   await dpCOntext.ExecuteAsync(command, new { StrNombreEstacion = estacionWjo, StrUsuarioRegistra = Credentials.usuario });
                }
                return caja;
            }
        }
    }
}
