/*
 * Payroll concept calculation rules, explicitly numbered 1 to 27 with no gaps. No member is 0, so
 * a field left at its default names no rule.
 */
namespace EvvaRex.Modelos.Shared.Nomina
{
    public enum ReglasCalculoConceptos
    {
        AplicarPorcentajeEmpleadoSobreDevengado = 1,
        AplicarValorBaseAsociadoAlConcepto = 2,
        AplicarValorBaseConceptoProporcionalMes = 3,
        /// <summary>
        /// Entrada es diferente al recibir la lista de parámetros
        /// </summary>
        IncluidoEnControlDeAcceso = 4,
        CalculoVacaciones = 5,
        LicenciaNoRemunerada= 6,
        LicenciaRemunerada = 7,
        IncapacidadLaboraloProfesional = 8,
        IncapacidadEnfermedadComun = 9,
        CalculoPrimaLegal = 10,
        CalculoDominical = 11,
        FestivoNoDominicalRemunerado = 12,
        CalculoAporteRiesgosLaborales = 13,
        AplicarPorcentajeEmpleadorSobreDevengado=14,
        AsociadaAlConcepto=15,
        AplicarPorcentajeEmpleadorSiSalarioMayor10Minimos=16,
        CalculoCesantias = 17,
        CalculoInteresesCesantias=18,
        /// <summary>
        /// From 19 on, the names carry the prefixes Lote_ and Novedad_ and are alphabetical within
        /// each prefix. Because the values are explicit, putting a new rule in alphabetical place
        /// would mean renumbering the rules after it and changing the meaning of values already
        /// stored; appending it at 28 avoids that.
        /// </summary>
        Lote_AlimentacionEnEspecieOtros = 19,
        Lote_AlimentacionEnEspecieQNS = 20,
        Lote_AuxiliotransporteMinSal = 21,
        Lote_SiempreUsarValorBase = 22,
        Lote_ValorInicialSinAuxTransp = 23,
        Novedad_Cantidad = 24,
        Novedad_Embargos = 25,
        Novedad_Horas = 26,
        Novedad_NumDias = 27,
    }
}
