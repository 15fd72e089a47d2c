/*
 * Finds or creates the delivery location row (a Merlin_BR_Mesas record) for one third party and
 * returns it together with the validation state. GetUbicacionByTerceroIdAsync clears EstadoValidar
 * and calls AdminUbicacion. AdminUbicacion first runs CheckGrupoDomicilio to make sure the
 * Domicilios row exists in Merlin_BR_Ubicaciones, then looks up the third party's row and inserts
 * one if none exists. Each method reads the IdTercero, Context and credentials set by the
 * constructor, and failures are recorded in the inherited EstadoValidar instead of being thrown.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Enums;
using System.Runtime;

namespace EvvaRex.BussinessObjects.ABH
{
    public class DomiciliosHelper : BaseModel
    {
        /// <summary>
        /// IdTercero keys both the lookup and the generated table id, the credentials supply the
        /// creating user, and the context feeds the repository query and the Dapper connections.
        /// </summary>
        public DomiciliosHelper(decimal idTercero, UserCredentials credentials, EvvaRexEntities context)
        {
            this.IdTercero = idTercero;
            this.LocalUserCredentials = credentials;
            this.Context = context;
        }

        public EvvaRexEntities Context { get; set; }

        public UserCredentials LocalUserCredentials { get; set; }

        public decimal IdTercero { get; set; }

        /// <summary>
        /// Clearing first makes the returned state cover only this call; callers must read
        /// info.EstadoValidar, because errors are not thrown.
        /// </summary>
        public async Task<InfoUbicacion> GetUbicacionByTerceroIdAsync()
        {
            EstadoValidar.Clean();
            var info = new InfoUbicacion { Ubicacion = await AdminUbicacion() };
            info.EstadoValidar = EstadoValidar;
            return info;
        }

        async Task<Merlin_BR_Mesas> AdminUbicacion()
        {
            Merlin_BR_Mesas ubicacion = null;
            // The Domicilios group row must exist before a delivery table is read or created; if
            // this check records any inconsistency, the lookup and insert are skipped and null is
            // returned.
            await CheckGrupoDomicilio();
            if (!EstadoValidar.TieneInconsistencias)
            {
                ubicacion = await ABHRepository.GetUbicacionDomicilioByIdtercero<Merlin_BR_Mesas>(IdTercero, Context);
                if (ubicacion == null)
                {
                    using (var dpCx = ConnectionHelper.DapperContextFromEfFactory(Context))
                    {
                        using (var transaction = dpCx.BeginTransaction())
                        {
                            try
                            {
                                // The table id and its parent both equal ConstantesABH.Domicilios
                                // plus IdTercero, so for IdTercero 57 each is Domicilios + 57, and
                                // the table is its own parent. Convert.ToInt32 rounds a fractional
                                // IdTercero and throws OverflowException outside the int range,
                                // which the catch below records.
                                ubicacion = new Merlin_BR_Mesas
                                {
                                    IntIdUbicacion = Modelos.Shared.Abh.ConstantesABH.Domicilios,
                                    IntIdMesa = Modelos.Shared.Abh.ConstantesABH.Domicilios + Convert.ToInt32(IdTercero),
                                    IntNumeroPersonas = 1,
                                    NumIdTercero = IdTercero,
                                    BitAbierta = false,
                                    BitFusionada = false,
                                    IntIdMesaParent = Modelos.Shared.Abh.ConstantesABH.Domicilios + Convert.ToInt32(IdTercero),
                                    DatFechacrea = FechasHelper.SrvDate(dpCx),
                                    DatFechaUltimoCambio = FechasHelper.SrvDate(dpCx),
                                    StrusuarioCrea = LocalUserCredentials.Usuario,
                                    StrLinkImage = String.Empty,
                                    BitDomicilio = true,
                                    TagEstado = (int)EvvaRexTags.ABH_UbicacionAbierta,
                                };
                                await dpCx.InsertAsync(ubicacion);
                                transaction.Commit();
                            }
                            catch (Exception ex)
                            {
                                // The exception is recorded and the insert rolled back; ubicacion
                                // already holds the new object, so it is still returned.
                                EstadoValidar.AddInconsistencia("", "", ex);
                                transaction.Rollback();
                            }
                        }
                    }
                }
            }
            return ubicacion;
        }

        /// <summary>
        /// Reads the Domicilios group with a nolock hint and inserts it, typed "D" with the
        /// Domicilios label, only when absent; the transaction is committed in both cases.
        /// </summary>
        async Task CheckGrupoDomicilio()
        {
            using (var dpCx = ConnectionHelper.DapperContextFromEfFactory(Context))
            {
                using (var transaction = dpCx.BeginTransaction())
                {
                    try
                    {
                        String cmd = @"select IntIdUbicacion 
                        from Merlin_BR_Ubicaciones with (nolock)
                        where IntIdUbicacion = @IntIdUbicacion  ";
                        // QueryAsync<int?> with FirstOrDefault yields null when no row matches,
                        // and that null triggers the insert.
                        var idDomicilio = (await dpCx.QueryAsync<int?>(cmd, new { IntIdUbicacion = Modelos.Shared.Abh.ConstantesABH.Domicilios })).FirstOrDefault();
                        if (idDomicilio == null)
                        {
                            Merlin_BR_Ubicaciones ubica = new Merlin_BR_Ubicaciones
                            {
                                IntIdUbicacion = Modelos.Shared.Abh.ConstantesABH.Domicilios,
                                StrDescripcionUbicacion = Recursos.Lenguaje.Labels.ABH_Domicilios,
                                StrLinkImage = String.Empty,
                                StrRGB_Ubi = String.Empty,
                                BitDomicilios = true,
                                BitMostrarEnVisorMesas = true,
                                StrTipoubicacion = "D",
                                StrLinkImage2 = String.Empty,
                                IntNumeroCopiasFactura = 1,
                            };
                            await dpCx.InsertAsync(ubica);
                        }

                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Errors are recorded rather than rethrown, so AdminUbicacion sees them
                        // through TieneInconsistencias.
                        EstadoValidar.AddInconsistencia("", "", ex);
                        transaction.Rollback();
                    }
                }
            }
        }
    }
}
