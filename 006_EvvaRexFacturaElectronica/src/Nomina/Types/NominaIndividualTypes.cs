/*
 * Each class maps one element of the payroll XML for XmlSerializer. NominaIndividualType holds the
 * header sections, then Devengados and Deducciones, then the three totals.
 * NominaIndividualDeAjusteType holds TipoNota and then either Reemplazar, which repeats that same
 * body behind the predecessor's data, or Eliminar, which keeps only the identifying sections. Both
 * roots reuse the same section classes, so a change to a section shows up in both documents.
 * Members that are value types are written even when zero, unless a matching Specified property
 * says otherwise. Null strings, objects and arrays write nothing.
 */
using System;
using System.Xml.Serialization;

namespace EvvaRex.FacturaElectronica.Nomina.Types
{
    // The parts of DIAN's payroll documents NominaIndividual / NominaIndividualDeAjuste that the payroll
    // builders fill (FaceFuncs.NominaIndividual, .NominaDeAjuste, .EnvioFactura, .CalculoDevengados, .DevengadosNomina, .ReenvioNomina): element and attribute names of the schema, in its order.
    // Dates are xs:date and hours xs:time; optional values are left out while unset (the Specified pattern).

    public partial class NominaIndividualType
    {
        /// <summary>
        /// Numbering starts at 1 because UBLExtensions holds Order 0 in the same class. Once any
        /// member of a class carries an Order, XmlSerializer rejects the class unless every
        /// serialized element member carries one, so a new element needs its own number in the
        /// sequence.
        /// </summary>
        [XmlElement(Order = 1)] public NominaIndividualTypeNovedad Novedad { get; set; }
        [XmlElement(Order = 2)] public NominaIndividualTypePeriodo Periodo { get; set; }
        [XmlElement(Order = 3)] public NominaIndividualTypeNumeroSecuenciaXML NumeroSecuenciaXML { get; set; }
        [XmlElement(Order = 4)] public NominaIndividualTypeLugarGeneracionXML LugarGeneracionXML { get; set; }
        [XmlElement(Order = 5)] public NominaIndividualTypeProveedorXML ProveedorXML { get; set; }
        [XmlElement(Order = 6)] public string CodigoQR { get; set; }
        [XmlElement(Order = 7)] public NominaIndividualTypeInformacionGeneral InformacionGeneral { get; set; }
        [XmlElement(Order = 8)] public NominaIndividualTypeEmpleador Empleador { get; set; }
        [XmlElement(Order = 9)] public NominaIndividualTypeTrabajador Trabajador { get; set; }
        [XmlElement(Order = 10)] public NominaIndividualTypePago Pago { get; set; }
        /// <summary>
        /// Written as a FechasPagos wrapper holding one FechaPago child per date, with the time of
        /// day dropped. A null array leaves out the wrapper, while an empty array still writes an
        /// empty FechasPagos element.
        /// </summary>
        [XmlArray(Order = 11)][XmlArrayItem("FechaPago", DataType = "date")] public DateTime[] FechasPagos { get; set; }
        [XmlElement(Order = 12)] public NominaIndividualTypeDevengados Devengados { get; set; }
        [XmlElement(Order = 13)] public NominaIndividualTypeDeducciones Deducciones { get; set; }
        /// <summary>
        /// The three totals are plain decimals with no Specified companion, so they are always
        /// written, even when a total is 0.
        /// </summary>
        [XmlElement(Order = 14)] public decimal DevengadosTotal { get; set; }
        [XmlElement(Order = 15)] public decimal DeduccionesTotal { get; set; }
        [XmlElement(Order = 16)] public decimal ComprobanteTotal { get; set; }
    }

    /// <summary>Marks the document as a novelty of the one whose CUNE it names.</summary>
    public partial class NominaIndividualTypeNovedad
    {
        /// <summary>
        /// A null CUNENov leaves the attribute out.
        /// </summary>
        [XmlAttribute] public string CUNENov { get; set; }
        /// <summary>
        /// Starts as true, so a new Novedad writes the text "true" unless Value is cleared.
        /// </summary>
        [XmlText] public bool Value { get; set; } = true;
    }

    public partial class NominaIndividualTypePeriodo
    {
        /// <summary>
        /// FechaIngreso has no Specified companion, so an unset date is written as 0001-01-01
        /// rather than left out.
        /// </summary>
        [XmlAttribute(DataType = "date")] public DateTime FechaIngreso { get; set; }
        /// <summary>
        /// XmlSerializer cannot write a Nullable&lt;DateTime&gt; as an attribute. These ignored
        /// nullable properties hold the values, and the ...Xml twins below are the ones that get
        /// serialized.
        /// </summary>
        [XmlIgnore] public DateTime? FechaRetiro { get; set; }
        [XmlIgnore] public DateTime? FechaLiquidacionInicio { get; set; }
        [XmlIgnore] public DateTime? FechaLiquidacionFin { get; set; }
        /// <summary>
        /// Example: with FechaRetiro null, FechaRetiroXmlSpecified is false and the attribute is
        /// left out. Once it is set to a date, the attribute is written with only the date part.
        /// </summary>
        [XmlAttribute("FechaRetiro", DataType = "date")] public DateTime FechaRetiroXml { get => FechaRetiro ?? default; set => FechaRetiro = value; }
        /// <summary>
        /// The setter does nothing. On reading, the FechaRetiroXml setter has already filled
        /// FechaRetiro, so HasValue already gives the right answer.
        /// </summary>
        [XmlIgnore] public bool FechaRetiroXmlSpecified { get => FechaRetiro.HasValue; set { } }
        [XmlAttribute("FechaLiquidacionInicio", DataType = "date")] public DateTime FechaLiquidacionInicioXml { get => FechaLiquidacionInicio ?? default; set => FechaLiquidacionInicio = value; }
        [XmlIgnore] public bool FechaLiquidacionInicioXmlSpecified { get => FechaLiquidacionInicio.HasValue; set { } }
        [XmlAttribute("FechaLiquidacionFin", DataType = "date")] public DateTime FechaLiquidacionFinXml { get => FechaLiquidacionFin ?? default; set => FechaLiquidacionFin = value; }
        [XmlIgnore] public bool FechaLiquidacionFinXmlSpecified { get => FechaLiquidacionFin.HasValue; set { } }
        /// <summary>
        /// TiempoLaborado is text and is written exactly as it is set.
        /// </summary>
        [XmlAttribute] public string TiempoLaborado { get; set; }
        [XmlAttribute(DataType = "date")] public DateTime FechaGen { get; set; }
    }

    public partial class NominaIndividualTypeLugarGeneracionXML
    {
        /// <summary>
        /// Each of these strings becomes an attribute only when it is not null.
        /// </summary>
        [XmlAttribute] public string Pais { get; set; }
        [XmlAttribute] public string DepartamentoEstado { get; set; }
        [XmlAttribute] public string MunicipioCiudad { get; set; }
        [XmlAttribute] public string Idioma { get; set; }
    }

    public partial class NominaIndividualTypeInformacionGeneral
    {
        /// <summary>
        /// All values are taken as given. HoraGen is a string, not an xs:time, so whatever time
        /// format is stored in it is what the XML carries.
        /// </summary>
        [XmlAttribute] public string Version { get; set; }
        [XmlAttribute] public string Ambiente { get; set; }
        [XmlAttribute] public string TipoXML { get; set; }
        [XmlAttribute] public string CUNE { get; set; }
        [XmlAttribute] public string EncripCUNE { get; set; }
        [XmlAttribute(DataType = "date")] public DateTime FechaGen { get; set; }
        [XmlAttribute] public string HoraGen { get; set; }
        [XmlAttribute] public string PeriodoNomina { get; set; }
        [XmlAttribute] public string TipoMoneda { get; set; }
    }

    public partial class NominaIndividualTypeEmpleador
    {
        [XmlAttribute] public string RazonSocial { get; set; }
        [XmlAttribute] public string NIT { get; set; }
        [XmlAttribute] public string DV { get; set; }
        [XmlAttribute] public string Pais { get; set; }
        [XmlAttribute] public string DepartamentoEstado { get; set; }
        [XmlAttribute] public string MunicipioCiudad { get; set; }
        [XmlAttribute] public string Direccion { get; set; }
    }

    public partial class NominaIndividualTypeTrabajador
    {
        /// <summary>
        /// AltoRiesgoPension and SalarioIntegral are always written, as "true" or "false". Sueldo
        /// is always written as a number.
        /// </summary>
        [XmlAttribute] public string TipoTrabajador { get; set; }
        [XmlAttribute] public string SubTipoTrabajador { get; set; }
        [XmlAttribute] public bool AltoRiesgoPension { get; set; }
        [XmlAttribute] public string TipoDocumento { get; set; }
        [XmlAttribute] public string NumeroDocumento { get; set; }
        [XmlAttribute] public string PrimerApellido { get; set; }
        [XmlAttribute] public string SegundoApellido { get; set; }
        [XmlAttribute] public string PrimerNombre { get; set; }
        [XmlAttribute] public string OtrosNombres { get; set; }
        [XmlAttribute] public string LugarTrabajoPais { get; set; }
        [XmlAttribute] public string LugarTrabajoDepartamentoEstado { get; set; }
        [XmlAttribute] public string LugarTrabajoMunicipioCiudad { get; set; }
        [XmlAttribute] public string LugarTrabajoDireccion { get; set; }
        [XmlAttribute] public bool SalarioIntegral { get; set; }
        [XmlAttribute] public string TipoContrato { get; set; }
        [XmlAttribute] public decimal Sueldo { get; set; }
    }

    public partial class NominaIndividualTypeDevengados
    {
        [XmlElement(Order = 0)] public NominaIndividualTypeDevengadosBasico Basico { get; set; }
        /// <summary>
        /// Transporte is mapped with XmlElement, so each entry is a Transporte element placed
        /// straight inside Devengados with no wrapper. The hour arrays below differ: they get a
        /// wrapper named after the property, such as HEDs around HED items.
        /// </summary>
        [XmlElement("Transporte", Order = 1)] public NominaIndividualTypeDevengadosTransporte[] Transporte { get; set; }
        /// <summary>
        /// Starts as true. XmlSerializer leaves out the Transporte elements while this is false,
        /// even when the array holds entries.
        /// </summary>
        [XmlIgnore] public bool TransporteSpecified { get; set; } = true;
        /// <summary>
        /// Each overtime or surcharge kind is written as its own wrapper only when its array is not
        /// null. The item element name comes from XmlArrayItem, since the seven item classes differ
        /// only in type.
        /// </summary>
        [XmlArray(Order = 2)][XmlArrayItem("HED")] public NominaIndividualTypeDevengadosHED[] HEDs { get; set; }
        [XmlArray(Order = 3)][XmlArrayItem("HEN")] public NominaIndividualTypeDevengadosHEN[] HENs { get; set; }
        [XmlArray(Order = 4)][XmlArrayItem("HRN")] public NominaIndividualTypeDevengadosHRN[] HRNs { get; set; }
        [XmlArray(Order = 5)][XmlArrayItem("HEDDF")] public NominaIndividualTypeDevengadosHEDDF[] HEDDFs { get; set; }
        [XmlArray(Order = 6)][XmlArrayItem("HRDDF")] public NominaIndividualTypeDevengadosHRDDF[] HRDDFs { get; set; }
        [XmlArray(Order = 7)][XmlArrayItem("HENDF")] public NominaIndividualTypeDevengadosHENDF[] HENDFs { get; set; }
        [XmlArray(Order = 8)][XmlArrayItem("HRNDF")] public NominaIndividualTypeDevengadosHRNDF[] HRNDFs { get; set; }
        /// <summary>
        /// Vacaciones writes Vacacion items, each with its Tipo, Cantidad and Pago.
        /// </summary>
        [XmlArray(Order = 9)][XmlArrayItem("Vacacion")] public NominaIndividualTypeDevengadosVacacion[] Vacaciones { get; set; }
        /// <summary>
        /// Primas and Cesantias are repeated elements with no wrapper. Each one carries the Prima
        /// or Cesantia attributes.
        /// </summary>
        [XmlElement("Primas", Order = 10)] public NominaIndividualTypeDevengadosPrima[] Primas { get; set; }
        [XmlElement("Cesantias", Order = 11)] public NominaIndividualTypeDevengadosCesantia[] Cesantias { get; set; }
        [XmlArray(Order = 12)][XmlArrayItem("Incapacidad")] public NominaIndividualTypeDevengadosIncapacidad[] Incapacidades { get; set; }
        [XmlArray(Order = 13)][XmlArrayItem("Licencia")] public NominaIndividualTypeDevengadosLicencia[] Licencias { get; set; }
        [XmlArray(Order = 14)][XmlArrayItem("Bonificacion")] public NominaIndividualTypeDevengadosBonificacion[] Bonificaciones { get; set; }
        [XmlArray(Order = 15)][XmlArrayItem("Auxilio")] public NominaIndividualTypeDevengadosAuxilio[] Auxilios { get; set; }
        [XmlArray(Order = 16)][XmlArrayItem("OtroConcepto")] public NominaIndividualTypeDevengadosOtroConcepto[] OtrosConceptos { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosBasico
    {
        /// <summary>
        /// DiasTrabajados is text, so the day count goes into the XML exactly as formatted.
        /// </summary>
        [XmlAttribute] public string DiasTrabajados { get; set; }
        [XmlAttribute] public decimal SueldoTrabajado { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosTransporte
    {
        [XmlAttribute] public decimal AuxilioTransporte { get; set; }
    }

    /// <summary>Overtime and surcharge hours: the members IHorasExtrasRecargos names.</summary>
    public abstract class NominaIndividualTypeDevengadosHoras : IHorasExtrasRecargos
    {
        /// <summary>
        /// HoraInicio and HoraFin have no DataType, so they are written as full xs:dateTime values.
        /// Their Specified flags start false, so both are left out unless whoever fills the entry
        /// sets the flag. Cantidad, Porcentaje and Pago are always written.
        /// </summary>
        [XmlAttribute] public DateTime HoraInicio { get; set; }
        [XmlIgnore] public bool HoraInicioSpecified { get; set; }
        [XmlAttribute] public DateTime HoraFin { get; set; }
        [XmlIgnore] public bool HoraFinSpecified { get; set; }
        [XmlAttribute] public decimal Cantidad { get; set; }
        [XmlAttribute] public decimal Porcentaje { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosHED : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHEN : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHRN : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHEDDF : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHRDDF : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHENDF : NominaIndividualTypeDevengadosHoras { }
    public partial class NominaIndividualTypeDevengadosHRNDF : NominaIndividualTypeDevengadosHoras { }

    /// <summary>
    /// XmlEnum writes Item1 as "1" and Item2 as "2". Item1 is the default value, so a Tipo that was
    /// never set writes "1".
    /// </summary>
    public enum NominaIndividualTypeDevengadosVacacionTipo
    {
        [XmlEnum("1")] Item1,
        [XmlEnum("2")] Item2,
    }

    public partial class NominaIndividualTypeDevengadosVacacion
    {
        [XmlAttribute] public NominaIndividualTypeDevengadosVacacionTipo Tipo { get; set; }
        [XmlAttribute] public decimal Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    /// <summary>Common and compensated vacations, each with its days and payment.</summary>
    public partial class NominaIndividualTypeDevengadosVacaciones
    {
        [XmlElement("VacacionesComunes", Order = 0)] public NominaIndividualTypeDevengadosVacacionesVacacionesComunes[] VacacionesComunes { get; set; }
        [XmlElement("VacacionesCompensadas", Order = 1)] public NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas[] VacacionesCompensadas { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosVacacionesVacacionesComunes
    {
        /// <summary>
        /// ObtenerVacacionesComunes sets this to the rounded average of the rows' days. Math.Round
        /// rounds halves to even, so rows of 10 and 15 days average 12.5 and give 12. Rows of 15
        /// and 15 give 15.
        /// </summary>
        [XmlAttribute] public int Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas
    {
        [XmlAttribute] public int Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosPrima
    {
        [XmlAttribute] public decimal Cantidad { get; set; }
        [XmlAttribute] public decimal CantidadPago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosPrimas
    {
        [XmlAttribute] public decimal Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosCesantia
    {
        [XmlAttribute] public decimal Pago { get; set; }
        [XmlAttribute] public decimal Porcentaje { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosCesantias
    {
        [XmlAttribute] public decimal Pago { get; set; }
        [XmlAttribute] public decimal Porcentaje { get; set; }
        [XmlAttribute] public decimal PagoIntereses { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosIncapacidad
    {
        /// <summary>
        /// The incapacity dates use the same nullable-plus-Xml-twin pattern as the period dates, so
        /// an unset start or end date is left out.
        /// </summary>
        [XmlIgnore] public DateTime? FechaInicio { get; set; }
        [XmlIgnore] public DateTime? FechaFin { get; set; }
        [XmlAttribute("FechaInicio", DataType = "date")] public DateTime FechaInicioXml { get => FechaInicio ?? default; set => FechaInicio = value; }
        [XmlIgnore] public bool FechaInicioXmlSpecified { get => FechaInicio.HasValue; set { } }
        [XmlAttribute("FechaFin", DataType = "date")] public DateTime FechaFinXml { get => FechaFin ?? default; set => FechaFin = value; }
        [XmlIgnore] public bool FechaFinXmlSpecified { get => FechaFin.HasValue; set { } }
        /// <summary>
        /// Cantidad is a string typed as xs:integer, so it must hold whole-number text such as "3".
        /// </summary>
        [XmlAttribute(DataType = "integer")] public string Cantidad { get; set; }
        [XmlAttribute] public string Tipo { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosLicencia
    {
        [XmlAttribute] public decimal Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
        [XmlAttribute] public string Tipo { get; set; }
    }

    /// <summary>Maternity/paternity, paid and unpaid leaves.</summary>
    public partial class NominaIndividualTypeDevengadosLicencias
    {
        /// <summary>
        /// Each kind is a repeated element with no wrapper. A null array, as
        /// AsignarLicenciaRemunerada and AsignarLicenciaNoRemunerada leave it when they have no
        /// rows, writes nothing.
        /// </summary>
        [XmlElement("LicenciaMP", Order = 0)] public NominaIndividualTypeDevengadosLicenciasLicenciaMP[] LicenciaMP { get; set; }
        [XmlElement("LicenciaR", Order = 1)] public NominaIndividualTypeDevengadosLicenciasLicenciaR[] LicenciaR { get; set; }
        [XmlElement("LicenciaNR", Order = 2)] public NominaIndividualTypeDevengadosLicenciasLicenciaNR[] LicenciaNR { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosLicenciasLicenciaMP
    {
        [XmlAttribute] public int Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosLicenciasLicenciaR
    {
        /// <summary>
        /// This is the sum of the rows' days, rounded with halves to even. Rows of 2 and 0.5 days
        /// sum to 2.5 and give 2, while 3.5 would give 4. Pago is the plain sum of the rows'
        /// values, not rounded.
        /// </summary>
        [XmlAttribute] public int Cantidad { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosLicenciasLicenciaNR
    {
        /// <summary>
        /// Unpaid leave has only a day count, so no Pago is written.
        /// </summary>
        [XmlAttribute] public int Cantidad { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosBonificacion
    {
        /// <summary>
        /// BonificacionS starts as specified, so it is written even when 0. Pago and PagoNS are
        /// left out until their flags are set. BonificacionNS has no flag and is always written.
        /// </summary>
        [XmlAttribute] public decimal BonificacionS { get; set; }
        [XmlIgnore] public bool BonificacionSSpecified { get; set; } = true;
        [XmlAttribute] public decimal BonificacionNS { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
        [XmlIgnore] public bool PagoSpecified { get; set; }
        [XmlAttribute] public decimal PagoNS { get; set; }
        [XmlIgnore] public bool PagoNSSpecified { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosAuxilio
    {
        /// <summary>
        /// Auxilio is left out until AuxilioSpecified is set. AuxilioS is written by default.
        /// AuxilioNS has no flag and is always written.
        /// </summary>
        [XmlAttribute] public decimal Auxilio { get; set; }
        [XmlIgnore] public bool AuxilioSpecified { get; set; }
        [XmlAttribute] public decimal AuxilioS { get; set; }
        [XmlIgnore] public bool AuxilioSSpecified { get; set; } = true;
        [XmlAttribute] public decimal AuxilioNS { get; set; }
    }

    public partial class NominaIndividualTypeDevengadosOtroConcepto
    {
        /// <summary>
        /// A null Concepto or DescripcionConcepto is left out. Valor and ConceptoS are always
        /// written.
        /// </summary>
        [XmlAttribute] public string Concepto { get; set; }
        [XmlAttribute] public string DescripcionConcepto { get; set; }
        [XmlAttribute] public decimal Valor { get; set; }
        [XmlAttribute] public decimal ConceptoS { get; set; }
    }

    public partial class NominaIndividualTypeDeducciones
    {
        /// <summary>
        /// A null Salud, FondoPension or FondoSP leaves out that element. The two lists get
        /// Libranzas and OtrasDeducciones wrappers only when they are not null.
        /// </summary>
        [XmlElement(Order = 0)] public NominaIndividualTypeDeduccionesSalud Salud { get; set; }
        [XmlElement(Order = 1)] public NominaIndividualTypeDeduccionesFondoPension FondoPension { get; set; }
        [XmlElement(Order = 2)] public NominaIndividualTypeDeduccionesFondoSP FondoSP { get; set; }
        [XmlArray(Order = 3)][XmlArrayItem("Libranza")] public NominaIndividualTypeDeduccionesLibranza[] Libranzas { get; set; }
        [XmlArray(Order = 4)][XmlArrayItem("OtraDeduccion")] public NominaIndividualTypeDeduccionesOtraDeduccion[] OtrasDeducciones { get; set; }
        /// <summary>
        /// DeudaSpecified is worked out from the value itself: a Deuda of 0 is left out and 150000
        /// is written. Its setter does nothing, so reading the XML cannot make the two disagree.
        /// </summary>
        [XmlElement(Order = 5)] public decimal Deuda { get; set; }
        [XmlIgnore] public bool DeudaSpecified { get => Deuda != 0; set { } }
    }

    public partial class NominaIndividualTypeDeduccionesSalud
    {
        [XmlAttribute] public decimal Porcentaje { get; set; }
        [XmlAttribute] public decimal Deduccion { get; set; }
    }

    public partial class NominaIndividualTypeDeduccionesFondoPension
    {
        [XmlAttribute] public decimal Porcentaje { get; set; }
        [XmlAttribute] public decimal Deduccion { get; set; }
    }

    public partial class NominaIndividualTypeDeduccionesFondoSP
    {
        [XmlAttribute] public decimal Porcentaje { get; set; }
        /// <summary>
        /// All four amounts are always written, so the solidarity and subsistence parts each show
        /// up even when they are 0.
        /// </summary>
        [XmlAttribute] public decimal DeduccionSP { get; set; }
        [XmlAttribute] public decimal PorcentajeSub { get; set; }
        [XmlAttribute] public decimal DeduccionSub { get; set; }
    }

    public partial class NominaIndividualTypeDeduccionesLibranza
    {
        [XmlAttribute] public string Descripcion { get; set; }
        [XmlAttribute] public decimal Deduccion { get; set; }
        [XmlAttribute] public decimal Pago { get; set; }
    }

    public partial class NominaIndividualTypeDeduccionesOtraDeduccion
    {
        [XmlAttribute] public decimal Pago { get; set; }
    }

    // NominaIndividualDeAjuste: the note type, then the replacing document or the deleting one.

    public partial class NominaIndividualDeAjusteType
    {
        /// <summary>
        /// As in NominaIndividualType, numbering starts at 1 after UBLExtensions at Order 0.
        /// Whichever of Reemplazar and Eliminar is null writes nothing, so the one that is set
        /// decides the note's shape.
        /// </summary>
        [XmlElement(Order = 1)] public string TipoNota { get; set; }
        [XmlElement(Order = 2)] public NominaIndividualDeAjusteTypeReemplazar Reemplazar { get; set; }
        [XmlElement(Order = 3)] public NominaIndividualDeAjusteTypeEliminar Eliminar { get; set; }
    }

    /// <summary>The document an adjustment note replaces or deletes.</summary>
    public partial class NominaIndividualDeAjusteTypePredecesor
    {
        /// <summary>
        /// This identifies the earlier document. FechaGenPred is written with only its date part,
        /// and a null NumeroPred or CUNEPred leaves that attribute out.
        /// </summary>
        [XmlAttribute] public string NumeroPred { get; set; }
        [XmlAttribute] public string CUNEPred { get; set; }
        [XmlAttribute(DataType = "date")] public DateTime FechaGenPred { get; set; }
    }

    public partial class NominaIndividualDeAjusteTypeReemplazar
    {
        /// <summary>
        /// This carries the same body as NominaIndividualType, with the predecessor in front, so
        /// each Order here is one lower than in the root. It reuses the same section classes, so
        /// their Specified rules apply here too.
        /// </summary>
        [XmlElement(Order = 0)] public NominaIndividualDeAjusteTypePredecesor ReemplazandoPredecesor { get; set; }
        [XmlElement(Order = 1)] public NominaIndividualTypePeriodo Periodo { get; set; }
        [XmlElement(Order = 2)] public NominaIndividualTypeNumeroSecuenciaXML NumeroSecuenciaXML { get; set; }
        [XmlElement(Order = 3)] public NominaIndividualTypeLugarGeneracionXML LugarGeneracionXML { get; set; }
        [XmlElement(Order = 4)] public NominaIndividualTypeProveedorXML ProveedorXML { get; set; }
        [XmlElement(Order = 5)] public string CodigoQR { get; set; }
        [XmlElement(Order = 6)] public NominaIndividualTypeInformacionGeneral InformacionGeneral { get; set; }
        [XmlElement(Order = 7)] public NominaIndividualTypeEmpleador Empleador { get; set; }
        [XmlElement(Order = 8)] public NominaIndividualTypeTrabajador Trabajador { get; set; }
        [XmlElement(Order = 9)] public NominaIndividualTypePago Pago { get; set; }
        [XmlArray(Order = 10)][XmlArrayItem("FechaPago", DataType = "date")] public DateTime[] FechasPagos { get; set; }
        [XmlElement(Order = 11)] public NominaIndividualTypeDevengados Devengados { get; set; }
        [XmlElement(Order = 12)] public NominaIndividualTypeDeducciones Deducciones { get; set; }
        [XmlElement(Order = 13)] public decimal DevengadosTotal { get; set; }
        [XmlElement(Order = 14)] public decimal DeduccionesTotal { get; set; }
        [XmlElement(Order = 15)] public decimal ComprobanteTotal { get; set; }
    }

    public partial class NominaIndividualDeAjusteTypeEliminar
    {
        /// <summary>
        /// A deleting note names its predecessor and carries only the identifying sections. There
        /// is no Periodo, Trabajador, Pago, Devengados, Deducciones or totals.
        /// </summary>
        [XmlElement(Order = 0)] public NominaIndividualDeAjusteTypePredecesor EliminandoPredecesor { get; set; }
        [XmlElement(Order = 1)] public NominaIndividualTypeNumeroSecuenciaXML NumeroSecuenciaXML { get; set; }
        [XmlElement(Order = 2)] public NominaIndividualTypeLugarGeneracionXML LugarGeneracionXML { get; set; }
        [XmlElement(Order = 3)] public NominaIndividualTypeProveedorXML ProveedorXML { get; set; }
        [XmlElement(Order = 4)] public string CodigoQR { get; set; }
        [XmlElement(Order = 5)] public NominaIndividualTypeInformacionGeneral InformacionGeneral { get; set; }
        [XmlElement(Order = 6)] public NominaIndividualTypeEmpleador Empleador { get; set; }
    }
}
