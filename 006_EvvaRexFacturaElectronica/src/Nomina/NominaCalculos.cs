using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Nomina;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Electronic payroll document state that the period builders fill by reference.
    /// </summary>
    public partial class FACE_DocNominaElectronica
    {
        /// <summary>The document being built and the period section of its worker.</summary>
        internal struct trabajador
        {
            public IFaceDoc doc;
            public NominaIndividualTypePeriodo perido;
        }
    }

    public static partial class FaceFuncs
    {
        /// <summary>Paid and unpaid leave rows and the leaves section they fill.</summary>
        internal struct Devengados
        {
            public List<NominaDetalle> licenciaR;
            public List<NominaDetalle> licenciaNR;
            public NominaIndividualTypeDevengadosLicencias lic;
        }

        /// <summary>Common and compensated vacation rows.</summary>
        internal struct DevengadosVacaciones
        {
            public List<NominaDetalle> totalVacacionesComunes;
            public List<NominaDetalle> totalVacacionesCompens;
        }

        /// <summary>The deduction rows of one employee.</summary>
        internal struct Deducciones
        {
            public List<NominaDetalle> detDeducciones;
        }

        /// <summary>The deduction rows and the deductions section they fill.</summary>
        internal struct DeduccionesCalculo
        {
            public List<NominaDetalle> detDeducciones;
            public NominaIndividualTypeDeducciones deducciones;
        }

        /// <summary>The basic salary line and the "other earnings" line that takes hours from it.</summary>
        internal struct Bonificaciones_Auxilios_Salario
        {
            public NominaDetalle basico;
            public NominaDetalle otrosDevengados;
        }

        /// <summary>The "other earnings" line being built and the basic salary line it takes hours from.</summary>
        internal struct OtrosDevengadosCalculo
        {
            public NominaDetalle otrosDevengados;
            public NominaDetalle basico;
        }

        /// <summary>
        /// Moves the given hours, and their share of the value rounded to whole units, from the
        /// basic salary line to the "other earnings" line; the totals of the two stay the same.
        /// Nothing moves without a basic line or with no basic hours.
        /// </summary>
        static void HazPorLaCausa(decimal horas, ref OtrosDevengadosCalculo c)
        {
            if (c.basico == null || c.basico.Horas == 0) return;
            decimal valor = Math.Round(c.basico.Valor / c.basico.Horas * horas, 0);
            c.basico.Horas -= horas;
            c.basico.Valor -= valor;
            c.otrosDevengados.Horas += horas;
            c.otrosDevengados.Valor += valor;
        }

        /// <summary>
        /// The basic hours that do not make up a whole shift: the days worked are the basic hours
        /// divided by the shift hours, and the rest goes to other earnings. No shift gives 0.
        /// </summary>
        static decimal CalculaHorasTurno(decimal horasBasico, decimal horasTurno)
        {
            return horasTurno == 0 ? 0 : horasBasico % horasTurno;
        }

        /// <summary>One paid-leave entry with the summed days (rounded) and payment of the rows.</summary>
        static void AsignarLicenciaRemunerada(NominaIndividualTypeDevengadosLicencias lic, List<NominaDetalle> licenciaR)
        {
            if (licenciaR.Count == 0) return;
            lic.LicenciaR = new[]
            {
                new NominaIndividualTypeDevengadosLicenciasLicenciaR { Cantidad = Convert.ToInt32(Math.Round(licenciaR.Sum(s => s.Dias), 0)), Pago = licenciaR.Sum(s => s.Valor) }
            };
        }

        /// <summary>One unpaid-leave entry with the summed days (rounded); it carries no payment.</summary>
        static void AsignarLicenciaNoRemunerada(NominaIndividualTypeDevengadosLicencias lic, List<NominaDetalle> licenciaNR)
        {
            if (licenciaNR.Count == 0) return;
            lic.LicenciaNR = new[]
            {
                new NominaIndividualTypeDevengadosLicenciasLicenciaNR { Cantidad = Convert.ToInt32(Math.Round(licenciaNR.Sum(s => s.Dias), 0)) }
            };
        }

        /// <summary>
        /// One common-vacation entry: the payment of the rows and the average of their days; none
        /// when the rows pay nothing.
        /// </summary>
        static NominaIndividualTypeDevengadosVacacionesVacacionesComunes[] ObtenerVacacionesComunes(List<NominaDetalle> vacaciones)
        {
            if (vacaciones.Sum(s => s.Valor) == decimal.Zero) return null;
            return new[]
            {
                new NominaIndividualTypeDevengadosVacacionesVacacionesComunes { Pago = Math.Round(vacaciones.Sum(s => s.Valor), 2), Cantidad = Convert.ToInt32(Math.Round(vacaciones.Average(s => s.Dias), 0)) }
            };
        }

        /// <summary>The same for compensated vacations.</summary>
        static NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas[] ObtenerVacacionesCompensadas(List<NominaDetalle> vacaciones)
        {
            if (vacaciones.Sum(s => s.Valor) == decimal.Zero) return null;
            return new[]
            {
                new NominaIndividualTypeDevengadosVacacionesVacacionesCompensadas { Pago = Math.Round(vacaciones.Sum(s => s.Valor), 2), Cantidad = Convert.ToInt32(Math.Round(vacaciones.Average(s => s.Dias), 0)) }
            };
        }
    }
}
