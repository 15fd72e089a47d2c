/*
 * Finds or creates delivery tables and delivery locations, and attaches guest registration data to
 * a table. Each method opens its own connection from the given context inside a using block, so
 * nothing is held between calls. The first method reads a table by id and, if it is missing,
 * inserts a delivery table named after the linked contract's user. The second always inserts a new
 * "Domicilios" location. The third fills in the guest record for a table.
 */
using Dapper;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.JALSALIA
{
    public static partial class UbicacionFuncs
    {
        //Mesas
        public static async Task<Merlin_BR_Mesas> GetUbicacionDomicilioAsync(DapperContext context, int idUbicacion, Merlin_BR_Ubicaciones grupo, int idTercero)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // A table is looked up by its table id, not its location id; a null result leads
                // to creating one.
                var ubicacion = await dpCx.Select<Merlin_BR_Mesas>().WithNoLock().Where(x => x.IntIdMesa == idUbicacion).FirstOrDefaultAsync();

                if (ubicacion == null)
                {
                    // The name comes from the contract whose id equals idTercero, so the new
                    // table's name is null when no contract matches.
                    var nombre = await dpCx.Select<Merlin_Contratos>(s => s.StrNombreUsuario)
                        .WithNoLock().Where(x => x.NumIdContrato == idTercero).FirstOrDefaultAsync<string>();

                    // grupo must not be null here. The new table is its own parent, closed and not
                    // merged.
                    ubicacion = new Merlin_BR_Mesas()
                    {
                        IntIdUbicacion = grupo.IntIdUbicacion,
                        IntIdMesa = idUbicacion,
                        IntNumeroPersonas = 1,
                        NumIdTercero = idTercero,
                        BitAbierta = false,
                        BitFusionada = false,
                        IntIdMesaParent = idUbicacion,
                        DatFechacrea = DateTime.Now,
                        DatFechaUltimoCambio = DateTime.Now,
                        StrusuarioCrea = dpCx.UserName,
                        StrLinkImage = string.Empty,
                        StrNombreMesa = nombre,
                        BitDomicilio = true,
                        TagEstado = 17
                    };

                    try
                    {
                        await dpCx.InsertAsync(ubicacion);
                    }
                    catch (Exception ex)
                    {
                        // Insert failures are not thrown. The error is recorded on the object, and
                        // the unsaved table is still returned, so callers must check
                        // EstadoValidar.
                        ubicacion.EstadoValidar.AddInconsistencia(string.Empty, string.Empty, ex);
                    }
                }

                return ubicacion;
            }
        }


        //Ubicaciones
        public static async Task<Merlin_BR_Ubicaciones> GetUbicacionDomicilioAsync(DapperContext context, string tipoTexto)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                dpCx.BeginTransaction();
                // The new id is the current maximum plus one; for example, a maximum of 7 gives 8.
                // The read and the insert share one transaction.
                var maxId = await dpCx.SelectMax<Merlin_BR_Ubicaciones>("IntIdUbicacion").FirstOrDefaultAsync<int>();

                var ubica = new Merlin_BR_Ubicaciones()
                {
                    IntIdUbicacion = maxId + 1,
                    StrDescripcionUbicacion = "Domicilios",
                    StrLinkImage = string.Empty,
                    StrRGB_Ubi = string.Empty,
                    BitDomicilios = true,
                    BitMostrarEnVisorMesas = true,
                    StrTipoubicacion = tipoTexto,
                    StrLinkImage2 = string.Empty,
                    IntNumeroCopiasFactura = 1
                };

                await dpCx.InsertAsync(ubica);
                // If the insert throws, this commit is never reached.
                dpCx.Commit();

                return ubica;

            }
        }

        public static async Task<Merlin_BR_Mesas> UpdateUbicacionMesaAsync(DapperContext context, Merlin_BR_Mesas ubicacion)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The passed object is changed in place and returned. The guest record is null
                // when no registration matches its IdRegistroHuesped.
                ubicacion.EvvaRex_Hotel_RegistroHuesped = await dpCx.Select<EvvaRex_Hotel_RegistroHuesped>().Where(ubicacion.WhereClause(x => x.IdRegistroHuesped == ubicacion.IdRegistroHuesped)).WithNoLock().FirstOrDefaultAsync<EvvaRex_Hotel_RegistroHuesped>();
            }
            return ubicacion;
        }
    }
}
