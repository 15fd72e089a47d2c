/*
 * Gathers the shared code strings and integers for multiplicity, debit and credit, table ids,
 * record kinds, movement directions, data types, rounding modes, registry paths and portfolio
 * types. It also converts between portfolio types and their codes. TipoCarteraToString and
 * StrTipoCarteraToEnum map in opposite directions over the same eight coded portfolio types.
 * NaturalezaTipoCartera gives each type its debit or credit side, and NaturalezaDbCrToString turns
 * that side into the one-letter code. The converters match on these strings, so changing a code
 * changes both directions of conversion.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Enums
{
    public static class Constantes
    {
        public const string HtmlAutoGenerado = "HTML_AUTOGENERADO";

        /// <summary>
        /// Multiplicity operators are stored as their comparison symbols: exact, more than, and
        /// less than or equal.
        /// </summary>
        public const string MultiplicidadExacta = "=";
        public const string MultiplicidadMayorA = "+";
        public const string MultiplicidadMenoroIgualA = "<=";
        public const string DevUser = "DevUser";
        public const string DevConActiva = "DevConexionActiva";

        /// <summary>
        /// These are the one-letter codes that NaturalezaDbCrToString returns.
        /// </summary>
        public const string Debito = "D";
        public const string Credito = "C";

        public const string IdTablaMovimientos = "M";
        public const string IdTablaRemisionesNovedades = "R";
        public const string IdTablaPedidos = "P";

        /// <summary>
        /// Record kinds are plain integers 0, 1 and 2 rather than an enum, so the compiler accepts
        /// any other int in their place.
        /// </summary>
        public const int TipoRegistroEstandar = 0;
        public const int TipoRegistroCruzarFinanciacion = 1;
        public const int TipoRegistroVirtual = 2;

        public const string Entrada = "I";
        public const string Salida = "O";
        public const string Traslado = "T";
        /// <summary>
        /// Null is the literal four-letter text, not a null reference.
        /// </summary>
        public const string Null = "null";


        public const string TipoDatoNumeric = "N";

        public const string TipoDatoBit = "B";

        public const string TipoDatoString = "S";
        public const string TipoDatoDate = "D";
        public const string TipoDatoInt = "I";

        public const string Round = "ROUND";

        public const string Ceiling = "CEILING";

        public const string Floor = "FLOOR";

        //REGISTRY
        public const string RegistryPathStandar = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvvaRex\";
        /// <summary>
        /// WOW6432Node is the registry view that 32-bit programs see under HKLM\SOFTWARE on 64-bit
        /// Windows.
        /// </summary>
        public const string RegistryPathWow64 = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\EvvaRex\";
        public const string UserRegistryPathStandar = @"HKEY_CURRENT_USER\Software\EvvaRex\";

        /// <summary>
        /// Unlike the three full paths above, this path has no hive prefix and is relative to a
        /// user hive root.
        /// </summary>
        public const string CurrentUsersRegistryPath = @"Software\EvvaRex\";

        public const string Ped = "Ped";
        public const string Nov = "Nov";
        public const string Mov = "Mov";

        public const string DocumentPlaceHolder = "0000000000000000000000000";

        public const string FaceServer = "00000000-0000-0000-0000-000000000000";

        public const string WorkerName = "ServiceWorkers";
        public const string InternalNotifyName = "InternalNotify";
        public const string PreferenciaGlobal = "PreferenciaGlobal";


        #region Tipos de Cartera Configurados

        /// <summary>
        /// Portfolio codes start with C for receivables and P for payables. A second letter marks
        /// an advance (A), a note to apply (N) or other (O).
        /// </summary>
        public const string CuentasXCobrar = "C";
        public const string AnticiposCuentasPorCobrar = "CA";
        public const string NotasXAplicarCuentasPorCobrar = "CN";
        public const string OtrosIngresos = "CO";


        public const string CuentasXPagar = "P";
        public const string AnticiposCuentasPorPagar = "PA";
        public const string NotasXAplicarCuentasPorPagar = "PN";
        public const string OtrosEgresos = "PO";

        /// <summary>
        /// Maps each of the eight coded TipoCartera values to its code; for example, CxPAnticipo
        /// gives PA. Any other value, including Indefinido and CxCNotaPorAplicar, falls to the
        /// default and returns null, so callers must handle null.
        /// </summary>
        public static string TipoCarteraToString(TipoCartera tipo)
        {
            switch (tipo)
            {
                case TipoCartera.CxCAnticipo:
                    {
                        return Constantes.AnticiposCuentasPorCobrar;
                    }
                case TipoCartera.CxCCuentaPorCobrar:
                    {
                        return Constantes.CuentasXCobrar;
                    }
                case TipoCartera.CxCNota:
                    {
                        return Constantes.NotasXAplicarCuentasPorCobrar;
                    }
                case TipoCartera.CxCOtrosIngresos:
                    {
                        return Constantes.OtrosIngresos;
                    }
                case TipoCartera.CxPAnticipo:
                    {
                        return Constantes.AnticiposCuentasPorPagar;
                    }
                case TipoCartera.CxPCuentaPorPagar:
                    {
                        return Constantes.CuentasXPagar;
                    }
                case TipoCartera.CxPNotaPorAplicar:
                    {
                        return Constantes.NotasXAplicarCuentasPorPagar;
                    }
                case TipoCartera.CxPOtrosEgresos:
                    {
                        return Constantes.OtrosEgresos;
                    }
                default:
                    return null;
            }
        }
        /// <summary>
        /// Trims the input before matching, so " PA " gives CxPAnticipo, but matching is
        /// case-sensitive, so "pa" gives Indefinido. A null argument throws at Trim. CN returns
        /// CxCNota, so CxCNotaPorAplicar never comes back from a code.
        /// </summary>
        public static TipoCartera StrTipoCarteraToEnum(string tipo)
        {
            switch (tipo.Trim())
            {
                case Constantes.AnticiposCuentasPorCobrar:
                    {
                        return TipoCartera.CxCAnticipo;
                    }
                case Constantes.CuentasXCobrar:
                    {
                        return TipoCartera.CxCCuentaPorCobrar;
                    }
                case Constantes.NotasXAplicarCuentasPorCobrar:
                    {
                        return TipoCartera.CxCNota;
                    }
                case Constantes.OtrosIngresos:
                    {
                        return TipoCartera.CxCOtrosIngresos;
                    }
                case Constantes.AnticiposCuentasPorPagar:
                    {
                        return TipoCartera.CxPAnticipo;
                    }
                case Constantes.CuentasXPagar:
                    {
                        return TipoCartera.CxPCuentaPorPagar;
                    }
                case Constantes.NotasXAplicarCuentasPorPagar:
                    {
                        return TipoCartera.CxPNotaPorAplicar;
                    }
                case Constantes.OtrosEgresos:
                    {
                        return TipoCartera.CxPOtrosEgresos;
                    }
                default:
                    return TipoCartera.Indefinido;
            }


        }
        /// <summary>
        /// A receivable is a debit, and its advance and note to apply are credits; payables mirror
        /// this. CxCNota, CxCOtrosIngresos and CxPOtrosEgresos have no fixed side and give
        /// NoEspecificado. Any value not listed, such as Indefinido from an unknown code, throws
        /// with the CARTERA_TipoDeCarteraNoValido description.
        /// </summary>
        public static NaturalezaDbCr NaturalezaTipoCartera(TipoCartera tipo)
        {
            switch (tipo)
            {
                case TipoCartera.CxCCuentaPorCobrar:
                    {
                        return NaturalezaDbCr.Debito;
                    }
                case TipoCartera.CxCAnticipo:
                    {
                        return NaturalezaDbCr.Credito;
                    }
                case TipoCartera.CxCNotaPorAplicar:
                    {
                        return NaturalezaDbCr.Credito;
                    }
                case TipoCartera.CxCNota:
                    {
                        return NaturalezaDbCr.NoEspecificado;
                    }
                case TipoCartera.CxCOtrosIngresos:
                    {
                        return NaturalezaDbCr.NoEspecificado;
                    }
                case TipoCartera.CxPCuentaPorPagar:
                    {
                        return NaturalezaDbCr.Credito;
                    }
                case TipoCartera.CxPAnticipo:
                    {
                        return NaturalezaDbCr.Debito;
                    }
                case TipoCartera.CxPNotaPorAplicar:
                    {
                        return NaturalezaDbCr.Debito;
                    }
                case TipoCartera.CxPOtrosEgresos:
                    {
                        return NaturalezaDbCr.NoEspecificado;
                    }
                default:
                    throw new Exception(Errors.CARTERA_TipoDeCarteraNoValido.Descripcion);
            }
        }
        /// <summary>
        /// Only Debito and Credito have a code in NaturalezaDbCrToString; the other three members
        /// map to null.
        /// </summary>
        public enum NaturalezaDbCr
        {
            Debito,
            Credito,
            NoEspecificado,
            // members the document engine (EngineFuncs) uses
            Ninguna,
            Cero
        }



        /// <summary>
        /// Returns D or C for the two sides. NoEspecificado, Ninguna and Cero match no case and
        /// reach the final return null.
        /// </summary>
        public static string NaturalezaDbCrToString(NaturalezaDbCr naturaleza)
        {
            switch (naturaleza)
            {
                case NaturalezaDbCr.Credito:
                    {
                        return Constantes.Credito;
                    }
                case NaturalezaDbCr.Debito:
                    {
                        return Constantes.Debito;
                    }
            }
            return null;
        }
        #endregion
    }
}
