/*
 * Static data-access helpers for locations and their groups and types, production order detail,
 * variable production components, conditions attached to orders, serving times and a location
 * state-change history. Each method clones the supplied DapperContext inside a using block and
 * runs either raw SQL with Dapper parameters or the context's Select/Where builder on that clone.
 * No state is kept between calls beyond what the database holds. Some methods build on others:
 * UpdateCondicionAsync and DeleteCondicionAsync call the private CondicionActivaAsync before
 * writing, and the obsolete AdminCondicionesPedidoAsync calls CrearCondicionAsync or
 * GetCondicionesAllAsync before it touches the order link. Conditions are deduplicated within a
 * group by trimmed lower-case text, and order links by transaction and condition id.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion = EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EstadoProceso = EvvaRex.Modelos.Shared.Base.EstadoProceso;
using Errors = EvvaRex.Recursos.Lenguaje.Errores;
using Labels = EvvaRex.Recursos.Lenguaje.Labels;

namespace EvvaRex.BussinessObjects.ABH
{
   #region Grupo Ubicacinoes
   public static class GrupoUbicacionFuncs
   {
      /// <summary>
      /// Devuelve los tipos de ubicaciones padre segun el paremtros enviados
      /// </summary>
      /// <param name="type">Tipos de Ubicación '.(Mesa), M(Merendero), S(Salon), P(Patio),B(Barra), V(Vehiculos),X'</param>
      public static async Task<List<T>> GetGruposUbicacionesByTypeAsync<T>(string type, DapperContext context)
      {
         using (DapperContext dappContext = context.Clone())
         {
            // A blank type string returns an empty list without querying, but only after the clone
            // has been created, so the clone is still disposed.
            if (type.IsNullOrEmptyOrWhiteSpace())
               return new List<T>();

            // Entries are not trimmed, so "M,S" yields ["M","S"] while "M, S" yields ["M"," S"],
            // and each entry is compared as written.
            List<string> tipos = type.Split(',').ToList();
            string command = "  select *" +
                            "  from Merlin_br_ubicaciones" +
                            "  where StrTipoUbicacion in @Tipos";

            // Dapper expands the list parameter into one parameter per element for the IN clause.
            List<T> Grupos = (await dappContext.QueryAsync<T>(command, new { Tipos = tipos })).ToList();

            return Grupos;
         }
      }


      /// <summary>
      /// Devuelve las ubicaciones de los tipos que se entreguen
      /// </summary>
      /// <param name="type">Tipos de Ubicación separados por coma</param>
      public static async Task<List<Merlin_BR_Mesas>> GetUbicacionesBytTypeAsync(string type, DapperContext context)
      {
         try
         {
            using (DapperContext dpCx = context.Clone())
            {
               if (type.IsNullOrEmptyOrWhiteSpace())
                  return new List<Merlin_BR_Mesas>();
               // The split list is changed below, because the pseudo-types "D" and "C" become
               // separate OR branches and must not also go into the IN list.
               List<string> tipos = type.Split(',').ToList();


               String cmdDocmicilios = String.Empty;
               // With "D", the first "D" and the first "P" (if any) are dropped from the list, and
               // the query also returns open tables (BitAbierta = 1) in every location of type D
               // or P. For example, "M,D,P" leaves ["M"] in the IN list plus the open D/P tables.
               // FirstOrDefault yields null when there is no "P", and List.Remove(null) just
               // returns false.
               if (tipos.Contains("D"))
               {
                  tipos.Remove(tipos.Where(x => x == "D").First());
                  tipos.Remove(tipos.Where(x => x == "P").FirstOrDefault());
                  cmdDocmicilios = " or (IntIdUbicacion in(select IntIdUbicacion from Merlin_BR_Ubicaciones where StrTipoubicacion in ('D','P')) and BitAbierta = 1 )";
               }

               String cmdVehiculos = String.Empty;
               // With "C", the first "C" is dropped and only the open tables of the single
               // location id held in ConstantesABH.Vehiculos are added. For example, "S,C" leaves
               // ["S"] plus the open tables of that location.
               if (tipos.Contains("C"))
               {
                  tipos.Remove(tipos.Where(x => x == "C").First());
                  cmdVehiculos = " or (IntIdUbicacion = " + EvvaRex.Modelos.Shared.Abh.ConstantesABH.Vehiculos + " and BitAbierta = 1 )";
               }

               // The extra branches are joined with OR after the IN test. If the list ends up
               // empty (for example input "D"), Dapper's empty-list expansion matches nothing, so
               // only the OR branches return rows.
               string cmd = "select * \n" +
                            "   from Merlin_BR_Mesas \n" +
                            "   where IntIdUbicacion in (select IntIdUbicacion from Merlin_BR_Ubicaciones where StrTipoubicacion in @Tipos) \n" +
                            "      " + cmdDocmicilios + " \n" +
                            "      " + cmdVehiculos + " \n";

               var ubicaciones = (await dpCx.QueryAsync<Merlin_BR_Mesas>(cmd, new { Tipos = tipos })).ToList();

               return ubicaciones;
            }
         }
         catch (Exception ex)
         {
            throw ex;
         }
      }


      [Obsolete("Este método está obsoleto. Use GetDetalleProduccionByIdProduccionAsync de Enginefuncs.Abh")]

      public static async Task<List<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>> GetDetalleProduccionPedidoAsync(string idDoc, string idProduccion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // A null production id is normalized to empty so that a single emptiness test chooses
            // the filter below.
            if (idProduccion == null)
               idProduccion = String.Empty;
            Query detalleQ = dpCx.Select<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>();
            // With no production id the detail rows are filtered by document id; otherwise only
            // the production id is used and idDoc is ignored.
            if (String.IsNullOrEmpty(idProduccion))
               detalleQ = detalleQ.Where<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>(x => x.StrIdDocumento == idDoc);
            else
               detalleQ = detalleQ.Where<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>(x => x.IdProduccion == idProduccion);

            return await detalleQ.ToListAsync<EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>();
         }
      }



      /// <summary>
      /// Returns the first link row that matches both the table id and the document id, or null
      /// when none matches.
      /// </summary>
      public static async Task<Merlin_BR_Documentos_Mesa> GetDocUbicacionAsync(int idUbicacion, string idDocumento, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            return await dpCx.Select<Merlin_BR_Documentos_Mesa>()
                            .Where<Merlin_BR_Documentos_Mesa>(x => x.IntIdMesa == idUbicacion && x.StrIdDocumento == idDocumento)
                            .FirstOrDefaultAsync<Merlin_BR_Documentos_Mesa>();
         }
      }

      /// <summary>
      /// Inserts, updates or deletes one variable-component row, keyed by NumIdTransaccion.
      /// </summary>
      public static async Task<Merlin_Movimientos_Produccion_ComponentesVariables> AdminComponentesVariables(Merlin_Movimientos_Produccion_ComponentesVariables componenteVariable, DapperContext context)
      {
         decimal idTransaccion = componenteVariable.NumIdTransaccion;
         // The lookup runs only for a positive transaction id, and it uses the caller's context
         // before the clone exists. Zero or a negative id always leads to an insert.
         var comp = componenteVariable.NumIdTransaccion > 0 ? await GetComponenteVariableByIdTransaccion(componenteVariable.NumIdTransaccion, context) : null;

         using (DapperContext dpCx = context.Clone())
         {
            if (comp == null)
            {
               // The incoming object is mapped to a new instance, and that instance is inserted
               // and returned rather than the argument.
               var compFinal = TransMapper.Mapper.Map<Merlin_Movimientos_Produccion_ComponentesVariables>(componenteVariable);
               await dpCx.InsertAsync<Merlin_Movimientos_Produccion_ComponentesVariables>(compFinal);
               idTransaccion = compFinal.NumIdTransaccion;
               return compFinal;
            }
            else
            {
               // A quantity of zero deletes the stored row. For example, a stored quantity of 3
               // with an incoming 0 deletes the row and returns it still showing 3, because comp
               // is not changed on this path.
               if (componenteVariable.NumCantidad == 0)
                  await dpCx.DeleteAsync<Merlin_Movimientos_Produccion_ComponentesVariables>(comp);
               else
               {
                  comp.NumCantidad = componenteVariable.NumCantidad;
                  // The member list built from the anonymous projection makes the update name only
                  // NumCantidad, so the row's other columns are left as stored.
                  await dpCx.UpdateAsync<Merlin_Movimientos_Produccion_ComponentesVariables>(comp, comp.GetMemberNames<Merlin_Movimientos_Produccion_ComponentesVariables>(g => new { NumCantidad = g.NumCantidad }));
               }
               return comp;
            }
         }

      }


      /// <summary>
      /// Returns the first row with this transaction id, or null when none exists.
      /// </summary>
      public static async Task<Merlin_Movimientos_Produccion_ComponentesVariables> GetComponenteVariableByIdTransaccion(decimal idTransaccion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            return await dpCx.Select<Merlin_Movimientos_Produccion_ComponentesVariables>()
                               .Where<Merlin_Movimientos_Produccion_ComponentesVariables>(x => x.NumIdTransaccion == idTransaccion)
                               .FirstOrDefaultAsync<Merlin_Movimientos_Produccion_ComponentesVariables>();
         }

      }
      public static async Task<List<T>> GetCondicionesAllAsync<T>(int idCondicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            string cmd = "select * from Merlin_vw_BR_Condiciones ";
            // Zero means no filter, so every condition in the view is returned. The IntIdCondicion
            // parameter is still sent even when the SQL does not use it.
            if (idCondicion != 0)
               cmd += " where IntIdCondicion = @IntIdCondicion ";

            List<T> lst = (await dpCx.QueryAsync<T>(cmd, new { IntIdCondicion = idCondicion })).ToList();

            return lst;
         }
      }

      /// <summary>
      /// Returns an EstadoProceso instead of throwing. Failures and the in-use case are added to it
      /// as inconsistencies.
      /// </summary>
      [Obsolete("Usar la sobrecarga DeleteCondicionAsync(Merlin_BR_Condiciones_Item condicion, DapperContext context)")]
      public static async Task<EstadoProceso> DeleteCondicionByIdAsync(int idCondicion, DapperContext context)
      {
         EstadoProceso estado = new EstadoProceso(idCondicion);
         using (DapperContext dpCx = context.Clone())
         {
            try
            {
               // Counts links between this condition and documents that appear in
               // Merlin_BR_Documentos_Mesa. A positive count blocks the delete.
               string cmd = "select count(*) as veces" +
                  "    from Merlin_BR_Documentos_Mesa as mesa" +
                  "        inner join Merlin_BR_Condiciones_x_Pedido as cond on cond.StrIdDocumento = mesa.StrIdDocumento" +
                  "        and IntIdCondicion = @IdCondicion ";
               // count(*) always returns exactly one row, so First() does not fail on an empty
               // result.
               int enPedidosActivos = (await dpCx.QueryAsync<int>(cmd, new { IdCondicion = idCondicion })).First();
               if (enPedidosActivos > 0)
                  estado.AddInconsistencia(Labels.PEDIDOS_Pedidos, Errors.ABH_CondicionAunEnPedidosActivos);
               else
               {
                  // The integer id is concatenated as text, and both deletes go in one batch:
                  // order links first, then the condition item.
                  string comando1 = "delete from Merlin_BR_Condiciones_x_Pedido where IntIdCondicion = " + idCondicion.ToString();
                  string comando2 = "delete from Merlin_BR_Condiciones_Item where IntIdCondicion = " + idCondicion.ToString();
                  await dpCx.ExecuteAsync(comando1 + " " + comando2);
               }

            }
            catch (Exception ex)
            {
               estado.AddInconsistencia("", "", ex);
            }

            return estado;
         }
      }

      /// <summary>
      /// Returns every condition link of the document, or an empty list.
      /// </summary>
      public static async Task<List<Merlin_BR_Condiciones_x_Pedido>> GetCondicionesByDocAsync(string idDocumento, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            return await dpCx.Select<Merlin_BR_Condiciones_x_Pedido>()
                         .Where<Merlin_BR_Condiciones_x_Pedido>(x => x.StrIdDocumento == idDocumento)
                         .ToListAsync<Merlin_BR_Condiciones_x_Pedido>();
         }
      }
      public static async Task<Merlin_vw_BR_Condiciones> CrearCondicionAsync(int idGrupo, string descripcion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Matching ignores case and surrounding spaces on both sides: the column is lowered
            // and trimmed in SQL, and the argument is trimmed and lowered in C#. For example, "
            // Sin Sal " matches a stored "Sin sal" in the same group.
            string cmd = @"select * 
											from Merlin_vw_BR_Condiciones 
											where IntIdGrupoCondiciones = @IntIdGrupoCondiciones 
													and ltrim(rtrim(lower(StrCondicion))) = @StrCondicion 
										";

            var existe = (await dpCx.QueryAsync<Merlin_vw_BR_Condiciones>(cmd, new { IntIdGrupoCondiciones = idGrupo, StrCondicion = descripcion.Trim().ToLower() })).FirstOrDefault();
            // An existing match is returned as it is, so repeated calls with equivalent text do
            // not insert duplicates.
            if (existe != null)
               return existe;

            // The description is stored untrimmed, exactly as passed.
            Merlin_BR_Condiciones_Item nueva = new Merlin_BR_Condiciones_Item()
            {
               IntIdGrupoCondiciones = idGrupo,
               StrCondicion = descripcion
            };

            await dpCx.InsertAsync<Merlin_BR_Condiciones_Item>(nueva);

            // Builds the returned view row by hand from the inserted item's IntIdCondicion instead
            // of reading the view again.
            Merlin_vw_BR_Condiciones cond = new Merlin_vw_BR_Condiciones()
            {
               IntIdGrupoCondiciones = idGrupo,
               StrCondicion = descripcion,
               IntIdCondicion = nueva.IntIdCondicion
            };

            return cond;
         }
      }

      public static async Task AddCondicionPedidoAsync(Merlin_BR_Condiciones_x_Pedido condicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Inserts only when no link with the same transaction and condition id exists, so
            // repeated calls leave a single row.
            var existe = await dpCx.Select<Merlin_BR_Condiciones_x_Pedido>().Where<Merlin_BR_Condiciones_x_Pedido>(x => x.NumIdTransaccion == condicion.NumIdTransaccion && x.IntIdCondicion == condicion.IntIdCondicion).FirstOrDefaultAsync<Merlin_BR_Condiciones_x_Pedido>();
            if (existe == null)
               await dpCx.InsertAsync<Merlin_BR_Condiciones_x_Pedido>(condicion);
         }
      }

      public static async Task RemoveCondicionPedidoAsync(Merlin_BR_Condiciones_x_Pedido condicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            var existe = await dpCx.Select<Merlin_BR_Condiciones_x_Pedido>().Where<Merlin_BR_Condiciones_x_Pedido>(x => x.NumIdTransaccion == condicion.NumIdTransaccion && x.IntIdCondicion == condicion.IntIdCondicion).FirstOrDefaultAsync<Merlin_BR_Condiciones_x_Pedido>();
            // The delete runs only when a matching link exists, and it is issued with the argument
            // object, not the row that was read.
            if (existe != null)
               await dpCx.DeleteAsync<Merlin_BR_Condiciones_x_Pedido>(condicion);
         }
      }

      public static async Task UpdateCondicionAsync(Merlin_BR_Condiciones_Item condicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // The active-order check receives the clone, which CondicionActivaAsync clones again.
            // Its result goes to HandleError with the active-order error, and HasError on that
            // same error then stops the update.
            condicion.HandleError(await CondicionActivaAsync(condicion.IntIdCondicion, dpCx), EvvaRex.Modelos.Shared.Base.Errors.ABH_CondicionAunEnPedidosActivos);
            if (condicion.HasError(EvvaRex.Modelos.Shared.Base.Errors.ABH_CondicionAunEnPedidosActivos))
               return;

            // An id that does not exist is a silent no-op, and on a stored row only StrCondicion
            // is written.
            var existe = await dpCx.Select<Merlin_BR_Condiciones_Item>().Where<Merlin_BR_Condiciones_Item>(x => x.IntIdCondicion == condicion.IntIdCondicion).FirstOrDefaultAsync<Merlin_BR_Condiciones_Item>();
            if (existe != null)
            {
               existe.StrCondicion = condicion.StrCondicion;
               await dpCx.UpdateAsync<Merlin_BR_Condiciones_Item>(existe, existe.GetMemberNames<Merlin_BR_Condiciones_Item>(g => new { StrCondicion = g.StrCondicion }));
            }
         }
      }
      public static async Task CreateCondicionAsync(Merlin_BR_Condiciones_Item condicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Uses the same trimmed, case-insensitive duplicate test as CrearCondicionAsync, but
            // returns silently instead of returning the match.
            string cmd = @"select * 
										from Merlin_vw_BR_Condiciones 
										where IntIdGrupoCondiciones = @IntIdGrupoCondiciones 
												and ltrim(rtrim(lower(StrCondicion))) = @StrCondicion 
									";

            var existe = (await dpCx.QueryAsync<Merlin_BR_Condiciones_Item>(cmd, new { IntIdGrupoCondiciones = condicion.IntIdGrupoCondiciones, StrCondicion = condicion.StrCondicion.Trim().ToLower() })).FirstOrDefault();
            if (existe != null)
               return;

            // A null StrCondicion would already have thrown at the Trim call above, before this
            // insert.
            await dpCx.InsertAsync<Merlin_BR_Condiciones_Item>(condicion);

         }

      }



      public static async Task DeleteCondicionAsync(Merlin_BR_Condiciones_Item condicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Uses the same in-use guard as UpdateCondicionAsync. When the condition is linked to
            // an active table document, nothing is deleted.
            condicion.HandleError(await CondicionActivaAsync(condicion.IntIdCondicion, dpCx), EvvaRex.Modelos.Shared.Base.Errors.ABH_CondicionAunEnPedidosActivos);
            if (condicion.HasError(EvvaRex.Modelos.Shared.Base.Errors.ABH_CondicionAunEnPedidosActivos))
               return;

            // Links are removed before the item in one batch, in the same order as
            // DeleteCondicionByIdAsync.
            string comando1 = "delete from Merlin_BR_Condiciones_x_Pedido where IntIdCondicion = " + condicion.IntIdCondicion.ToString();
            string comando2 = "delete from Merlin_BR_Condiciones_Item where IntIdCondicion = " + condicion.IntIdCondicion.ToString();

            await dpCx.ExecuteAsync(comando1 + " " + comando2);
         }
      }

      /// <summary>
      /// True when at least one order link of the condition belongs to a document present in
      /// Merlin_BR_Documentos_Mesa.
      /// </summary>
      private static async Task<Boolean> CondicionActivaAsync(int idCondicion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            string cmd = "select count(*) as veces" +
               "    from Merlin_BR_Documentos_Mesa as mesa" +
               "        inner join Merlin_BR_Condiciones_x_Pedido as cond on cond.StrIdDocumento = mesa.StrIdDocumento" +
               "        and IntIdCondicion = @IdCondicion ";
            int enPedidosActivos = (await dpCx.QueryAsync<int>(cmd, new { IdCondicion = idCondicion })).First();
            return (enPedidosActivos > 0);
         }
      }

      [Obsolete("Usar la sobrecarga AdminCondicionesPedidoAsync(Merlin_BR_Condiciones_x_Pedido)")]
      public static async Task<ResultadoAdminCondiciones> AdminCondicionesPedidoAsync(string idDocumento, decimal idTransaccion, int idCondicion, CrudOperation operation, int idGrupo, string descripcion, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            Merlin_vw_BR_Condiciones cond = null;
            // A zero id with a non-blank description creates the condition or reuses an existing
            // one. A zero id with a blank description goes to the else branch, where
            // GetCondicionesAllAsync(0) returns all conditions and the first one is taken. A null
            // description throws at Trim.
            if (idCondicion == 0 && !string.IsNullOrEmpty(descripcion.Trim()))
               cond = await CrearCondicionAsync(idGrupo, descripcion, dpCx);
            else
            {
               // This lookup uses the caller's context, not the clone.
               var condiciones = await GetCondicionesAllAsync<Merlin_vw_BR_Condiciones>(idCondicion, context);
               cond = condiciones.FirstOrDefault();
            }

            // cond can be null when the id is not found, and the result then carries no condition
            // and nothing is read or written.
            if (cond == null)
               return new ResultadoAdminCondiciones() { Operation = operation };
            // The order link is looked up by transaction id and the resolved condition id; the
            // document id is not part of the lookup.
            Merlin_BR_Condiciones_x_Pedido condicion = await dpCx.Select<Merlin_BR_Condiciones_x_Pedido>()
                                                   .Where<Merlin_BR_Condiciones_x_Pedido>(x => x.NumIdTransaccion == idTransaccion && x.IntIdCondicion == cond.IntIdCondicion).FirstOrDefaultAsync<Merlin_BR_Condiciones_x_Pedido>();

            ResultadoAdminCondiciones result = new ResultadoAdminCondiciones()
            {
               Operation = operation
            };


            // Only Create with no existing link inserts a new link, and it is returned in
            // CondicionEnPedido.
            if (condicion == null && operation == CrudOperation.Create)
            {
               var condicionPedido = new Merlin_BR_Condiciones_x_Pedido()
               {
                  StrIdDocumento = idDocumento,
                  NumIdTransaccion = idTransaccion,
                  IntIdCondicion = cond.IntIdCondicion
               };
               await dpCx.InsertAsync<Merlin_BR_Condiciones_x_Pedido>(condicionPedido);
               result.CondicionEnPedido = condicionPedido;
            }
            else
            {
               // With an existing link, Create is reported back as Update and nothing is written.
               // Delete removes the link. Any other operation leaves the database unchanged.
               switch (operation)
               {
                  case CrudOperation.Create:
                     result.Operation = CrudOperation.Update;
                     break;
                  case CrudOperation.Delete:
                     await dpCx.DeleteAsync<Merlin_BR_Condiciones_x_Pedido>(condicion);
                     break;
               }
               result.CondicionEnPedido = condicion;
            }
            // Condition is the resolved condition on every path that reaches this point.
            result.Condicion = cond;

            return result;
         }
      }
      public static async Task<List<T>> GetTiemposServirAsync<T>(DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Returns every serving time with no filter.
            string cmd = "select * from Merlin_BR_Tiempos ";

            List<T> lst = (await dpCx.QueryAsync<T>(cmd)).ToList();

            return lst;
         }
      }

      public static async Task<EstadoProceso> ActualizarTiempoServirAsync(decimal idTransaccion, int idTiempo, DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // The returned status carries the transaction id, and problems are recorded in it
            // instead of being thrown.
            EstadoProceso estado = new EstadoProceso(idTransaccion);

            Merlin_BR_Tiempos tiempo = await dpCx.Select<Merlin_BR_Tiempos>()
                                                 .Where<Merlin_BR_Tiempos>(x => x.IntIdTiempo == idTiempo)
                                                 .FirstOrDefaultAsync<Merlin_BR_Tiempos>();


            // An unknown serving-time id records the invalid-time error and updates nothing.
            if (tiempo != null)
            {
               string comando = "update Merlin_Movimientos_Pedidos set IntIdTiempo = @idTiempo where NumIdTransaccion = @idTransaccion";
               // Billing concepts of the transaction's order rows are updated only where
               // IntIdTiempo is null, so a concept that already has a time keeps it.
               string comando2 = "update merlin_ConceptosFacturacion set IntIdTiempo = @idTiempo where NumIdConcepto in (select NumIdConcepto from Merlin_Movimientos_Pedidos where NumIdTransaccion = @idTransaccion) and IntIdTiempo is null ";
               try
               {
                  // The two updates run as separate commands in this order. An exception from
                  // either is caught and recorded in the status.
                  await dpCx.ExecuteAsync(comando, new { idTiempo = idTiempo, idTransaccion = idTransaccion });
                  await dpCx.ExecuteAsync(comando2, new { idTiempo = idTiempo, idTransaccion = idTransaccion });

               }
               catch (Exception ex)
               {
                  estado.AddInconsistencia(Labels.ABH_Titulo, "", ex);
               }
            }
            else
            {
               estado.AddInconsistencia(Labels.ABH_Titulo, Errors.ABH_TiempoServirNoValido);
            }
            return estado;
         }
      }
      public static async Task<List<Merlin_br_ubicacionesTipos>> GetTiposUbicascionesAsync(DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // The NOLOCK hint reads without taking shared locks, so uncommitted rows can appear in
            // the result. Its body matches GetTiposUbicacionesAsync below.
            string cmd = "select * from Merlin_Br_UbicacionesTipos with (NOLOCK)";

            var ubicacionesTipos = (await dpCx.QueryAsync<Merlin_br_ubicacionesTipos>(cmd)).ToList();

            return ubicacionesTipos;
         }
      }

      public static async Task<List<EvvaRex.Modelos.Shared.Abh.CambiosDeEstado>> GetCambiosDeEstadoAsync(DateTime fechaIni , DateTime fechaFin , int idUbicacion , string tipoUbicacion , decimal idTercero , EvvaRexTags idTagEstadoFinal , DapperContext context )
      {
         using (DapperContext dpCx = context.Clone())
         {

            // The state changes are joined to user extended properties by user name, to tables,
            // locations, location types and the current and final tags. The contract is a LEFT
            // JOIN, so users without one still appear, with null contract columns.
            string cmd = "SELECT E.Id, E.FechaCambio, M.StrNombreMesa, E.Usuario, C.StrNitUsuario, C.StrNombreUsuario , C.NumIdContrato, EA.NombreTag AS EstadoActual, \n" +
                        "   EF.NombreTag AS EstadoFinal, E.IdUbicacion, TUb.StrTipoUbicacion, TUb.StrDescripcion, E.IdRegistroHuesped , EA.Color ColorEstadoActual , \n" +
                        "   EF.Color ColorEstadoFinal , EF.IdTag TagEstadoFinal , EA.IdTag TagEstadoInicial \n" +
                        "FROM Segu_Usuarios_PropiedadesExtendidas AS U INNER JOIN \n" +
                        "   EvvaRex_Hotel_CambiosDeEstado AS E INNER JOIN \n" +
                        "   Merlin_BR_Mesas AS M ON E.IdUbicacion = M.IntIdMesa ON U.StrUsuario = E.Usuario INNER JOIN \n" +
                        "   EvvaRex_Tags AS EA ON E.IdTagEstadoActual = EA.IdTag INNER JOIN \n" +
                        "   EvvaRex_Tags AS EF ON E.IdTagEstadoFinal = EF.IdTag INNER JOIN \n" +
                        "   Merlin_BR_Ubicaciones AS Ub ON M.IntIdUbicacion = Ub.IntIdUbicacion INNER JOIN \n" +
                        "   Merlin_br_ubicacionesTipos AS TUb ON Ub.StrTipoubicacion = TUb.StrTipoUbicacion LEFT OUTER JOIN \n" +
                        "   Merlin_Contratos AS C ON U.NumIdTercero = C.NumIdContrato \n";


            string orderBy = "ORDER BY E.IdUbicacion, E.FechaCambio \n";
            // The date range is always applied, and BETWEEN includes both ends.
            string where = "WHERE (E.FechaCambio between @FechaIni and @FechaFin) \n";


            // Each optional filter uses a sentinel meaning "any": location id 0 or less, a null or
            // empty type, a third-party id 0 or less, and a final tag whose integer value is 0 or
            // less. For example, id 0, type "M" and everything else 0 filter by date and type
            // only.
            if (idUbicacion > 0)
               where += " and (E.IdUbicacion = @IdUbicacion) \n";

            if (!String.IsNullOrEmpty(tipoUbicacion))
               where += " and (TUb.StrTipoUbicacion = @StrTipoUbicacion ) \n";

            if (idTercero > 0)
               where += " and (C.NumIdContrato = @NumIdContrato) \n";

            if ( (int) idTagEstadoFinal > 0)
               where += " and (EF.IdTag = @IdTag) \n";

            // The query is assembled as select, where, then order by, sorted by location and then
            // change date.
            string fullCmd = cmd + " " + where + " " + orderBy;


            // All parameters are always sent, including those whose filter was not added. The enum
            // is cast to int to match the tag column.
            var result = (await dpCx.QueryAsync<EvvaRex.Modelos.Shared.Abh.CambiosDeEstado>(fullCmd, new { FechaIni = fechaIni.ToANSI(), FechaFin = fechaFin.ToANSI(), IdUbicacion = idUbicacion, StrTipoUbicacion = tipoUbicacion, NumIdContrato = idTercero, IdTag = (int) idTagEstadoFinal })).ToList();
                   
            return result;
         }
      }

      public static async Task<List<Merlin_br_ubicacionesTipos>> GetTiposUbicacionesAsync(DapperContext context)
      {
         using (DapperContext dpCx = context.Clone())
         {
            // Reads every location type with the same NOLOCK hint as GetTiposUbicascionesAsync.
            string cmd = "select * from Merlin_br_ubicacionesTipos with (NOLOCK)";

            var tiposUbicaciones = (await dpCx.QueryAsync<Merlin_br_ubicacionesTipos>(cmd)).ToList();

            return tiposUbicaciones;
         }
      }


   }


   #endregion

}
