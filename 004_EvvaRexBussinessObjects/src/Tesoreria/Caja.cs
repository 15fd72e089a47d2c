/*
 * Reads Merlin_cajas rows, split into cash registers and banks by BitEsCaja, and Merlin_MediosPago
 * payment methods. Each method clones the passed DapperContext with Cx.Clone, queries through the
 * clone and disposes it when the method returns. Each call returns a new list.
 */
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Threading.Tasks;
using System.Linq;

namespace EvvaRex.BussinessObjects.Tesoreria
{
    public static class TesoreriaFuncs
    {
        public static class Caja
        {
            /// <summary>
            /// Chooses rows by tipo: all rows, only those with BitEsCaja true, only those with it
            /// false, or those bound to the clone's machine name. Any other value returns an empty
            /// list.
            /// </summary>
            public static async Task<List<Merlin_cajas>> GetCajasbancosAsync(TipoCajaTesoreria tipo, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var ListaCajas = new List<Merlin_cajas>();

                    switch (tipo)
                    {
                        case TipoCajaTesoreria.Todas:
                            ListaCajas = await dpCx.Select<Merlin_cajas>().ToListAsync();
                            break;

                        case TipoCajaTesoreria.SoloCajas:
                            ListaCajas = await dpCx.Select<Merlin_cajas>().Where(x => x.BitEsCaja == true).ToListAsync();
                            break;

                        case TipoCajaTesoreria.SoloBancos:
                            ListaCajas = await dpCx.Select<Merlin_cajas>().Where(x => x.BitEsCaja == false).ToListAsync();
                            break;

                        case TipoCajaTesoreria.CajasEstacionActual:
                            // Station and machine name are trimmed and lowercased on both sides,
                            // so ' CAJA1 ' matches 'caja1'. A row with a null StrEstacionAsociada
                            // never matches.
                            ListaCajas = (await dpCx.QueryAsync<Merlin_cajas>("select * from Merlin_Cajas where lower(ltrim(rtrim(StrEstacionAsociada))) = lower(ltrim(rtrim(@Estacion)))", new { Estacion = dpCx.Credentials.MachineName })).ToList();
                            break;
                        default:
                            break;
                    }

                    return ListaCajas;
                }
            }

            public static async Task<List<Merlin_MediosPago>> MediosDePagoActivosAsync(TipoMedioPago tipo, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {

                    var ListaMedios = new List<Merlin_MediosPago>();

                    // Activos keeps active methods with IntOrdenPos above zero, sorted ascending,
                    // so orders 2, 0 and 1 give 1 then 2. Any other tipo returns every active
                    // method with no ordering applied.
                    if (tipo == TipoMedioPago.Activos)
                    {
                        ListaMedios = await dpCx.Select<Merlin_MediosPago>().Where(x => x.IntOrdenPos > 0 && x.Activo == true).OrderBy(o => o.IntOrdenPos).ToListAsync();
                    }
                    else
                    {
                        ListaMedios = await context.Select<Merlin_MediosPago>().Where(x => x.Activo == true).ToListAsync();
                    }

                    return ListaMedios;
                }
            }

            /// <summary>
            /// In interactive mode each item is bound to the passed context and subscribed to the
            /// change handler. The clone used for the query is disposed once this method returns.
            /// </summary>
            public static async Task<List<Merlin_MediosPago>> GetMediosPagoAsync(bool interactiveMode, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {

                    // Every payment method is loaded, active or not.
                    var medios = await dpCx.Select<Merlin_MediosPago>().ToListAsync();

                    // When interactiveMode is false, the items come back as read, with no Context
                    // set and no handler attached.
                    if (interactiveMode)
                    {
                        foreach (var dr in medios)
                        {
                            dr.Context = context;
                            dr.PropertyChanged += medio_PropertyChanged;
                        }
                    }

                    return medios;
                }
            }


            private static void medio_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
            }
        }

    }
}
