/*
 * Static accounting helpers: one maps a billing document to its portfolio type from its advance
 * flag and module flags, the other flips a debit/credit marker.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.ContabilidadBO
{
    public static class ConstantesContabilidad
    {
        public static TipoCartera TipoCarteraDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            // Checks run in order, so an advance whose module affects both payables and
            // receivables becomes AnticiposPorPagar; no matching flag throws.
            if (Doc.BitAnticipos & Doc.Merlin_Modulos.BitAfectaCuentasPorPagar)
                return TipoCartera.AnticiposPorPagar;
            else if (Doc.BitAnticipos & Doc.Merlin_Modulos.BitAfectaCuentasxCobrar)
                return TipoCartera.AnticiposPorCobrar;
            else if (Doc.Merlin_Modulos.BitAfectaCuentasxCobrar)
                return TipoCartera.CarteraPorCobrar;
            else if (Doc.Merlin_Modulos.BitAfectaCuentasPorPagar)
                return TipoCartera.CarteraPorPagar;
            else if (Doc.Merlin_Modulos.BitEsNotaDbCr)
                return TipoCartera.NotaDbCr;
            else
                throw new EvvaRexException(Errores.CARTERA_TipoDeCarteraNoValido, null);
        }

        public static string ContraPartida(string IdDbCr)
        {
            // Only exact "D" gives "C"; anything else, including null or "d", gives "D".
            if (IdDbCr == "D")
                return "C";
            else
                return "D";
        }
    }
}
