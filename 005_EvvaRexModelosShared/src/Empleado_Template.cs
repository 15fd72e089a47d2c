/*
 * Two payroll data holders. NominaLiteTemplate carries one contract's figures for a payroll cycle:
 * identity and base pay, time and leave quantities each paired with a Val amount, vacation, bonus
 * and deduction values, totals, and the detail rows in DetalleNomina. Almost all of its properties
 * store through the base class's SetProperty. NominaEmpleadoInfo carries an employee's personal,
 * workplace, contract and payment data as plain auto-properties. Neither class computes anything:
 * every amount and total is whatever the caller assigns, so whoever fills them must keep
 * quantities, amounts and totals consistent.
 */
using System;
using System.Collections.Generic;
using Newtonsoft .Json;
using EvvaRex .Modelos.Shared;
using EvvaRex .Modelos.Shared.Extensions;
using EvvaRex .Modelos.Shared.Enums;
using EvvaRex .Modelos.Shared.Transaccional;


namespace EvvaRex .Modelos.Shared.Nomina
{

    /// <summary>
    /// Holds values only, and no member reads another. Setting HED leaves HEDVal untouched, setting
    /// SalarioBasicoMes leaves SalarioBasicoHora as it was, and fields never set stay 0 or null.
    /// </summary>
    public class NominaLiteTemplate : Base.BaseModel
    {
        #region Basicos
        /// <summary>
        /// Both the contract object and its id are kept, and nothing ties Idcontrato to _Contrato,
        /// so a caller that replaces one must also set the other.
        /// </summary>
        EvvaRex_NM_Contratos _Contrato;
        decimal _Idcontrato;
        string _Identificacion;
        string _Nombre;
        decimal _IdCiclo;
        /// <summary>
        /// Monthly pay, hourly pay and HorasDia are three independent fields; none is derived here
        /// from the others, so each must be assigned.
        /// </summary>
        decimal _SalarioBasicoMes;
        decimal _SalarioBasicoHora;
        decimal _HorasDia;
        decimal _AuxTpte;
        #endregion Basicos

        #region Novedades

        #region Tiempo Laborado
        /// <summary>
        /// Time quantities and their money values come in pairs, such as HorasBasico with
        /// HorasBasicoVal and HRN with HRNVal, and each half of a pair is set on its own.
        /// </summary>
        decimal _HorasBasico;
        decimal _HorasBasicoVal;
        decimal _HRN;
        decimal _HRNVal;
        decimal _HED;
        decimal _HEDVal;
        decimal _HEN;
        decimal _HENVal;
        decimal _HRDDF;
        decimal _HRDDFVal;
        decimal _HRNDF;
        decimal _HRNDFVal;
        decimal _HEDDF;
        decimal _HEDDFVal;
        decimal _HENDF;
        decimal _HENDFVal;


        /// <summary>
        /// Day counts are decimal, so fractional days such as 0.5 can be stored; each has a
        /// separately assigned Val amount.
        /// </summary>
        decimal _DiasLicenciaRemunerada;
        decimal _DiasLicenciaRemuneradaVal;
        decimal _DiasLicenciaMaternidadPaternidad;
        decimal _DiasLicenciaMaternidadPaternidadVal;
        decimal _DiasIncapComun;
        decimal _DiasIncapComunVal;
        decimal _DiasIncapacidadLaboral;
        decimal _DiasIncapacidadLaboralVal;
        decimal _DiasIncapProfesional;
        decimal _DiasIncapProfesionalVal;

        #endregion Tiempo Laborado

        #region Vacaciones.

        /// <summary>
        /// In the vacation and prima pairs the Valor field comes first, the reverse of the Val
        /// suffix used for hours and leave; the day count and its value are still set
        /// independently.
        /// </summary>
        decimal _ValorDiasVacacionesComunes;
        decimal _DiasVacacionesComunes;
        decimal _ValorDiasVacacionesCompensadas;
        decimal _DiasVacacionesCompensadas;

        #region Primas.
        decimal _ValorDiasPrimaLegal;
        decimal _DiasPrimaLegal;
        #endregion

        #region Cesantias.
        /// <summary>
        /// Cesantias and their interest keep only an amount, with no day count beside it.
        /// </summary>
        decimal _ValorCesantias;
        #endregion

        #region IntCesantias.

        decimal _ValorInteresesCesantias;
        #endregion

        #region OtrosIngresos.
        decimal _ValorOtrosIngresos;
        #endregion

        /// <summary>
        /// Unpaid leave has a day count only and no value field.
        /// </summary>
        decimal _DiasLicenciaNoRemunerada;

        #endregion Vacaciones.
        #endregion Novedades

        #region Deducciones
        /// <summary>
        /// Each deduction is its own field, and ValorTotalDeducido is not summed from them here.
        /// </summary>
        decimal _ValorEPS;
        decimal _ValorPension;
        decimal _ValorPrestamos;
        decimal _ValorLibranzas; 
        decimal _ValorOtrasDeducciones;

        decimal _DeduccionPorEmbargo;
        #endregion Deducciones
        /// <summary>
        /// These bonus and allowance amounts sit outside the Novedades and Deducciones regions but
        /// are stored values like the rest.
        /// </summary>
        decimal _BonificacionSalarial;
        decimal _BonificacionNoSalarial;
        decimal _AuxilioSalarial;
        decimal _AuxilioNoSalarial;
        decimal _ValorFondoSP;
        /// <summary>
        /// Totals are stored, not calculated: ValorAPagar is whatever is assigned, not
        /// ValorTotalDevengado minus ValorTotalDeducido.
        /// </summary>
        decimal _ValorTotalDevengado;
        decimal _ValorTotalDeducido;
        decimal _BaseSeguridadSocial;
        decimal _ValorAPagar;
        /// <summary>
        /// Not initialized, so DetalleNomina is null until a list is assigned, and callers must
        /// assign one before adding rows.
        /// </summary>
        List<EvvaRex_NM_Nomina> _DetalleNomina;
        /// <summary>
        /// Every property from here through DetalleNomina stores through BaseModel.SetProperty on
        /// its backing field.
        /// </summary>
        public EvvaRex_NM_Contratos Contrato { get => _Contrato; set => SetProperty(ref _Contrato, value); }
        public decimal Idcontrato { get => _Idcontrato; set => SetProperty(ref _Idcontrato, value); }
        public string Identificacion { get => _Identificacion; set => SetProperty(ref _Identificacion, value); }
        public string Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }
        public decimal IdCiclo { get => _IdCiclo; set => SetProperty(ref _IdCiclo, value); }
        public decimal SalarioBasicoMes { get => _SalarioBasicoMes; set => SetProperty(ref _SalarioBasicoMes, value); }
        public decimal SalarioBasicoHora { get => _SalarioBasicoHora; set => SetProperty(ref _SalarioBasicoHora, value); }
        public decimal HorasDia { get => _HorasDia; set => SetProperty(ref _HorasDia, value); }
        public decimal AuxTpte { get => _AuxTpte; set => SetProperty(ref _AuxTpte, value); }
        public decimal HorasBasico { get => _HorasBasico; set => SetProperty(ref _HorasBasico, value); }
        public decimal HorasBasicoVal { get => _HorasBasicoVal; set => SetProperty(ref _HorasBasicoVal, value); }
        public decimal HRN { get => _HRN; set => SetProperty(ref _HRN, value); }
        public decimal HRNVal { get => _HRNVal; set => SetProperty(ref _HRNVal, value); }
        public decimal HED { get => _HED; set => SetProperty(ref _HED, value); }
        public decimal HEDVal { get => _HEDVal; set => SetProperty(ref _HEDVal, value); }
        public decimal HEN { get => _HEN; set => SetProperty(ref _HEN, value); }
        public decimal HENVal { get => _HENVal; set => SetProperty(ref _HENVal, value); }
        public decimal HRDDF { get => _HRDDF; set => SetProperty(ref _HRDDF, value); }
        public decimal HRDDFVal { get => _HRDDFVal; set => SetProperty(ref _HRDDFVal, value); }
        public decimal HRNDF { get => _HRNDF; set => SetProperty(ref _HRNDF, value); }
        public decimal HRNDFVal { get => _HRNDFVal; set => SetProperty(ref _HRNDFVal, value); }
        public decimal HEDDF { get => _HEDDF; set => SetProperty(ref _HEDDF, value); }
        public decimal HEDDFVal { get => _HEDDFVal; set => SetProperty(ref _HEDDFVal, value); }
        public decimal HENDF { get => _HENDF; set => SetProperty(ref _HENDF, value); }
        public decimal HENDFVal { get => _HENDFVal; set => SetProperty(ref _HENDFVal, value); }
        public decimal DiasLicenciaRemunerada { get => _DiasLicenciaRemunerada; set => SetProperty(ref _DiasLicenciaRemunerada, value); }
        public decimal DiasLicenciaRemuneradaVal { get => _DiasLicenciaRemuneradaVal; set => SetProperty(ref _DiasLicenciaRemuneradaVal, value); }
        public decimal DiasLicenciaMaternidadPaternidad { get => _DiasLicenciaMaternidadPaternidad; set => SetProperty(ref _DiasLicenciaMaternidadPaternidad, value); }
        public decimal DiasLicenciaMaternidadPaternidadVal { get => _DiasLicenciaMaternidadPaternidadVal; set => SetProperty(ref _DiasLicenciaMaternidadPaternidadVal, value); }
        public decimal DiasIncapComun { get => _DiasIncapComun; set => SetProperty(ref _DiasIncapComun, value); }
        public decimal DiasIncapComunVal { get => _DiasIncapComunVal; set => SetProperty(ref _DiasIncapComunVal, value); }
        public decimal DiasIncapacidadLaboral { get => _DiasIncapacidadLaboral; set => SetProperty(ref _DiasIncapacidadLaboral, value); }
        public decimal DiasIncapacidadLaboralVal { get => _DiasIncapacidadLaboralVal; set => SetProperty(ref _DiasIncapacidadLaboralVal, value); }
        public decimal DiasIncapProfesional { get => _DiasIncapProfesional; set => SetProperty(ref _DiasIncapProfesional, value); }
        public decimal DiasIncapProfesionalVal { get => _DiasIncapProfesionalVal; set => SetProperty(ref _DiasIncapProfesionalVal, value); }
        public decimal ValorDiasVacacionesComunes { get => _ValorDiasVacacionesComunes; set => SetProperty(ref _ValorDiasVacacionesComunes, value); }
        public decimal DiasVacacionesComunes { get => _DiasVacacionesComunes; set => SetProperty(ref _DiasVacacionesComunes, value); }
        public decimal ValorDiasVacacionesCompensadas { get => _ValorDiasVacacionesCompensadas; set => SetProperty(ref _ValorDiasVacacionesCompensadas, value); }
        public decimal DiasVacacionesCompensadas { get => _DiasVacacionesCompensadas; set => SetProperty(ref _DiasVacacionesCompensadas, value); }
        public decimal ValorDiasPrimaLegal { get => _ValorDiasPrimaLegal; set => SetProperty(ref _ValorDiasPrimaLegal, value); }
        public decimal DiasPrimaLegal { get => _DiasPrimaLegal; set => SetProperty(ref _DiasPrimaLegal, value); }
        public decimal ValorCesantias { get => _ValorCesantias; set => SetProperty(ref _ValorCesantias, value); }
        public decimal ValorInteresesCesantias { get => _ValorInteresesCesantias; set => SetProperty(ref _ValorInteresesCesantias, value); }
        public decimal ValorOtrosIngresos { get => _ValorOtrosIngresos; set => SetProperty(ref _ValorOtrosIngresos, value); }
        public decimal DiasLicenciaNoRemunerada { get => _DiasLicenciaNoRemunerada; set => SetProperty(ref _DiasLicenciaNoRemunerada, value); }
        public decimal ValorEPS { get => _ValorEPS; set => SetProperty(ref _ValorEPS, value); }
        public decimal ValorPension { get => _ValorPension; set => SetProperty(ref _ValorPension, value); }
        public decimal ValorPrestamos { get => _ValorPrestamos; set => SetProperty(ref _ValorPrestamos, value); }
        public decimal ValorLibranzas { get => _ValorLibranzas; set => SetProperty(ref _ValorLibranzas, value); }
        public decimal ValorOtrasDeducciones { get => _ValorOtrasDeducciones; set => SetProperty(ref _ValorOtrasDeducciones, value); }
        public decimal DeduccionPorEmbargo { get => _DeduccionPorEmbargo; set => SetProperty(ref _DeduccionPorEmbargo, value); }
        public decimal BonificacionSalarial { get => _BonificacionSalarial; set => SetProperty(ref _BonificacionSalarial, value); }
        public decimal BonificacionNoSalarial { get => _BonificacionNoSalarial; set => SetProperty(ref _BonificacionNoSalarial, value); }
        public decimal AuxilioSalarial { get => _AuxilioSalarial; set => SetProperty(ref _AuxilioSalarial, value); }
        public decimal AuxilioNoSalarial { get => _AuxilioNoSalarial; set => SetProperty(ref _AuxilioNoSalarial, value); }
        public decimal ValorFondoSP { get => _ValorFondoSP; set => SetProperty(ref _ValorFondoSP, value); }
        public decimal ValorTotalDevengado { get => _ValorTotalDevengado; set => SetProperty(ref _ValorTotalDevengado, value); }
        public decimal ValorTotalDeducido { get => _ValorTotalDeducido; set => SetProperty(ref _ValorTotalDeducido, value); }
        public decimal BaseSeguridadSocial { get => _BaseSeguridadSocial; set => SetProperty(ref _BaseSeguridadSocial, value); }
        public decimal ValorAPagar { get => _ValorAPagar; set => SetProperty(ref _ValorAPagar, value); }
        public List<EvvaRex_NM_Nomina> DetalleNomina { get => _DetalleNomina; set => SetProperty(ref _DetalleNomina, value); }
        /// <summary>
        /// Untyped auto-property with no backing field, so it can hold any object and assigning it
        /// skips SetProperty.
        /// </summary>
        public object Context { get; set; }
        /// <summary>
        /// Integer code here, whereas NominaEmpleadoInfo.TipoDeContrato is a string, so copying
        /// between the two needs a conversion.
        /// </summary>
        int _TipoDeContrato;
        /// <summary>
        /// Type of the employee's contract, which says the concepts the contract must carry.
        /// </summary>
        public int TipoDeContrato { get => _TipoDeContrato; set => SetProperty(ref _TipoDeContrato, value); }
    }
    /// <summary>
    /// Although it derives from BaseModel, every property is a plain auto-property, so none of them
    /// goes through SetProperty.
    /// </summary>
    public class NominaEmpleadoInfo : Base.BaseModel
    {
        public decimal IdTercero { get; set; }
        public string TipoTrabajador { get; set; }
        public string SubTipoTrabajador { get; set; }
        public bool AltRiesgoPension { get; set; }
        public string TipoDocumentoIdentidad { get; set; }
        public string NumeroDocumentoIdentidad { get; set; }
        /// <summary>
        /// The name is kept in parts, and nothing here joins them, unlike the single Nombre of
        /// NominaLiteTemplate.
        /// </summary>
        public string PrimerApellido { get; set; }
        public string SegundoApellido { get; set; }
        public string PrimerNombre { get; set; }
        public string SegundoNombre { get; set; }
        public string OtrosNombres { get; set; }
        public string LugarTrabajoPais { get; set; }
        public string LugarTrabajoDepartamento { get; set; }
        public string LugarTrabajoCiudad { get; set; }
        public string DireccionLugarVivienda { get; set; }
        public bool SalarioIntegral { get; set; }
        public string TipoDeContrato { get; set; }
        public decimal SalarioBase { get; set; }
        public string CodigoTrabajador { get; set; }
        /// <summary>
        /// FechaIngreso and FechaNacimiento are non-nullable and read as DateTime.MinValue if never
        /// set, while FechaRetiro is nullable and stays null until assigned.
        /// </summary>
        public DateTime FechaIngreso { get; set; }
        public DateTime? FechaRetiro { get; set; }
        public string CodigoTurno { get; set; }
        public decimal ValorHora { get; set; }
        public DateTime FechaNacimiento { get; set; }
        public string Genero { get; set; }
        public string CuentaNomina { get; set; }
        /// <summary>
        /// Account type and payment method are bare integer codes; no enum is applied to them here.
        /// </summary>
        public int TipoCuenta { get; set; }
        public string DescripcionTurno { get; set; }
        public decimal HorasTurno { get; set; }
        public string NombreBanco { get; set; }
        public int MedioPago { get; set; }
    }
}
