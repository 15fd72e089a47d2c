/*
 * Plain data carrier pairing a document identifier with debit, credit and difference amounts, a
 * Diagnostico and a correction script text; Tratamiento lists six treatment options, and no member
 * of InconsistenciaContable refers to it.
 */
using EvvaRex.Modelos.Shared.Contabilidad;

namespace EvvaRex.ContabilidadBO.AnalisisInconsistencias
{
    public class InconsistenciaContable
    {
        public string Documento { get; set; }
        public decimal Debito { get; set; }
        public decimal Credito { get; set; }
        public decimal Diferencia { get; set; }
        public Diagnostico Diagnostico { get; set; }
        public string ScriptCorregir { get; set; }
    }

    public enum Tratamiento
    {
        AplicarDiferenciaAImpuestos,
        AplicarDiferenciaABase,
        AgregarImpuestoARecibo,
        Recaudar,
        Anular,
        TrasladarCxC
    }
}
