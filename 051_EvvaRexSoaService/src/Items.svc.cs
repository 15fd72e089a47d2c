/*
 * Implements the item service. Each call opens a database context from the caller's credentials,
 * queries it through Entity Framework or through a Dapper connection built from that context, and
 * returns the rows as indented JSON. Most reads pass a contract resolver built from the first row
 * and the context, which leaves navigation properties out of the output. The catalogue call
 * gathers lines, groups, tags, conditions, permissions and items into one object and returns it
 * compressed as bytes. The class holds no fields, so calls share no instance state.
 */
using AutoMapper;
using EvvaRex.Apps.Modelos.Base;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.Tools.Dapper;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.Soa.Service
{
    public class Items : IItems
    {
        /// <summary>
        /// Returns at most ten item rows. Any failure, including opening the context, is caught,
        /// and its message is returned as the plain response string instead of JSON, so callers
        /// have to tell the two apart by content.
        /// </summary>
        public async Task<string> GetItems(string credentials)
        {
            EvvaRexEntities context = null;
            try
            {
                context = await Infraestructure.GetDb(credentials);
                var data = context.Merlin_ConceptosFacturacion.Take(10).ToList();
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented,
                      new Newtonsoft.Json.JsonSerializerSettings()
                      {
                          ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                          ContractResolver = new EvvaRex.Modelos.Transaccional.IgnoreNavPropertiesJSonContract<Merlin_ConceptosFacturacion>(data.FirstOrDefault(), context)
                      }
                );
            }
            catch (Exception ex)
            {

                return ex.Message;
            }
        }

        /// <summary>
        /// Looks up one item by its concept id without change tracking. Unlike GetItems, this
        /// method catches no exceptions, so they reach the caller.
        /// </summary>
        public async Task<string> GetItem(string credentials, decimal IdItem)
        {
			using (var context = await Infraestructure.GetDb(credentials))
			{
				var item = context.Merlin_ConceptosFacturacion.AsNoTracking().FirstOrDefault(x => x.NumIdConcepto == IdItem);
				// A missing id yields a new default entity, so the client receives an object with
				// default values rather than null; for example, id 999 with no matching row
				// returns the serialized empty item.
				if(item == null)
				{
					item = new Merlin_ConceptosFacturacion();
				}
                string jsonStr = Newtonsoft.Json.JsonConvert.SerializeObject(item, Newtonsoft.Json.Formatting.Indented,
                       new Newtonsoft.Json.JsonSerializerSettings()
                       {
                           ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                           ContractResolver = new EvvaRex.Modelos.Transaccional.IgnoreNavPropertiesJSonContract<Merlin_ConceptosFacturacion>(item, context)
                       }
                 );
                return jsonStr;
			}
        }

        #region "Backup en blanco de items antes genarar codigo automático

        /// <summary>
        /// Reads the lines through the repository with ItemsRequeridos.Null and serializes them
        /// without navigation properties.
        /// </summary>
        public async Task<string> GetLineasBR_Async(string credentials)
        {
            using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
            {
                var data = await EvvaRex.Modelos.DataRepository.ItemsRepository.GetLineasAsync<Merlin_vw_BR_ConceptosFacturacion_Lineas>(ItemsRequeridos.Null, context);
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented,
                      new Newtonsoft.Json.JsonSerializerSettings()
                      {
                          ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                          ContractResolver = new EvvaRex.Modelos.Transaccional.IgnoreNavPropertiesJSonContract<Merlin_vw_BR_ConceptosFacturacion_Lineas>(data.FirstOrDefault(), context)
                      }
                );
            };
        }

        /// <summary>
        /// Returns the groups of one line, serialized the same way.
        /// </summary>
        public async Task<string> GetGruposBR_ByLineaAsync(string credentials, decimal linea)
        {
            using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
            {
                var data = await EvvaRex.Modelos.DataRepository.ItemsRepository.GetGruposBR_ByLineaAsync(linea, context);
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented,
                      new Newtonsoft.Json.JsonSerializerSettings()
                      {
                          ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                          ContractResolver = new EvvaRex.Modelos.Transaccional.IgnoreNavPropertiesJSonContract<Merlin_vw_BR_ConceptosFacturacion_Grupos>(data.FirstOrDefault(), context)
                      }
                );
            };
        }
        /// <summary>
        /// Reads the items of one group through a Dapper context created from the EF context; the
        /// using declaration disposes it before the outer context.
        /// </summary>
        public async Task<string> GetItemsBR_ByGrupoAsync(string credentials, decimal grupo)
        {
            using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
            {
                using var dpCx = ConnectionHelper.DapperContextFromEfFactory(context);
                var data = await ItemFuncs.GetItemsBR_ByGrupoAsync<Merlin_vw_BR_ConceptosFacturacion>(grupo, dpCx);
                // An empty group is replaced by a single placeholder row with id 0 and a notice
                // text. The response is therefore never an empty array, and FirstOrDefault below
                // always has a row.
                if (data.Count == 0)
                {
                    data = new List<Merlin_vw_BR_ConceptosFacturacion>() { new Merlin_vw_BR_ConceptosFacturacion() { NumIdConcepto = 0, StrDescripcionConcepto = "NO HAY ITEMS EN EL GRUPO" } };
                }
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented,
                      new Newtonsoft.Json.JsonSerializerSettings()
                      {
                          ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore,
                          ContractResolver = new EvvaRex.Modelos.Transaccional.IgnoreNavPropertiesJSonContract<Merlin_vw_BR_ConceptosFacturacion>(data.FirstOrDefault(), context)
                      }
                );
            };
        }

        #endregion


        /// <summary>
        /// Returns the production sheet rows for one item. No contract resolver is set here, so the
        /// default Newtonsoft contract applies, with reference loops skipped.
        /// </summary>
        public async Task<string> GetFichaTecnicaProdById(string credentials, decimal idItem)
		{
			using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
            {
                using var dpCx = ConnectionHelper.DapperContextFromEfFactory(context);
                var data = await ItemFuncs.GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(idItem, dpCx);
                return Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented,
                      new Newtonsoft.Json.JsonSerializerSettings()
                      {
                          ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
                      }
                );
            };
        }

        /// <summary>
        /// Builds the whole offline catalogue in one call. The mapper is initialised first because
        /// every step below maps data models onto shared types through it.
        /// </summary>
        public async Task<Byte[]> GetInMemoryABHCatalog(string credentials)
        {
			//AUTOMAPPER INITIALIZE
			AutoMapperInit.Init();
			using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
			{
                using var dpCx = ConnectionHelper.DapperContextFromEfFactory(context);
                // Called with true before any data is read; its return value is not used here.
                EvvaRex.Modelos.Transaccional.Credentials.getUserPermissions(true);

				// EstadoValidar starts empty and only receives an entry in the catch block.
				var respuesta = new EvvaRex.Modelos.Shared.EvvaRex_ABH_InMemoryCatalogAux()
				{
					EstadoValidar = new EvvaRex.Modelos.Shared.Base.EstadoProceso(string.Empty)
				};
				// If any step fails, this holds a catalogue carrying only the recorded error.
				string catalogS = string.Empty;
				try
				{
					//LINEAS
					respuesta.Lineas = AutoMapperInit.Mapper.Map<List<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas>>(await ItemsRepository.GetLineasAsync<Merlin_vw_BR_ConceptosFacturacion_Lineas>(ItemsRequeridos.Null, context));
					//GRUPOS
					respuesta.Grupos = AutoMapperInit.Mapper.Map<List<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos>>(await ItemsRepository.GetGruposAsync<Merlin_vw_BR_ConceptosFacturacion_Grupos>(ItemsRequeridos.Null, context));
					//TAGS X ITEM
					var tagsxItem = await EvvaRex.Modelos.DataRepository.TagsRepository.GetEtiquetasxItemAllAsync<EvvaRex_vw_TagsXItem>(context);
					var tagsxItemCache = new List<EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem>();
					foreach (var tagx in tagsxItem)
					{
						tagsxItemCache.Add(AutoMapperInit.Mapper.Map<EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem>(tagx));
					}
					respuesta.TagsXItem = tagsxItemCache;
					//TAGS
					var tags = await EvvaRex.Modelos.DataRepository.TagsRepository.GetTagsByGroupAsync<EvvaRex_vw_BR_Tags>(EvvaRexTagsGroups.Items_1, context);
					// Only tags of the Items_1 group are included.
					respuesta.Tags = new List<EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags>();
					foreach (var tag in tags)
					{
						respuesta.Tags.Add(AutoMapperInit.Mapper.Map<EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags>(tag));
					}

					//CONDICIONES
					var condciones = await GrupoUbicacionFuncs.GetCondicionesAllAsync<Merlin_vw_BR_Condiciones>(0, dpCx);
					// Conditions are read with 0 as the first argument and mapped one by one onto
					// the shared type.
					respuesta.Condiciones = new List<EvvaRex.Modelos.Shared.Merlin_vw_BR_Condiciones>();
					foreach (var cond in condciones)
					{
						respuesta.Condiciones.Add(AutoMapperInit.Mapper.Map<EvvaRex.Modelos.Shared.Merlin_vw_BR_Condiciones>(cond));
					}

					//PERMISOS ESPECIALES
					var gUbicaciones = new GestorUbicaciones(1);
					// Each permission flag is the negation of TieneInconsistencias from the
					// matching check on a GestorUbicaciones created with 1. A check with no
					// recorded inconsistency therefore grants the permission.
					respuesta.Permisos = new EvvaRex.Modelos.Shared.ABHPermisosEspeciales()
					{
						PuedeModificarPedidosConfirmados = !gUbicaciones.ModificarPedidosConfirmados().TieneInconsistencias,
						PuedeForzarLiberarBloqueo = !gUbicaciones.PuedeForzarLiberarBloqueo().TieneInconsistencias
					};

					//ITEMS
					List<Merlin_vw_BR_ConceptosFacturacion> catalogItems = new List<Merlin_vw_BR_ConceptosFacturacion>();
					// Items are loaded with one query per group, and the loop order fixes the item
					// order: all items of the first group, then the second, and so on. With 3
					// groups of 4 items, 3 item queries run, plus one sheet query per qualifying
					// item.
					foreach (var grp in respuesta.Grupos)
					{
						foreach (var item in await ItemFuncs.GetItemsBR_ByGrupoAsync<Merlin_vw_BR_ConceptosFacturacion>(grp.NumIdGrupoProducto, dpCx))
						{
							var itemSoa = AutoMapperInit.Mapper.Map<Merlin_vw_BR_ConceptosFacturacion>(item);
							// The production sheet is attached only when the item is both produced
							// and set to generate a production order on sale. Any other item keeps
							// that list as the mapper produced it.
							if (item.BitProducido && item.BitGenerarOPAlvender)
							{
								var fichatecbase = await ItemFuncs.GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(item.NumIdConcepto, dpCx);
								itemSoa.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = new List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>();
								foreach (var fichatec in fichatecbase)
								{
									itemSoa.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion.Add(AutoMapperInit.Mapper.Map<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(fichatec));
								}
							}
							catalogItems.Add(itemSoa);
						}
					}
					respuesta.Items = catalogItems;
					// Serialization is the last step in the try block; nothing is assigned to
					// catalogS until every list has been filled.
					catalogS = Newtonsoft.Json.JsonConvert.SerializeObject(respuesta, Newtonsoft.Json.Formatting.Indented,
					  new Newtonsoft.Json.JsonSerializerSettings()
					  {
						  ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
					  }
					);
				}
				catch (Exception e)
				{
					// The error is recorded on EstadoValidar and returned to the client without
					// any partial catalogue data.
					respuesta.EstadoValidar.AddInconsistencia
					(
						Labels.ABH_Titulo,
						$"{Errores.ABH_NoSePudoCargarElCatalogENMemoria}",
						e
					);
					catalogS = Newtonsoft.Json.JsonConvert.SerializeObject(new EvvaRex.Modelos.Shared.EvvaRex_ABH_InMemoryCatalogAux()
					  {
						  EstadoValidar = respuesta.EstadoValidar
					  }, Newtonsoft.Json.Formatting.Indented,
					  new Newtonsoft.Json.JsonSerializerSettings()
					  {
						  ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
					  }
					);
				}
                // Both the full catalogue and the error-only catalogue go through Zipper.Zip, so
                // the client must unzip the bytes before parsing the JSON in either case.
                return EvvaRex.Modelos.Shared.Zipper.Zip(catalogS);
            }
        }

        /// <summary>
        /// Applies a condition change described by a JSON condition. Only the Remove operation does
        /// work, deleting by the IntIdCondicion of the deserialized condition. For any other
        /// operation, the empty EstadoProceso created below is returned as is.
        /// </summary>
        public async Task<string> AdminCondicionesItem(string credentials, string condicionJson, CrudeOperations operation)
        {
            using (EvvaRexEntities context = await Infraestructure.GetDb(credentials))
            {
                using var dpCx = ConnectionHelper.DapperContextFromEfFactory(context);
                // Malformed JSON throws here. A JSON null yields a null condition, which fails
                // only when Remove reads its id.
                var condNewModif = Newtonsoft.Json.JsonConvert.DeserializeObject<Merlin_vw_BR_Condiciones>(condicionJson);
                var estadoProceso = new EstadoProceso(string.Empty);
                switch (operation)
                {
                    case CrudeOperations.Remove:
                        // The delete result is mapped onto EstadoProceso through AutoMapper before
                        // serialization.
                        estadoProceso = AutoMapperInit.Mapper.Map<EstadoProceso>(await GrupoUbicacionFuncs.DeleteCondicionByIdAsync(condNewModif.IntIdCondicion, dpCx));
                        break;
                }
                // Unlike the other methods, this response is serialized without indentation.
                return Newtonsoft.Json.JsonConvert.SerializeObject(estadoProceso, new Newtonsoft.Json.JsonSerializerSettings()
                {
                    ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore
                });
            }
        }
    }
}
