/*
 * Maps payroll detail lines into the accrued-earnings sections of an individual payroll document,
 * and picks the web service endpoint URL for a given environment. Each Obtener helper filters the
 * detail list by the concept's tag. It returns null when no line matches (for vacations, when the
 * summed value is not above zero), so a caller can leave that section out. Amounts from matching
 * lines are summed and rounded to two decimals, and counts such as days to whole numbers.
 * TraerUrlFaceEndpoint reads the URL from cached parameters through a clone of the document's
 * context.
 */
using NetVips;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Common;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using QRCoder;
using Serilog.Context;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Xml.Serialization;
using UblSharp;
using UblSharp.CommonExtensionComponents;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        #region Nominas
        /*NO PONER MAS METODOS, SI ES NECESARIO PONER OTRO, CREAR UNA NUEVA CLASE DONDE VAYAN TODAS LAS CONSULTAS DE NOMINA E INVOCAR UN INSTANCIA
         DE ESA CLASE*/

        public static async Task<string> TraerUrlFaceEndpoint(IFaceDoc doc, Ambiente ambiente)
        {
            // Every cache and tag lookup below uses this clone, which is disposed when the method
            // returns.
            using var context = Cx.Clone(doc.Context);

            // Only the Habilitacion environment needs the company tag. ProduccionHabilitacion
            // reads FACE_UrlServiceEndPoint, and any other environment reads
            // FACE_UrlServiceHabEndPoint.
            if (ambiente != Ambiente.Habilitacion)
            {
                return ambiente == Ambiente.ProduccionHabilitacion
                    ? await Cache.GetParmAsync<string>("FACE_UrlServiceEndPoint", context, false)
                    : await Cache.GetParmAsync<string>("FACE_UrlServiceHabEndPoint", context, false);
            }

            // The cached company info supplies the company id used to look up the company's tag in
            // the electronic invoicing group.
            var infoE = await Cache.GetAsync<InfoEmpresa>("", context, false);
            var empresa = new Merlin_ParametrosEmpresa { IntIdEmpresa = infoE.IntIdEmpresa };

            var tagId = (await empresa.GetTagByGroup(EvvaRexTagsGroups.FacturacionElectronicaEmpresa, context)).IdTag;

            // Under Habilitacion, a company tagged Generico gets FACE_UrlServiceEndPoint, and any
            // other tag gets FACE_UrlServiceHabEndPoint.
            var urlKey = tagId == (int)FacturacionElectronicaEmpresa.Generico ? "FACE_UrlServiceEndPoint" : "FACE_UrlServiceHabEndPoint";
            return await Cache.GetParmAsync<string>(urlKey, context, false);
        }

        /// <summary>
        /// Gives one item per detail line tagged OtrosConceptos, with its description and its value
        /// rounded to two decimals.
        /// </summary>
        private static NominaIndividualTypeDevengadosOtroConcepto[] ObtenerOtrosConceptos(List<NominaDetalle> detDevengados)
        {
            var otrosConceptos = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.OtrosConceptos).ToList();
            // The list is created only when at least one line matches, so no matches give null
            // rather than an empty array.
            var lista = otrosConceptos.Count > 0 ? new List<NominaIndividualTypeDevengadosOtroConcepto>() : null;

            if (lista != null)
            {
                foreach (var detalle in otrosConceptos)
                {
                    lista.Add(new NominaIndividualTypeDevengadosOtroConcepto
                    {
                        DescripcionConcepto = detalle.DescripcionConcepto,
                        ConceptoS = Math.Round(detalle.Valor, 2)
                    });
                }
            }

            return lista?.ToArray();
        }

        private static NominaIndividualTypeDevengadosIncapacidad[] ObtenerIncapacidades(List<NominaDetalle> detDevengados)
        {
            var incapacidades = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.Incapacidad).ToList();
            // lista stays null only when nothing matches, and then the loop body never runs, so
            // the null list is never touched.
            var lista = incapacidades.Count == 0 ? null : new List<NominaIndividualTypeDevengadosIncapacidad>();

            foreach (var detalleIncapacidad in incapacidades)
            {
                // A detail with no disability log entries gives one item without dates. A detail
                // with log entries gives one item per entry, each with the share of the detail's
                // days and payment that its own dates span (an entry without dates counts one day).
                if (detalleIncapacidad.Incapacidades.ToList().Count == 0)
                {
                    lista.Add(new NominaIndividualTypeDevengadosIncapacidad
                    {
                        Cantidad = detalleIncapacidad.Dias.ToString("G0"),
                        Pago = Math.Round(detalleIncapacidad.Valor, 2),
                        Tipo = detalleIncapacidad.TipoIncapacidad.ToString()
                    });
                }
                else
                {
                    // Days an entry spans, counting both ends: 1 to 3 of a month gives 3. If
                    // either date is missing, the entry counts as 1.
                    decimal DiasBitacora(DetalleIncapacidades b) => b.FechaInicial.HasValue && b.FechaFinal.HasValue ? (b.FechaFinal.Value - b.FechaInicial.Value).Days + 1 : 1;
                    // The total of all entries' days is the divisor for each entry's share.
                    // Example: a detail of 10 days and 1000 paid, with entries spanning 3 and 2
                    // days, gives 6 days and 600, then 4 days and 400.
                    var diasBitacoras = detalleIncapacidad.Incapacidades.Sum(DiasBitacora);
                    // Each entry's share is rounded on its own, so the parts may not add back to
                    // the detail's totals. For example, 10 days over three one-day entries gives 3
                    // days each, 9 in total.
                    lista.AddRange(detalleIncapacidad.Incapacidades.ToList().Select(bitacora => new NominaIndividualTypeDevengadosIncapacidad
                    {
                        FechaInicio = bitacora.FechaInicial,
                        FechaFin = bitacora.FechaFinal,
                        Cantidad = Math.Round(detalleIncapacidad.Dias * DiasBitacora(bitacora) / diasBitacoras, 0).ToString("G0"),
                        Tipo = bitacora.TipoIncapacidad.ToString(),
                        Pago = Math.Round(detalleIncapacidad.Valor * DiasBitacora(bitacora) / diasBitacoras, 2)
                    }));
                }
            }

            return lista?.ToArray();
        }

        /// <summary>
        /// Builds the licences section when any line is tagged paid, unpaid or maternity/paternity
        /// leave, and returns null otherwise. AsignarLicenciaRemunerada and
        /// AsignarLicenciaNoRemunerada fill the paid and unpaid parts, and the local function below
        /// fills the maternity/paternity part.
        /// </summary>
        private static NominaIndividualTypeDevengadosLicencias ObtenerLicencias(List<NominaDetalle> detDevengados, IFaceDoc doc)
        {
            var licenciaR = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.LicenciaRemunerada).ToList();
            var licenciaNR = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.LicenciaNoRemunerada).ToList();
            var licenciaMP = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.Licenciamp).ToList();

            var lic = licenciaR.Count + licenciaNR.Count + licenciaMP.Count > 0 ? new NominaIndividualTypeDevengadosLicencias() : null;

            if (lic != null)
            {
                AsignarLicenciaRemunerada(lic, licenciaR);
                AsignarLicenciaNoRemunerada(lic, licenciaNR);
                AsignarLicenciaMaternidadPaternidad();
            }

            return lic;

            void AsignarLicenciaMaternidadPaternidad()
            {
                if (licenciaMP.Count > 0)
                {
                    lic.LicenciaMP = new[]
                    {
                        new NominaIndividualTypeDevengadosLicenciasLicenciaMP
                        {
                            // Days are the total hours divided by the employee's shift hours, then
                            // rounded: 48 hours with 8-hour shifts gives 6. Pago is the plain sum,
                            // without the two-decimal rounding the other sections apply.
                            Cantidad = Convert.ToInt32(Math.Round(licenciaMP.Sum(s => s.Horas) / doc.NominaInfo.Tercero.HorasTurno, 0)),
                            Pago = licenciaMP.Sum(s => s.Valor)
                        }
                    };
                }
            }
        }

        /// <summary>
        /// Merges all lines tagged Cesantias into one entry. Payment and interest are summed and
        /// rounded to two decimals.
        /// </summary>
        private static NominaIndividualTypeDevengadosCesantias ObtenerCesantias(List<NominaDetalle> detDevengados)
        {
            var cesantias = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.Cesantias).ToList();
            var resultado = cesantias.Count == 0 ? null : new NominaIndividualTypeDevengadosCesantias();

            if (resultado != null)
            {
                resultado.Pago = Math.Round(cesantias.Sum(s => s.Valor), 2);
                // The percentage is the lines' average, rounded to a whole number with halves
                // going to even: 10 and 11 average 10.5 and give 10.
                resultado.Porcentaje = Math.Round(cesantias.Average(s => s.Porcentaje));
                resultado.PagoIntereses = Math.Round(cesantias.Sum(s => s.ValorIntereses), 2);
            }

            return resultado;
        }

        /// <summary>
        /// Merges lines tagged Primas into one entry. Cantidad is the average of their days rather
        /// than the sum, rounded to a whole number, and Pago is the summed value to two decimals.
        /// </summary>
        private static NominaIndividualTypeDevengadosPrimas ObtenerPrimas(List<NominaDetalle> detDevengados)
        {
            var primas = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.Primas).ToList();
            var resultado = primas.Count == 0 ? null : new NominaIndividualTypeDevengadosPrimas();

            if (resultado != null)
            {
                resultado.Cantidad = Math.Round(primas.Average(s => s.Dias), 0);
                resultado.Pago = Math.Round(primas.Sum(s => s.Valor), 2);
            }

            return resultado;
        }

        /// <summary>
        /// Returns a single item holding both the salaried and the non-salaried bonus totals when
        /// either kind has a line. A kind with no lines sums to 0.
        /// </summary>
        private static NominaIndividualTypeDevengadosBonificacion[] ObtenerBonificaciones(List<NominaDetalle> detDevengados)
        {
            var salariales = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.BonificacionSalarial).ToList();
            var noSalariales = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.BonificacionNoSalarial).ToList();

            if (salariales.Count + noSalariales.Count > 0)
            {
                return new[]
                {
                    new NominaIndividualTypeDevengadosBonificacion
                    {
                        BonificacionS = Round2(salariales.Sum(s => s.Valor)),
                        BonificacionNS = Round2(noSalariales.Sum(s => s.Valor))
                    }
                };
            }

            return null;
        }

        /// <summary>
        /// Same shape as the bonuses: one item with both allowance totals, or null when neither
        /// kind has a line.
        /// </summary>
        private static NominaIndividualTypeDevengadosAuxilio[] ObtenerAuxilios(List<NominaDetalle> detDevengados)
        {
            var salariales = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.AuxilioSalarial).ToList();
            var noSalariales = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.AuxilioNoSalarial).ToList();

            if (salariales.Count + noSalariales.Count > 0)
            {
                return new[]
                {
                    new NominaIndividualTypeDevengadosAuxilio
                    {
                        AuxilioS = Round2(salariales.Sum(s => s.Valor)),
                        AuxilioNS = Round2(noSalariales.Sum(s => s.Valor))
                    }
                };
            }

            return null;
        }

        /// <summary>
        /// Here presence depends on the summed value, not the line count: lines whose values total
        /// zero or less give null.
        /// </summary>
        private static NominaIndividualTypeDevengadosVacaciones ObtenerVacaciones(List<NominaDetalle> detDevengados)
        {
            var totalVacacionesComunes = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.VacacionesComunes).ToList();
            var totalVacacionesCompens = detDevengados.Where(x => x.InfoConcepto.TagId == (int)NominaDevengados.VacacionesCompensadas).ToList();

            var vacaciones = totalVacacionesCompens.Sum(s => s.Valor) + totalVacacionesComunes.Sum(s => s.Valor) > decimal.Zero
                ? new NominaIndividualTypeDevengadosVacaciones()
                : null;

            if (vacaciones != null)
            {
                // Each kind goes to its own helper, which may receive an empty list when only the
                // other kind has lines.
                vacaciones.VacacionesComunes = ObtenerVacacionesComunes(totalVacacionesComunes);
                vacaciones.VacacionesCompensadas = ObtenerVacacionesCompensadas(totalVacacionesCompens);
            }

            return vacaciones;
        }

        #endregion

        /// <summary>
        /// Rounds to two decimals with halves going away from zero: 2.345 gives 2.35 and -2.345
        /// gives -2.35. The Math.Round calls above that give no mode round halves to even, where
        /// 2.345 gives 2.34.
        /// </summary>
        public static decimal Round2(decimal value)
        {
            return Math.Round(value, 2, MidpointRounding.AwayFromZero);
        }

    }
}
