/*
 * Declares the tag constants of each group as public static EvvaRexTags fields, one nested class
 * per group, inside the partial class Tags. EvvaRexTagsInfo.Load walks these nested classes by
 * reflection. A class joins the catalogue only when its name equals the part of an
 * EvvaRexTagsGroups member name before its last '_', where that last part is all digits. Each of
 * the class's EvvaRexTags fields then becomes a TagInfo whose TagName is the field name. Load
 * reads each field's value at the moment it runs, and the entries built from these fields carry no
 * Codigo.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public static partial class Tags
    {
        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACETiposdeimpuestos_11.
        /// </summary>
        public static class FACETiposdeimpuestos
        {
            /// <summary>
            /// The catalogue gets the field name NoCausa as its TagName, not the enum member name
            /// NoCausa_1000018, so renaming a field here renames its catalogue entry.
            /// </summary>
            public static EvvaRexTags NoCausa = EvvaRexTags.NoCausa_1000018;
            /// <summary>
            /// Iva here and ImpuestoSobreLasVentas_Iva in FACERegimenFiscal are different tags in
            /// different groups; GetTagInfo tells them apart by id.
            /// </summary>
            public static EvvaRexTags Iva = EvvaRexTags.Iva_1000019;
            public static EvvaRexTags Ic = EvvaRexTags.Ic_1000020;
            public static EvvaRexTags Ica = EvvaRexTags.Ica_1000021;
            public static EvvaRexTags Inc = EvvaRexTags.Inc_1000022;
            public static EvvaRexTags Reteiva = EvvaRexTags.Reteiva_1000023;
            public static EvvaRexTags Retefuente = EvvaRexTags.Retefuente_1000024;
            public static EvvaRexTags Reteica = EvvaRexTags.Reteica_1000025;
            public static EvvaRexTags Ftohorticultura = EvvaRexTags.Ftohorticultura_1000026;
            public static EvvaRexTags Timbre = EvvaRexTags.Timbre_1000027;
            public static EvvaRexTags Bolsas = EvvaRexTags.Bolsas_1000028;
            public static EvvaRexTags Incarbono = EvvaRexTags.Incarbono_1000029;
            public static EvvaRexTags Incombustibles = EvvaRexTags.Incombustibles_1000030;
            public static EvvaRexTags SobretasaCombustibles = EvvaRexTags.SobretasaCombustibles_1000031;
            public static EvvaRexTags Sordicom = EvvaRexTags.Sordicom_1000032;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACETipoResponsabilidad_18.
        /// </summary>
        public static class FACETipoResponsabilidad
        {
            /// <summary>
            /// A group member named FACETipoResponsabilidad_18 splits at its last '_' into
            /// FACETipoResponsabilidad and 18, so this class name must stay exactly that for its
            /// fields to load.
            /// </summary>
            public static EvvaRexTags NoResponsable = EvvaRexTags.NoResponsable_1000033;
            public static EvvaRexTags AgenteDeRetencionIva = EvvaRexTags.AgenteDeRetencionIva_1000034;
            public static EvvaRexTags Autorretenedor = EvvaRexTags.Autorretenedor_1000035;
            public static EvvaRexTags GranContribuyente = EvvaRexTags.GranContribuyente_1000036;
            public static EvvaRexTags RegimenSimpleDeTributacion = EvvaRexTags.RegimenSimpleDeTributacion_1000037;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACERegimenFiscal_37.
        /// </summary>
        public static class FACERegimenFiscal
        {
            public static EvvaRexTags NoResponsableDeIva = EvvaRexTags.NoResponsableDeIva_1000038;
            /// <summary>
            /// Only class names are split at '_'. A field name keeps its underscore, so this
            /// entry's TagName is ImpuestoSobreLasVentas_Iva.
            /// </summary>
            public static EvvaRexTags ImpuestoSobreLasVentas_Iva = EvvaRexTags.ImpuestoSobreLasVentas_Iva_1000039;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACETipoOperacionFactura_33.
        /// </summary>
        public static class FACETipoOperacionFactura
        {
            /// <summary>
            /// Estandar also names a field of FACETipoOperacionDocequivalentePOS that holds another
            /// tag. Both entries share the TagName Estandar, so look them up by id or by group, not
            /// by name.
            /// </summary>
            public static EvvaRexTags Estandar = EvvaRexTags.Estandar_1000040;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito_38.
        /// </summary>
        public static class FACE_TipoOperacionNotaCredito
        {
            /// <summary>
            /// LastIndexOf('_') takes the last underscore, so FACE_TipoOperacionNotaCredito_38
            /// yields FACE_TipoOperacionNotaCredito, and the inner underscore of this class name is
            /// kept in the match.
            /// </summary>
            public static EvvaRexTags NotaCreditoQueReferenciaUnaFacturaElectronica = EvvaRexTags.NotaCreditoQueReferenciaUnaFacturaElectronica_1000041;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACEConceptonotascredito_13.
        /// </summary>
        public static class FACEConceptonotascredito
        {
            /// <summary>
            /// Otros here and Otro in FACEConceptonotadebito are two tags of two groups.
            /// </summary>
            public static EvvaRexTags Otros = EvvaRexTags.Otros_1000042;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACE_TipoOperacionNotaDebito_39.
        /// </summary>
        public static class FACE_TipoOperacionNotaDebito
        {
            public static EvvaRexTags NotaDebitoQueReferenciaUnaFacturaElectronica = EvvaRexTags.NotaDebitoQueReferenciaUnaFacturaElectronica_1000043;
        }

        /// <summary>
        /// Tags of the group FACE_EsquemaImpuestosPartyTaxScheme.
        /// </summary>
        public static class FACE_EsquemaImpuestosPartyTaxScheme
        {
            /// <summary>
            /// The class loads only if EvvaRexTagsGroups has a member named
            /// FACE_EsquemaImpuestosPartyTaxScheme followed by '_' and digits; otherwise Load skips
            /// the class without any error.
            /// </summary>
            public static EvvaRexTags NoAplica = EvvaRexTags.NoAplica_1000044;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.TipodeContratoNomina_52.
        /// </summary>
        public static class TipodeContratoNomina
        {
            /// <summary>
            /// Load asks only for public static fields of type EvvaRexTags, so a property, a
            /// non-public field or a field of another type added to these classes would not reach
            /// the catalogue.
            /// </summary>
            public static EvvaRexTags TerminoIndefinido = EvvaRexTags.TerminoIndefinido_1000045;
            public static EvvaRexTags TerminoFijo = EvvaRexTags.TerminoFijo_1000046;
            public static EvvaRexTags ObraOLabor = EvvaRexTags.ObraOLabor_1000047;
            public static EvvaRexTags Aprendizaje = EvvaRexTags.Aprendizaje_1000048;
            public static EvvaRexTags PracticasOPasantias = EvvaRexTags.PracticasOPasantias_1000049;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACEConceptonotadebito_14.
        /// </summary>
        public static class FACEConceptonotadebito
        {
            public static EvvaRexTags Otro = EvvaRexTags.Otro_1000050;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.NominaDevengados_50.
        /// </summary>
        public static class NominaDevengados
        {
            /// <summary>
            /// Payroll lines keep the catalogue entries built from these fields, so the TagName
            /// such a line shows is one of the field names listed here.
            /// </summary>
            public static EvvaRexTags OtrosConceptos = EvvaRexTags.OtrosConceptos_1000051;
            /// <summary>
            /// Incapacidad is a separate tag from the four IncapacidadPor tags below and from the
            /// TipodeIncapacidad group.
            /// </summary>
            public static EvvaRexTags Incapacidad = EvvaRexTags.Incapacidad_1000052;
            public static EvvaRexTags LicenciaRemunerada = EvvaRexTags.LicenciaRemunerada_1000053;
            public static EvvaRexTags LicenciaNoRemunerada = EvvaRexTags.LicenciaNoRemunerada_1000054;
            public static EvvaRexTags Licenciamp = EvvaRexTags.Licenciamp_1000055;
            public static EvvaRexTags Cesantias = EvvaRexTags.Cesantias_1000056;
            /// <summary>
            /// Reflection does not promise declaration order, so GetTagsByGroup for this group need
            /// not list the concepts in the order written here.
            /// </summary>
            public static EvvaRexTags Primas = EvvaRexTags.Primas_1000057;
            public static EvvaRexTags BonificacionSalarial = EvvaRexTags.BonificacionSalarial_1000058;
            public static EvvaRexTags BonificacionNoSalarial = EvvaRexTags.BonificacionNoSalarial_1000059;
            public static EvvaRexTags AuxilioSalarial = EvvaRexTags.AuxilioSalarial_1000060;
            public static EvvaRexTags AuxilioNoSalarial = EvvaRexTags.AuxilioNoSalarial_1000061;
            public static EvvaRexTags VacacionesComunes = EvvaRexTags.VacacionesComunes_1000062;
            public static EvvaRexTags VacacionesCompensadas = EvvaRexTags.VacacionesCompensadas_1000063;
            public static EvvaRexTags SalarioBasico = EvvaRexTags.SalarioBasico_1000064;
            public static EvvaRexTags HorasRecargoNocturno = EvvaRexTags.HorasRecargoNocturno_1000065;
            public static EvvaRexTags HorasExtrasDiurnas = EvvaRexTags.HorasExtrasDiurnas_1000066;
            public static EvvaRexTags HorasExtrasNocturnas = EvvaRexTags.HorasExtrasNocturnas_1000067;
            public static EvvaRexTags HorasRecargoDominicalesDiurnasFestivas = EvvaRexTags.HorasRecargoDominicalesDiurnasFestivas_1000068;
            public static EvvaRexTags HorasRecargoNocturnoDominicalFestivo = EvvaRexTags.HorasRecargoNocturnoDominicalFestivo_1000069;
            public static EvvaRexTags HorasExtrasDominicalesDiurnasFestivas = EvvaRexTags.HorasExtrasDominicalesDiurnasFestivas_1000070;
            public static EvvaRexTags HorasExtrasNocturasDominicalesFestivas = EvvaRexTags.HorasExtrasNocturasDominicalesFestivas_1000071;
            /// <summary>
            /// AuxilioTransporte and AuxilioDeTransporte, further down, hold different tags, so
            /// neither can stand for the other in a lookup.
            /// </summary>
            public static EvvaRexTags AuxilioTransporte = EvvaRexTags.AuxilioTransporte_1000072;
            public static EvvaRexTags IncapacidadPorAccidenteDeTrabajo = EvvaRexTags.IncapacidadPorAccidenteDeTrabajo_1000073;
            public static EvvaRexTags IncapacidadPorAccidenteDeTransito = EvvaRexTags.IncapacidadPorAccidenteDeTransito_1000074;
            public static EvvaRexTags IncapacidadPorCausasGenerales = EvvaRexTags.IncapacidadPorCausasGenerales_1000075;
            public static EvvaRexTags IncapacidadPorEnfermedadProfesional = EvvaRexTags.IncapacidadPorEnfermedadProfesional_1000076;
            public static EvvaRexTags InteresesSobreCesantias = EvvaRexTags.InteresesSobreCesantias_1000077;
            /// <summary>
            /// PrimaDeServicio and Primas, above, are separate tags.
            /// </summary>
            public static EvvaRexTags PrimaDeServicio = EvvaRexTags.PrimaDeServicio_1000078;
            public static EvvaRexTags AuxilioDeAlimentacion = EvvaRexTags.AuxilioDeAlimentacion_1000079;
            public static EvvaRexTags AuxilioDeMovilizacion = EvvaRexTags.AuxilioDeMovilizacion_1000080;
            public static EvvaRexTags AuxilioDeTransporte = EvvaRexTags.AuxilioDeTransporte_1000081;
            /// <summary>
            /// These paid-leave causes are separate tags from LicenciaRemunerada and
            /// LicenciaNoRemunerada above.
            /// </summary>
            public static EvvaRexTags LicenciaRemuneradaPorCalamidad = EvvaRexTags.LicenciaRemuneradaPorCalamidad_1000082;
            public static EvvaRexTags LicenciaRemuneradaPorDuelo = EvvaRexTags.LicenciaRemuneradaPorDuelo_1000083;
            public static EvvaRexTags LicenciaRemuneradaPorGrado = EvvaRexTags.LicenciaRemuneradaPorGrado_1000084;
            public static EvvaRexTags LicenciaRemuneradaPorGoce = EvvaRexTags.LicenciaRemuneradaPorGoce_1000085;
            public static EvvaRexTags LicenciaRemuneradaPorMaternidad = EvvaRexTags.LicenciaRemuneradaPorMaternidad_1000086;
            public static EvvaRexTags LicenciaRemuneradaPorPaternidad = EvvaRexTags.LicenciaRemuneradaPorPaternidad_1000087;
            public static EvvaRexTags LicenciaRemuneradaPorPropiedad = EvvaRexTags.LicenciaRemuneradaPorPropiedad_1000088;
            public static EvvaRexTags LicenciaRemuneradaPorVoluntad = EvvaRexTags.LicenciaRemuneradaPorVoluntad_1000089;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.TipodeIncapacidad_57.
        /// </summary>
        public static class TipodeIncapacidad
        {
            /// <summary>
            /// Disability types form their own group; these tags are not the Incapacidad concepts
            /// of NominaDevengados.
            /// </summary>
            public static EvvaRexTags Comun = EvvaRexTags.Comun_1000090;
            public static EvvaRexTags Profesional = EvvaRexTags.Profesional_1000091;
            public static EvvaRexTags Laboral = EvvaRexTags.Laboral_1000092;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.NominaDeducciones_51.
        /// </summary>
        public static class NominaDeducciones
        {
            /// <summary>
            /// Payroll deduction concepts, kept in their own group apart from NominaDevengados.
            /// </summary>
            public static EvvaRexTags DeduccionesSalud = EvvaRexTags.DeduccionesSalud_1000093;
            public static EvvaRexTags FondoPension = EvvaRexTags.FondoPension_1000094;
            public static EvvaRexTags Deuda = EvvaRexTags.Deuda_1000095;
            public static EvvaRexTags Libranzas = EvvaRexTags.Libranzas_1000096;
            public static EvvaRexTags OtrasDeducciones = EvvaRexTags.OtrasDeducciones_1000097;
            public static EvvaRexTags EmbargoFiscal = EvvaRexTags.EmbargoFiscal_1000098;
            public static EvvaRexTags FondoSp = EvvaRexTags.FondoSp_1000099;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACETiposdocumentosdeidentidad_12.
        /// </summary>
        public static class FACETiposdocumentosdeidentidad
        {
            /// <summary>
            /// Codigo stays null for the entries built from this file, so GetTagsByGroupCode
            /// matches one of them only when the code it gets is null, because both null sides then
            /// compare equal.
            /// </summary>
            public static EvvaRexTags Nit = EvvaRexTags.Nit_1000100;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACETipoOperacionDocequivalentePOS_68.
        /// </summary>
        public static class FACETipoOperacionDocequivalentePOS
        {
            /// <summary>
            /// Shares the name Estandar with the tag in FACETipoOperacionFactura but holds a
            /// different one, so the two entries differ only in TagId and TagGroup.
            /// </summary>
            public static EvvaRexTags Estandar = EvvaRexTags.Estandar_1000101;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FACEFormaGeneracionyTransmisionDocSoporte_63.
        /// </summary>
        public static class FACEFormaGeneracionyTransmisionDocSoporte
        {
            /// <summary>
            /// PorOperacion is the only form of generation and transmission this class declares.
            /// </summary>
            public static EvvaRexTags PorOperacion = EvvaRexTags.PorOperacion_1000102;
        }

        /// <summary>
        /// Roles of the entities a payroll import names (health, risks, pensions, family fund, bank).
        /// </summary>
        public static class RoldeNomina
        {
            /// <summary>
            /// This class's name must also match a member of EvvaRexTagsGroups: its fields reach
            /// the catalogue only if a member named RoldeNomina followed by '_' and digits exists.
            /// </summary>
            public static EvvaRexTags EpsEntidadPromotoraDeSalud = EvvaRexTags.EpsEntidadPromotoraDeSalud_1000103;
            public static EvvaRexTags ArlAdministradoraDeRiesgosLaborales = EvvaRexTags.ArlAdministradoraDeRiesgosLaborales_1000104;
            public static EvvaRexTags AfpAdministradoraDeFondoDePensionYCesantias = EvvaRexTags.AfpAdministradoraDeFondoDePensionYCesantias_1000105;
            public static EvvaRexTags CcfCajaDeCompensacionFamiliar = EvvaRexTags.CcfCajaDeCompensacionFamiliar_1000106;
            public static EvvaRexTags EntidadFinanciera = EvvaRexTags.EntidadFinanciera_1000107;
        }

        /// <summary>
        /// Tags of the group EvvaRexTagsGroups.FacturacionElectronicaEmpresa_1017 (how the company
        /// reaches DIAN's service).
        /// </summary>
        public static class FacturacionElectronicaEmpresa
        {
            /// <summary>
            /// The group suffix may have any number of digits, since Load checks each character
            /// with char.IsDigit, so 1017 is read the same way as 5 or 18.
            /// </summary>
            public static EvvaRexTags Generico = EvvaRexTags.Generico_1000114;
        }
    }
}
