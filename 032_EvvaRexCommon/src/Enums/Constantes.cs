/*
 * Holds the shared short string codes used across the program: debit/credit letters, table
 * identifiers, movement directions, data-type letters, rounding keywords, registry paths and
 * portfolio (cartera) type codes. It also maps the TipoCartera enum to and from those codes.
 * TipoCarteraToString and StrTipoCarteraToEnum are inverses over eight coded portfolio types.
 * NaturalezaTipoCartera gives a type's debit/credit nature, and NaturalezaDbCrToString turns that
 * nature back into a D or C letter. Unmapped input gives null, TipoCartera._Invalido or an
 * exception, depending on the method.
 */
using System;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.Common.Enums
{
    public static class Constantes
    {
        /// <summary>
        /// These are the same letters that NaturalezaDbCrToString returns for the Debito and
        /// Credito members of NaturalezaDbCr.
        /// </summary>
        public const string Debito  = "D";
        public const string Credito = "C";

        /// <summary>
        /// NoEspecificado marks portfolio types with no fixed nature; NaturalezaDbCrToString
        /// returns null for it.
        /// </summary>
        public enum NaturalezaDbCr
        {
            Debito = 0,
            Credito = 1,
            NoEspecificado = 2
        }

        public const string IdTablaMovimientos               = "M";
        public const string IdTablaRemisionesNovedades       = "R";
        public const string IdTablaPedidos                   = "P";

        // Tipos de registro
        public const int TipoRegistroEstandar           =   0;
        public const int TipoRegistroCruzarFinanciacion =   1;
        public const int TipoRegistroVirtual            =   2;

        public const string Entrada                         = "I";
        public const string Salida                          = "O";
        public const string Traslado                        = "T";
        /// <summary>
        /// This is the four-letter text null, not a null reference.
        /// </summary>
        public const string Null                            = "null";

        public const string TipoDatoNumeric                 = "N";
        public const string TipoDatoBit                     = "B";
        public const string TipoDatoString                  = "S";
        /// <summary>
        /// The data-type letter D has the same value as Debito, so codes from different groups here
        /// must not be compared with each other.
        /// </summary>
        public const string TipoDatoDate                    = "D";
        public const string TipoDatoInt                     = "I";

        public const string Round                           = "ROUND";
        public const string Ceiling                         = "CEILING";
        public const string Floor                           = "FLOOR";

        public const string RegistryPathStandar             = @"HKEY_LOCAL_MACHINE\SOFTWARE\EvvaRex\";
        /// <summary>
        /// WOW6432Node is the registry view that 32-bit processes see on 64-bit Windows, so this
        /// path covers the same key from that side.
        /// </summary>
        public const string RegistryPathWow64               = @"HKEY_LOCAL_MACHINE\SOFTWARE\WOW6432Node\EvvaRex\";
        public const string UserRegistryPathStandar         = @"HKEY_CURRENT_USER\Software\EvvaRex\";
        /// <summary>
        /// Unlike the paths above, this one has no root key, so it must be opened relative to a
        /// user hive.
        /// </summary>
        public const string CurrentUsersRegistryPath        = @"Software\EvvaRex\";

        public const string Ped                             = "Ped";
        public const string Nov                             = "Nov";
        public const string Mov                             = "Mov";

        public const string FaceServer                      = "650f84f3-15e5-4b05-8f7c-07e803c98d5e";
        public const string WorkerName                      = "ServiceWorkers";

        //TipoCartera

        public const string CuentasXCobrar                      = "C";
        /// <summary>
        /// Receivables codes start with C and payables codes start with P. The second letter marks
        /// advances (A), notes to apply (N) or other income and expenses (O).
        /// </summary>
        public const string AnticiposCuentasPorCobrar           = "CA";
        public const string NotasXAplicarCuentasPorCobrar       = "CN";
        public const string OtrosIngresos                       = "CO";

        public const string CuentasXPagar                       = "P";
        public const string AnticiposCuentasPorPagar            = "PA";
        public const string NotasXAplicarCuentasPorPagar        = "PN";
        public const string OtrosEgresos                        = "PO";

        /// <summary>
        /// Maps a portfolio type to its code. Any type outside these eight cases returns null; for
        /// example, VentaDirectaNotaCredito has no code here even though NaturalezaTipoCartera
        /// gives it a nature.
        /// </summary>
        public static string TipoCarteraToString(TipoCartera tipo)
        {
            switch (tipo)
            {
                case TipoCartera.AnticipoCxC:    return AnticiposCuentasPorCobrar;
                case TipoCartera.CuentasPorCobrar:          return CuentasXCobrar;
                case TipoCartera.NotaCxC:   return NotasXAplicarCuentasPorCobrar;
                case TipoCartera.OtrosIngresos:             return OtrosIngresos;
                
                case TipoCartera.AnticipoCxP:   return AnticiposCuentasPorPagar;
                case TipoCartera.CuentasPorPagar:           return CuentasXPagar;
                case TipoCartera.NotaCxP:  return NotasXAplicarCuentasPorPagar;                
                case TipoCartera.OtrosEgresos:              return OtrosEgresos;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Reverses TipoCarteraToString. The input is trimmed first, so " CA " maps to AnticipoCxC,
        /// but matching is case-sensitive, so "ca" gives _Invalido. A null argument throws at Trim.
        /// </summary>
        public static TipoCartera StrTipoCarteraToEnum(string tipo)
        {
            switch (tipo.Trim())
            {
                case AnticiposCuentasPorCobrar: return TipoCartera.AnticipoCxC;                
                case CuentasXCobrar:            return TipoCartera.CuentasPorCobrar;
                case NotasXAplicarCuentasPorCobrar:  return TipoCartera.NotaCxC;
                case OtrosIngresos:             return TipoCartera.OtrosIngresos;

                case AnticiposCuentasPorPagar:  return TipoCartera.AnticipoCxP;                
                case CuentasXPagar:             return TipoCartera.CuentasPorPagar;
                case NotasXAplicarCuentasPorPagar: return TipoCartera.NotaCxP;               
                case OtrosEgresos:              return TipoCartera.OtrosEgresos;
                default:
                    return TipoCartera._Invalido;
            }
        }

        /// <summary>
        /// Receivables and their advances take opposite natures, and so do payables and theirs. Any
        /// type not listed throws an Exception with the Errores.CARTERA_TipoDeCarteraNoValido
        /// message instead of returning a value.
        /// </summary>
        public static NaturalezaDbCr NaturalezaTipoCartera(TipoCartera tipo)
        {
            switch (tipo)
            {
                case TipoCartera.CuentasPorCobrar:           return NaturalezaDbCr.Debito;
                case TipoCartera.AnticipoCxC:  return NaturalezaDbCr.Credito;
                case TipoCartera.VentaDirectaNotaCredito:   return NaturalezaDbCr.Credito;
                case TipoCartera.NotaCxC:    return NaturalezaDbCr.NoEspecificado;
                case TipoCartera.OtrosIngresos:              return NaturalezaDbCr.NoEspecificado;

                case TipoCartera.CuentasPorPagar:            return NaturalezaDbCr.Credito;
                case TipoCartera.AnticipoCxP:   return NaturalezaDbCr.Debito;
                case TipoCartera.NotaCxP:   return NaturalezaDbCr.Debito;
                case TipoCartera.OtrosEgresos:               return NaturalezaDbCr.NoEspecificado;
                default:
                    throw new Exception(Errores.CARTERA_TipoDeCarteraNoValido);
            }
        }

        /// <summary>
        /// Returns null for NoEspecificado and any other value. Chaining NaturalezaTipoCartera into
        /// this for NotaCxC, OtrosIngresos or OtrosEgresos therefore yields null, not a letter.
        /// </summary>
        public static string NaturalezaDbCrToString(NaturalezaDbCr naturaleza)
        {
            switch (naturaleza)
            {
                case NaturalezaDbCr.Credito: return Credito;
                case NaturalezaDbCr.Debito: return Debito;
                default:
                    return null;
            }
        }
    }
}
