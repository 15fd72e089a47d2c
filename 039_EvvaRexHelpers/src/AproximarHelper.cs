/*
 * Rounds a decimal amount according to a ModoAproximarCifra value, using a static table that maps
 * each mode to a rounding function name and a range. The static constructor builds that table
 * once, before first use. AproximarCifra looks up the mode and switches on the function name. It
 * then applies Math.Round, Math.Ceiling or Math.Floor scaled by the range. For the currency mode,
 * it instead reads the company currency's decimal places from the database, through a Dapper
 * connection built from the Entity Framework context. Failures are recorded on the shared
 * EstadoValidarUltimo and rethrown as EvvaRexException.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Holds only static state, so the rounding table and the error status are shared by every
    /// caller in the process.
    /// </summary>
    public static class AproximarHelper
    {
        /// <summary>
        /// Runs once, before the first access to any member. The status object is created before
        /// the table, so it exists whenever AproximarCifra runs.
        /// </summary>
        static AproximarHelper()
        {
            EstadoValidarUltimo = new EstadoProceso();
            LoadDict();
        }

        /// <summary>
        /// Keyed by mode and filled only by LoadDict; a mode with no entry makes AproximarCifra
        /// fail at the lookup.
        /// </summary>
        private static Dictionary<ModoAproximarCifra, AproximarParameters> ModosRangos { get; set; }

        /// <summary>
        /// One instance is shared by all calls and threads. AproximarCifra adds inconsistencies to
        /// it and builds its exception text from it, and this class never clears or replaces it
        /// after construction.
        /// </summary>
        public static EstadoProceso EstadoValidarUltimo { get; set; }

        /// <summary>
        /// Returns the rounded amount. The context is required only for the Moneda mode, where the
        /// decimal places come from the database. For a mode whose function name matches no case,
        /// the amount comes back unchanged.
        /// </summary>
        public static async Task<decimal> AproximarCifra(decimal cifra, ModoAproximarCifra modo, EvvaRexEntities context = null)
        {
            // Checked before the table lookup and outside the try, so this error carries its own
            // message instead of being wrapped by the catch below.
            if (modo == ModoAproximarCifra.Moneda && context == null)
            {
                EstadoValidarUltimo.AddInconsistencia("AproximarHelper.AproximarCifra()", Errores.GENERAL_NoSePuedeAproximarALaMonedaSinContexto);
                throw new EvvaRexException(EstadoValidarUltimo.ToString());
            }

            // The lookup is outside the try, so a mode missing from ModosRangos throws
            // KeyNotFoundException directly instead of EvvaRexException.
            var prm = ModosRangos[modo];
            // Starts as the input, so the default branch returns the amount untouched.
            decimal cifraAproximada = cifra;
            try
            {
                switch (prm.Funcion)
                {
                    case "Moneda":
                        cifraAproximada = await AproximarALaMoneda(cifra, context);
                        break;
                    case "Round":
                        // Range 50 rounds to steps of 0.50, because dividing by 50 and keeping two
                        // decimals gives units of 0.01 × 50. Example: 1234.567 / 50 = 24.69134,
                        // which rounds to 24.69 and times 50 gives 1234.50. Math.Round on decimal
                        // uses banker's rounding by default, so exact midpoints go to the even
                        // neighbour.
                        if (prm.Rango == 50)
                        {
                            cifraAproximada = Math.Round(cifra / prm.Rango, 2) * prm.Rango;
                        }
                        else if (prm.Rango < 0)
                        {
                            // A negative range rounds to a power of ten left of the point. With -2
                            // the factor is 100, so 1250.7 / 100 = 12.507 rounds to 13 and times
                            // 100 gives 1300. Math.Pow works in double, and the cast is exact for
                            // these small powers.
                            var factor = (decimal)Math.Pow(10, -prm.Rango);
                            cifraAproximada = Math.Round(cifra / factor) * factor;
                        }
                        else
                        {
                            // A zero or positive range is the number of decimals kept. With 0, the
                            // default to-even midpoint rule turns 2.5 into 2 and 3.5 into 4.
                            cifraAproximada = Math.Round(cifra, prm.Rango);
                        }

                        break;
                    case "Ceiling":
                        // Rounds up to the next multiple of the range. For 1231 with range 10,
                        // 123.1 goes to 124, giving 1240. Ceiling moves toward positive infinity,
                        // so -1231 gives -1230. The range must be non-zero, since a zero divisor
                        // throws and ends in the catch below.
                        cifraAproximada = Math.Ceiling(cifra / prm.Rango) * prm.Rango;
                        break;
                    case "Floor":
                        // Rounds down to a multiple of the range. With range 50, 1234 / 50 = 24.68
                        // floors to 24, giving 1200. Floor moves toward negative infinity, so
                        // -1231 with range 10 gives -1240.
                        cifraAproximada = Math.Floor(cifra / prm.Rango) * prm.Rango;
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure inside the switch is logged under this method name and rethrown with
                // the original exception as inner exception. This includes a database error or an
                // invalid decimal count from the currency path.
                EstadoValidarUltimo.AddInconsistencia("", "AproximarHelper.AproximarCifra()", ex);
                throw new EvvaRexException(EstadoValidarUltimo.ToString(), ex);
            }

            return cifraAproximada;
        }

        /// <summary>
        /// Rounds to the number of decimals stored for the company's configured currency, read from
        /// the Merlin_Monedas table. The connection is created from the EF context and disposed
        /// when the using block ends.
        /// </summary>
        private static async Task<decimal> AproximarALaMoneda(decimal cifra, EvvaRexEntities context)
        {
            using (var dpCx = Credentials.DapperCxFromEfFactory(context))
            {
                const string command = @"select IntPlazasDecimales from Merlin_Monedas where IntIdMoneda = @IntIdMoneda";
                // The currency id comes from the company parameters. First throws if no row
                // matches, and that exception reaches the caller wrapped by AproximarCifra's
                // catch.
                var plazasDecimales = (await dpCx.QueryAsync<int>(command,
                    new { IntIdMoneda = ParametrosEmpresa.ParametroEmpresaToInt("IntIdMoneda") })).First();

                // Math.Round on decimal accepts only 0 to 28 decimals, so a stored value outside
                // that range throws here.
                decimal cifraAproximada = Math.Round(cifra, plazasDecimales);
                return cifraAproximada;
            }
        }

        /// <summary>
        /// Each mode maps to a function name matched by the switch in AproximarCifra and a range
        /// whose meaning depends on that function. For Round, the range is decimals or a negative
        /// power of ten, except 50, which means steps of 0.50. For Ceiling and Floor, it is the
        /// divisor. A new mode needs an entry here, or the lookup fails.
        /// </summary>
        private static void LoadDict()
        {
            ModosRangos = new Dictionary<ModoAproximarCifra, AproximarParameters>
            {
                // --------------------------------------------------
                // Funcion: Round, Rango: 0
                // --------------------------------------------------
                {
                    ModoAproximarCifra.SinDecimales,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.SinDecimales,
                        Funcion = "Round",
                        Rango = 0
                    }
                },
                // --------------------------------------------------
                // Funcion: Moneda, Rango: 0
                // --------------------------------------------------
                {
                    ModoAproximarCifra.Moneda,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.Moneda,
                        Funcion = "Moneda",
                        Rango = 0
                    }
                },
                // --------------------------------------------------
                // Funcion: Round, Rango: 0
                // --------------------------------------------------
                {
                    ModoAproximarCifra.PorDefecto,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.PorDefecto,
                        Funcion = "Round",
                        Rango = 0
                    }
                },
                // --------------------------------------------------
                // Funcion: Round, Rango: -1
                // --------------------------------------------------
                {
                    ModoAproximarCifra.Decenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.Decenas,
                        Funcion = "Round",
                        Rango = -1
                    }
                },
                // --------------------------------------------------
                // Funcion: Round, Rango: -2
                // --------------------------------------------------
                {
                    ModoAproximarCifra.Centenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.Centenas,
                        Funcion = "Round",
                        Rango = -2
                    }
                },
                // --------------------------------------------------
                // Funcion: Round, Rango: -3
                // --------------------------------------------------
                {
                    ModoAproximarCifra.Millares,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.Millares,
                        Funcion = "Round",
                        Rango = -3
                    }
                },
                // --------------------------------------------------
                // Funcion: Ceiling, Rango: 1
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoAlAlza,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoAlAlza,
                        Funcion = "Ceiling",
                        Rango = 1
                    }
                },
                // --------------------------------------------------
                // Funcion: Ceiling, Rango: 10
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoAlAlzaDecenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoAlAlzaDecenas,
                        Funcion = "Ceiling",
                        Rango = 10
                    }
                },
                // --------------------------------------------------
                // Funcion: Ceiling, Rango: 100
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoAlAlzaCentenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoAlAlzaCentenas,
                        Funcion = "Ceiling",
                        Rango = 100
                    }
                },
                // --------------------------------------------------
                // Funcion: Ceiling, Rango: 1000
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoAlAlzaMillares,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoAlAlzaMillares,
                        Funcion = "Ceiling",
                        Rango = 1000
                    }
                },
                // --------------------------------------------------
                // Funcion: Floor, Rango: 1
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoALaBaja,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoALaBaja,
                        Funcion = "Floor",
                        Rango = 1
                    }
                },
                // --------------------------------------------------
                // Funcion: Floor, Rango: 10
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoALaBajaDecenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoALaBajaDecenas,
                        Funcion = "Floor",
                        Rango = 10
                    }
                },
                // --------------------------------------------------
                // Funcion: Floor, Rango: 100
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoALaBajaCentenas,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoALaBajaCentenas,
                        Funcion = "Floor",
                        Rango = 100
                    }
                },
                // --------------------------------------------------
                // Funcion: Floor, Rango: 1000
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoALaBajaMillares,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoALaBajaMillares,
                        Funcion = "Floor",
                        Rango = 1000
                    }
                },
                // --------------------------------------------------
                // Funcion: Floor, Rango: 50
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoALaBajaMedias,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoALaBajaMedias,
                        Funcion = "Floor",
                        Rango = 50
                    }
                },
                // --------------------------------------------------
                // Funcion: Round, Rango: 50
                // --------------------------------------------------
                {
                    ModoAproximarCifra.AlRedondoMedias,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.AlRedondoMedias,
                        Funcion = "Round",
                        Rango = 50
                    }
                },
                // --------------------------------------------------
                // Funcion: Ceiling, Rango: 50
                // --------------------------------------------------
                {
                    ModoAproximarCifra.CiegoAlAlzaMedias,
                    new AproximarParameters
                    {
                        Modo = ModoAproximarCifra.CiegoAlAlzaMedias,
                        Funcion = "Ceiling",
                        Rango = 50
                    }
                }
            };
        }

        /// <summary>
        /// One row of the rounding table. Funcion must equal one of the switch's string cases
        /// exactly, since an unmatched name silently returns the input.
        /// </summary>
        private class AproximarParameters
        {
            public ModoAproximarCifra Modo { get; set; }
            public string Funcion { get; set; }
            /// <summary>
            /// Read by the switch only for Round, Ceiling and Floor; the Moneda path takes its
            /// decimals from the database instead.
            /// </summary>
            public int Rango { get; set; }
        }
    }
}
