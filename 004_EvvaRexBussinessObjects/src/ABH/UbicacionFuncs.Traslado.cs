using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// The steps of TrasladarUbicacion: moving the orders, invoices and diners of one location to
    /// another inside the caller's transaction.
    /// </summary>
    public static partial class UbicacionFuncs
    {
        /// <summary>
        /// The target must be another existing location that is not open, nor locked by anyone
        /// but the user who takes the orders; an invoiced origin cannot be moved.
        /// </summary>
        private static async Task<bool> ValidarTrasladarUbicacion(Merlin_BR_Mesas ubicacion, int targetId, string nuevoUsuario, DapperContext context)
        {
            var destino = await GetUbicacionBasicInfoAsync(targetId, context);
            ubicacion.HandleError(ubicacion.BitFacturada, Errors.ABH_UbicacionYaFacturada);
            ubicacion.HandleError(destino == null || targetId == ubicacion.IntIdMesa || destino.BitAbierta, Errors.ABH_NoSePudoAbrir);
            ubicacion.HandleError(destino != null && destino.BitBloqueada && destino.StrUsuarioBloquea?.Trim() != nuevoUsuario?.Trim(),
                Errors.ABH_UbicacionBloqueadaPorOtroUsuario, new object[] { destino?.StrUsuarioBloquea, destino?.DatFechaBloquea });
            return !ubicacion.EstadoValidar.TieneInconsistencias;
        }

        /// <summary>
        /// Leaves one entry in each moved document's log (EvvaRex_Log_Documentos, next version of
        /// the document) that names both locations.
        /// </summary>
        private static async Task InsertRegistroMigracionAsync(InfoTrasladoUbicacion info, DapperContext dpCx)
        {
            var observacion = $"Traslado de {info.UbicacionOrigen?.StrNombreMesa?.Trim()} ({info.UbicacionOrigen?.IntIdMesa}) a {info.UbicacionDestino?.StrNombreMesa?.Trim()} ({info.UbicacionDestino?.IntIdMesa})";
            var cmd = @"insert into EvvaRex_Log_Documentos (StrIdDocumento, IdVersion, DatFecha, Usuario, Observacion, Detalle)
    select @StrIdDocumento, isnull(max(IdVersion), 0) + 1, getdate(), @Usuario, @Observacion, @Detalle
        from EvvaRex_Log_Documentos where StrIdDocumento = @StrIdDocumento";
            foreach (var enc in info.EncDocs)
            {
                await dpCx.ExecuteAsync(cmd, new
                {
                    enc.StrIdDocumento,
                    Usuario = dpCx.UserName,
                    Observacion = observacion,
                    Detalle = JsonConvert.SerializeObject(new { enc.IntIdMesa, enc.StrUsuarioAtiende, enc.StrUsuarioModifica, enc.DatFechaModifica })
                });
            }
        }

        /// <summary>
        /// The order and invoice headers and the location's document list point at the target.
        /// </summary>
        private static async Task TrasladarUbicacionEncabezado(InfoTrasladoUbicacion info, DapperContext dpCx)
        {
            var parms = new
            {
                Origen = info.UbicacionOrigen.IntIdMesa,
                Destino = info.UbicacionDestino.IntIdMesa,
                Docs = info.EncDocs.Select(x => x.StrIdDocumento).ToList(),
                Usuario = dpCx.UserName
            };
            if (parms.Docs.Count > 0)
                await dpCx.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set IntIdMesa = @Destino, StrUsuarioModifica = @Usuario, DatFechaModifica = getdate() where StrIdDocumento in @Docs", parms);
            await dpCx.ExecuteAsync("update Merlin_BR_Documentos_Mesa set IntIdMesa = @Destino where IntIdMesa = @Origen", parms);
        }

        private static async Task TrasladarUbicacionFacturacion(InfoTrasladoUbicacion info, DapperContext dpCx)
        {
            await dpCx.ExecuteAsync("update Merlin_Br_FacturasMesa set IntIdMesa = @Destino where IntIdMesa = @Origen",
                new { Origen = info.UbicacionOrigen.IntIdMesa, Destino = info.UbicacionDestino.IntIdMesa });
        }

        /// <summary>
        /// Diners and their dishes move to the target, which takes the origin's open state and
        /// guest registration; the origin is then left closed and empty.
        /// </summary>
        private static async Task TrasladarUbicacionDetalle(InfoTrasladoUbicacion info, DapperContext dpCx)
        {
            var origen = info.UbicacionOrigen;
            var parms = new { Origen = origen.IntIdMesa, Destino = info.UbicacionDestino.IntIdMesa };
            await dpCx.ExecuteAsync(@"update Merlin_Br_Platos_Comensal set IntIdMesa = @Destino where IntIdMesa = @Origen
update Merlin_BR_ComensalesMesa set IntIdMesa = @Destino where IntIdMesa = @Origen", parms);
            var destino = new Merlin_BR_Mesas
            {
                IntIdMesa = info.UbicacionDestino.IntIdMesa,
                BitAbierta = origen.BitAbierta,
                StrUsuarioAbre = origen.StrUsuarioAbre,
                DatFechaAbierta = origen.DatFechaAbierta,
                NumIdTercero = origen.NumIdTercero,
                IntNumeroPersonas = origen.IntNumeroPersonas,
                IntNumeroPersonasReales = origen.IntNumeroPersonasReales,
                IdRegistroHuesped = info.RegistroHuesped?.IdRegistroHuesped ?? origen.IdRegistroHuesped,
            };
            await dpCx.UpdateAsync(destino, destino.GetMemberNames(m => new
            {
                m.BitAbierta,
                m.StrUsuarioAbre,
                m.DatFechaAbierta,
                m.NumIdTercero,
                m.IntNumeroPersonas,
                m.IntNumeroPersonasReales,
                m.IdRegistroHuesped,
            }));
            await CleanUpUbicacionByIdAsync(origen.IntIdMesa, dpCx);
        }
    }
}
