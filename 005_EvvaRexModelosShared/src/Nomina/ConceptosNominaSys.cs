namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// Values run from 1 to 38 with no gaps; zero is not a concept.
    /// </summary>
    public enum ConceptosNominaSys
    {
        /// <summary>
        /// The two employee deductions, health and pension, come first.
        /// </summary>
        DeduccionSalud=1,
        DeduccionPension=2,
        VacacionesCompensadas=3,
        VacacionesComunes=4,
        HorasOrdinarias=5,
        HorasDescansoDominicalRemunerado=6,
        HorasExtrasDiurnas=7,
        HorasExtrasNocturas=8,
        HorasExtrasDiurnasDominicalesOFestivas=9,
        HorasExtrasNocturnasDominicalesOFestivas=10,
        RecargosNocturnos=11,
        RecargosDominicalOFestivoDiurno=12,
        RecargosDominicalOFestivoNocturno=13,
        SubsidioDeTransporte=14,
        LicenciaNoRemunerada=15,
        LicenciaRemunerada=16,
        IncapacidadComun=17,
        IncapacidadProfesional=18,
        IncapacidadLaboral=19,
        PrimaLegal=20,
        AporteEmpleadorXRiesgosLaborales=21,
        AuxilioXCesantias=22,
        InteresesALasCesantias=23,
        HorasDescansoFestivasNoDominicalesRemuneradas=24,
        /// <summary>
        /// Employer contributions are spread across 21 and 25 to 27.
        /// </summary>
        AporteEmpleadorAlSena=25,
        AporteEmpleadorAlIcbf=26,
        AporteEmpleadorParaCajaDeCompensacionFamiliar=27,
        OtrosConceptosIngreso=28,
        DeduccionPorLibranzas=29,
        DeduccionPorPrestamosDelEmpleador=30,
        OtrasDeducciones=31,
        DeduccionEmbargoFiscal=32,
        LicenciaMaternidadPaternidad=33,
        BonificacionesSalariales=34,
        BonificacionesNoSalariales=35,
        AuxiliosSalariales=36,
        AuxiliosNoSalariales=37,
        /// <summary>
        /// Highest code; new concepts would continue at 39.
        /// </summary>
        AporteFondoSolidaridaPensional= 38,
        // Shorter names the payroll files give the same concepts.
        AuxilioTransporte = SubsidioDeTransporte,
        Basico = HorasOrdinarias,
        RecargoNocturno = RecargosNocturnos,
        HoraExtraDiurna = HorasExtrasDiurnas,
        HoraExtraNocturna = HorasExtrasNocturas,
        RecargoDominicalDiurno = RecargosDominicalOFestivoDiurno,
        RecargoDominicalNocturno = RecargosDominicalOFestivoNocturno,
        HoraExtraDominicalDiurna = HorasExtrasDiurnasDominicalesOFestivas,
        HoraExtraDominicalNocturna = HorasExtrasNocturnasDominicalesOFestivas,
        LicenciaMaternidadPateridad = LicenciaMaternidadPaternidad,
        Prima = PrimaLegal,
        IngresosDesprendibles = OtrosConceptosIngreso,
        Cesantias = AuxilioXCesantias,
        InteresesSobreCesantias = InteresesALasCesantias,
        Salud = DeduccionSalud,
        Pension = DeduccionPension,
        DeduccionFondoPension = DeduccionPension,
        FondoSolidaridad1 = AporteFondoSolidaridaPensional,
        FondoSolidaridadPensional = AporteFondoSolidaridaPensional,
        Prestamos = DeduccionPorPrestamosDelEmpleador,
        Libranzas = DeduccionPorLibranzas,
        Embargos = DeduccionEmbargoFiscal,
        BonificacionSalarial = BonificacionesSalariales,
        BonificacionNoSalarial = BonificacionesNoSalariales,
        AuxilioSalarial = AuxiliosSalariales,
        AuxilioNoSalarial = AuxiliosNoSalariales,
        HED = HorasExtrasDiurnas,
        HEN = HorasExtrasNocturas,
        HEDDF = HorasExtrasDiurnasDominicalesOFestivas,
        HENDF = HorasExtrasNocturnasDominicalesOFestivas,
        HoraExtraDiurnaFestivo = HorasExtrasDiurnasDominicalesOFestivas,
        HoraExtraNocturnaFestivo = HorasExtrasNocturnasDominicalesOFestivas,
        RecargoHoraNocturna = RecargosNocturnos,
        HoraRecargoNocturno = RecargosNocturnos,
        RecargoHoraDominicalOFestivoDiurno = RecargosDominicalOFestivoDiurno,
        HoraRecargoDiurnoDominicalFestivo = RecargosDominicalOFestivoDiurno,
        RecargoHoraDominicalOFestivoNocturno = RecargosDominicalOFestivoNocturno,
        HoraRecargoNocturnoDominicalFestivo = RecargosDominicalOFestivoNocturno,
        InteresCesantias = InteresesALasCesantias,
        OtrosIngresos = OtrosConceptosIngreso,
        DeduccionPorEmbargo = DeduccionEmbargoFiscal,
        PagoPrimaLegal = PrimaLegal,
        DiasIncapComun = IncapacidadComun,
        DiasIncapLaboral = IncapacidadLaboral,
        DiasIncapProfesional = IncapacidadProfesional,
        DiasLicenciaRemunerada = LicenciaRemunerada,
        DiasLicenciaMaternindadPaternidad = LicenciaMaternidadPaternidad
    }
}
