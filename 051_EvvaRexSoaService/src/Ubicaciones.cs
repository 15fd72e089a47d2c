/*
 * Serves location groups and tables (mesas) as JSON strings for a service interface. Each query
 * method opens an EvvaRexEntities context from the caller's credentials and loads entities through
 * ABHRepository or direct LINQ. It then serializes them with Newtonsoft.Json, ignoring reference
 * loops and using an IgnoreNavPropertiesJSonContract resolver. The lock methods take no
 * credentials and pass the request to GestorUbicaciones, wrapping its answer in an EstadoProceso.
 * Nothing is shared between calls: each call creates and disposes its own context, and several
 * methods return an error message or an empty string instead of throwing.
 */
namespace EvvaRex.Soa.Service
{
  using Newtonsoft.Json;
  using EvvaRex.Apps.Modelos.Transaccional.Extended;
  using EvvaRex.BussinessObjects.ABH;
  using EvvaRex.Helpers;
  using EvvaRex.Modelos.Base;
  using EvvaRex.Modelos.DataRepository;
  using EvvaRex.Modelos.Transaccional;
  using EvvaRex.Modelos.Shared.Transaccional;
  using EstadoProceso = EvvaRex.Modelos.Shared.Base.EstadoProceso;
  using System;
  using System.Collections.Generic;
  using System.Data.Entity;
  using System.Linq;
  using System.Threading.Tasks;

  public class Ubicaciones : IUbicaciones
  {
    public async Task<string> GetGruposByType(string creds, string type)
        {
            // Serialization runs inside the using block because the resolver is given this
            // context, which is disposed when the block ends.
            using (EvvaRexEntities db = await Infraestructure.GetDb(creds))
            {
                List<Merlin_BR_Ubicaciones> ubicaciones = await ABHRepository.GetGruposUbicacionesByTypeAsync(type, db);
                // The first group is the resolver's sample entity; with no groups the sample is
                // null and the list serializes as an empty JSON array.
                return JsonConvert.SerializeObject(ubicaciones, Formatting.Indented, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Ubicaciones>(ubicaciones.FirstOrDefault(), db),
                });
            }

        }

        public async Task<string> GetMesaById(string creds, int id)
        {
            using (EvvaRexEntities db = await Infraestructure.GetDb(creds))
            {
                // The false argument is passed through unchanged to the repository lookup.
                Merlin_BR_Mesas ubicacion = await ABHRepository.GetUbicacionInfoByIdAsync(id, false, db);
                return JsonConvert.SerializeObject(ubicacion, Formatting.Indented, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Mesas>(ubicacion, db),
                });
            }

        }

        public async Task<string> GetMesasByType(string creds, string type)
        {
            using (EvvaRexEntities db = await Infraestructure.GetDb(creds))
            {
                List<Merlin_BR_Mesas> ubicaciones = await ABHRepository.GetUbicacionesBytTypeAsync(type, db);
                // The first table is used only as the resolver's sample; every item in the list
                // has the same type.
                Merlin_BR_Mesas ubicacion = ubicaciones.FirstOrDefault();
                return JsonConvert.SerializeObject(ubicaciones, Formatting.Indented, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Mesas>(ubicacion, db),
                });
            }

        }

        public async Task<string> GetMesasByTypeGroup(string creds, string type, int idUbicacion)
        {
            using (EvvaRexEntities db = await Infraestructure.GetDb(creds))
            {
                try
                {
                    // The type filter follows navigation properties from table to location to
                    // location type; the query runs only at ToListAsync below.
                    var consultaMesas = db.Merlin_BR_Mesas.Where(x => x.Merlin_BR_Ubicaciones.Merlin_br_ubicacionesTipos.StrTipoUbicacion == type && x.IntIdUbicacion == idUbicacion);

                    var ubicaciones = await consultaMesas.ToListAsync();
                    Merlin_BR_Mesas ubicacion = ubicaciones.FirstOrDefault();
                    return JsonConvert.SerializeObject(ubicaciones, Formatting.Indented, new JsonSerializerSettings
                    {
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        ContractResolver = new IgnoreNavPropertiesJSonContract<Merlin_BR_Mesas>(ubicacion, db),
                    });
                }
                catch (Exception ex)
                {
                    var x = ex.Message;
                }
                // Reached only after an exception, so callers get an empty string rather than JSON
                // and must check for it.
                return String.Empty;

            }

        }

        public async Task<string> GetDetalleMesaAsync(string creds, int idMesa)
        {
            // Both lists start empty so a table with no documents still serializes empty Pedidos
            // and Detalle arrays.
            List<Merlin_BR_DocumentosMesa_Basico> pedidos = new List<Merlin_BR_DocumentosMesa_Basico>();
            List<Merlin_BR_DocumentosMesa_Basico_Items> detallePedido = new List<Merlin_BR_DocumentosMesa_Basico_Items>();
            try
            {
                using (EvvaRexEntities db = await Infraestructure.GetDb(creds))
                {
                    // Collects the ids of documents linked to the table; both later queries filter
                    // with Contains on this list.
                    List<string> idDocsMesa = await db.Merlin_BR_Documentos_Mesa.Where(m => m.IntIdMesa == idMesa)
                        .Select(s => s.StrIdDocumento).ToListAsync();

                    if (idDocsMesa.Count() > 0)
                    {
                        // .Value throws when the parameter cannot be read as an int; the outer
                        // catch then returns the exception message instead of the order lists.
                        int idDocDummie = ParametrosEmpresa.ParametroEmpresaToInt("StrDummieDoc").Value;

                        // Each order header takes its user, date and number from the related
                        // billing header; EsDummie is true when that billing header's document id
                        // equals the company parameter read above, and the newest orders come
                        // first.
                        var results = await db.Merlin_MovimientoDocumentos_Pedidos_Enc.Where(x => idDocsMesa.Contains(x.StrIdDocumento))
                            .Select(i => new Merlin_BR_DocumentosMesa_Basico
                            {
                                StrUsuarioAtiende = i.Merlin_MovimientoDocumentosFacturacion_Enc.StrUsuarioAtiende,
                                DatFechaGenera = i.Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaGenera,
                                StrIdDocumento = i.StrIdDocumento,
                                NumDocumentonumero = i.Merlin_MovimientoDocumentosFacturacion_Enc.NumDocumentonumero,
                                EsDummie = i.Merlin_MovimientoDocumentosFacturacion_Enc.IntIdDocumento == idDocDummie,
                            }).OrderByDescending(o => o.DatFechaGenera).ToListAsync();

                        pedidos = results;

                        // Lines are grouped by document, transaction and billing concept. Quantity
                        // is summed over the group, while unit value and taxes come from the
                        // group's first row. For example, two rows of one concept with quantities
                        // 1 and 2 give NumCantidad 3. DefaultIfEmpty(0) yields 0 when a group has
                        // no rows to take taxes from.
                        var pedidosItems = await db.Merlin_Movimientos_Pedidos
                        .Include(i => i.Merlin_Movimientos_Pedidos_Impuestos)
                            .Where(s => idDocsMesa.Contains(s.StrIdDocumento)).GroupBy(gr => new { gr.StrIdDocumento, gr.NumIdTransaccion, gr.Merlin_ConceptosFacturacion }).Select(s => new Merlin_BR_DocumentosMesa_Basico_Items
                        {
                            StrIdDocumento = s.Key.StrIdDocumento,
                            StrDescripcionConcepto = s.Key.Merlin_ConceptosFacturacion.StrDescripcionConcepto,
                            NumCantidad = s.Sum(su => su.NumCantidad),
                            NumValor = s.Select(sv => sv.NumValor).FirstOrDefault(),
                            NumValorImpuestos = s.Select(si => si.Merlin_Movimientos_Pedidos_Impuestos.Sum(sum => sum.NumValorImpuesto)).DefaultIfEmpty(0).FirstOrDefault()
                        }).ToListAsync();

                        detallePedido = pedidosItems;
                    }

                }
            }
            catch (Exception e2)
            {
                // Any failure in the queries or in reading the parameter returns the exception
                // message as the response body instead of JSON.
                var msg = e2.Message;
                return msg;
            }

            try
            {
                // The server date is always set when the queries succeed, so clients can
                // compare their clock against it.
                DetalleMesaServiceReponse toRet = new DetalleMesaServiceReponse();
                toRet.Pedidos = pedidos;
                toRet.Detalle = detallePedido;
                toRet.FechaServidor = FechasHelper.SrvDate();
                // This resolver gets the name "Estado" instead of a sample entity and context,
                // because the context has already been disposed here.
                return JsonConvert.SerializeObject(toRet, Formatting.Indented, new JsonSerializerSettings
                {
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                    ContractResolver = new IgnoreNavPropertiesJSonContract<DetalleMesaServiceReponse>("Estado"),
                });
            }
            catch (Exception ex)
            {
                // A serialization failure is reported the same way as a query failure, by
                // returning the exception message.
                return ex.Message;
            }
        }

        public bool SetMesaState(string creds, int Id, string state)
        {
            throw new NotImplementedException();
        }

        public async Task<String> RealeaseLock(int idUbicacion, string guid, bool forzar)
        {

            // The result is keyed by the location id, and the manager's outcome is merged into it
            // with JoinSimple.
            EstadoProceso toRet = new EstadoProceso(idUbicacion);
            GestorUbicaciones gestorUbicaciones = new GestorUbicaciones(idUbicacion);

            // idUbicacion, guid and forzar are passed through unchanged to
            // GestorUbicaciones.ReleaseLock.
            toRet.JoinSimple(await gestorUbicaciones.ReleaseLock(idUbicacion, guid, forzar));

            // Unlike the query methods, this output is not indented and uses no custom contract
            // resolver.
            return JsonConvert.SerializeObject(toRet, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }

        public async Task<String> GetLock(int idUbicacion, string guid)
        {

            // Same pattern as RealeaseLock, except no force flag is passed.
            EstadoProceso toRet = new EstadoProceso(idUbicacion);
            GestorUbicaciones gestorUbicaciones = new GestorUbicaciones(idUbicacion);

            toRet.JoinSimple(await gestorUbicaciones.GetLock(idUbicacion, guid));
            return JsonConvert.SerializeObject(toRet, new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore });
        }
    }
}
