/*
 * Turns payroll data into employee records and detail lines for electronic payroll. For rows read
 * from a payroll sheet, InfoTercerosNomina_x_NominaCalculada maps each row to an employee record,
 * looks up the workplace location and derives an hourly rate.
 * GetDetalleNominaTercerosNomina_x_NominaCalculada then uses that rate to turn one employee's rows
 * into earning and deduction lines, so the first method must run before the second. For contracts
 * stored in the database, GetEmpleadosYDetalle builds the same two lists through other helpers of
 * the class and puts the notification into an error state when the module has no document id.
 * ReportProfileToNotificationCenter marks a notification as an error, attaches the validation's
 * inconsistencies and saves it.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Builds one NominaEmpleadoInfo per sheet row and fills in its location and hourly rate.
        /// horasBase must not be zero, because decimal division by zero throws.
        /// </summary>
        public static async Task<List<NominaEmpleadoInfo>> InfoTercerosNomina_x_NominaCalculada(List<NominaExcelTemplate> infoNomina, decimal horasBase)
        {
            // A single connection is created here and shared by every location lookup in the loop
            // below.
            var dpCx = Cx.Default();
            // The mapping is per row, not per person, so an employee listed on several rows yields
            // several records. OtrosNombres is always left null, and LugarTrabajoPais temporarily
            // holds the sheet's workplace code until the loop replaces it.
            var infoTerceros = infoNomina.Select(s => new NominaEmpleadoInfo
            {
                TipoTrabajador = s.TipoTrabajador,
                SubTipoTrabajador = s.SubtipoTrabajador,
                AltRiesgoPension = s.AltoRiesgoPension,
                TipoDocumentoIdentidad = s.TipoIdentificacion,
                NumeroDocumentoIdentidad = s.NumeroIdentificacion,
                PrimerApellido = s.PrimerApellido,
                SegundoApellido = s.SegundoApellido,
                PrimerNombre = s.PrimerNombre,
                SegundoNombre = s.SegundoNombre,
                OtrosNombres = null,
                LugarTrabajoPais = s.CodigoLugarTrabajo,
                DireccionLugarVivienda = s.DireccionVivienda,
                SalarioIntegral = s.SalarioIntegral,
                TipoDeContrato = s.TipoContrato,
                SalarioBase = s.SalBasico,
                FechaIngreso = s.FechaIngreso,
                FechaRetiro = s.FechaRetiro,
                Genero = s.Genero,
                CuentaNomina = s.Cuenta,
                TipoCuenta = s.TipoCuenta,
                NombreBanco = s.Banco,
                MedioPago = s.MedioPago,
                HorasTurno = s.HorasTurno
            }).ToList();

            // The lookups are awaited one after another on the shared connection, so records are
            // completed in list order.
            foreach (var tercero in infoTerceros)
            {
                // The workplace code from the sheet is read here, before the next line overwrites
                // LugarTrabajoPais with the resolved country. Swapping the two lines would send
                // the country instead of the code to the lookup.
                var geo = await Funcs.GetInfoGeo(tercero.LugarTrabajoPais, dpCx);
                tercero.LugarTrabajoPais = geo.Pais;
                tercero.LugarTrabajoDepartamento = geo.Departamento;
                tercero.LugarTrabajoCiudad = geo.MunicipioCiudad;
                // Example: a SalarioBase of 1,300,000 with horasBase 240 gives a ValorHora of
                // about 5416.67. The value is not rounded here, and every hour-based line below
                // multiplies by it.
                tercero.ValorHora = tercero.SalarioBase / horasBase;

            }
            return infoTerceros;
        }

        /// <summary>
        /// Collects the earning and deduction lines for one employee. It reads
        /// infoTercero.ValorHora and HorasTurno, so infoTercero should come from
        /// InfoTercerosNomina_x_NominaCalculada.
        /// </summary>
        public static List<NominaDetalle> GetDetalleNominaTercerosNomina_x_NominaCalculada(NominaEmpleadoInfo infoTercero, List<NominaExcelTemplate> infoNomina)
        {
            var detalle = new List<NominaDetalle>();

            // Rows are matched by identification number. If no row matches, the loop does nothing
            // and an empty list is returned.
            var registros = infoNomina.Where(x => x.NumeroIdentificacion == infoTercero.NumeroDocumentoIdentidad);

            // Each matching row appends its own full set of lines. Two rows for the same person
            // therefore give two health, two pension and two transport-aid lines.
            foreach (var registro in registros)
            {
                // The call order fixes the order of lines in detalle: earnings first, then
                // deductions. The local functions below capture detalle and infoTercero.
                BasicoDetalle(registro);
                HoraRecargoNocturno(registro);
                HoraExtraDiurna(registro);
                HoraExtraNocturna(registro);
                HoraRecargoDominicalFestivoDiurna(registro);
                HoraRecargoDominicalFestivoNocturna(registro);
                HoraExtraDominicalFestivoDiurna(registro);
                HoraExtraDominicalFestivoNocturna(registro);
                IncapacidadComun(registro);
                IncapacidadProfesional(registro);
                IncapacidadLaboral(registro);

                VacacionesDisfrutadas(registro);
                VacacionesCompensadas(registro);

                OtrosIngresos(registro);
                Cesantias(registro);
                Primas(registro);
                AuxilioTransporte(registro);


                //Deducciones            
                Salud(registro);
                PensionTrabajador(registro);
                Prestamos(registro);
                Libranzas(registro);
                OtrasDeducciones(registro);
                Embargos(registro);

                // Adds a single earning line for the other-income amount, with no interest, and
                // only when that amount is positive.
                void OtrosIngresos(NominaExcelTemplate registro)
                {
                    if (registro.OtrosIngresos > 0)
                    {
                        var otrosConceptos = CreateDevengadoPagoTercero(registro.OtrosIngresos, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.OtrosConceptos));
                        detalle.Add(otrosConceptos);
                    }
                }

                // registro.Basico is passed as the hours argument. The line's Horas therefore
                // holds it, and its Valor is Basico times ValorHora, rounded to two decimals. The
                // line is flagged with Basico = true.
                void BasicoDetalle(NominaExcelTemplate registro)
                {
                    var salarioBasico = registro.Basico;

                    if (salarioBasico > 0)
                    {
                        var salarioBasicoDetalle = CreateDevengadoDetalleTiempo(salarioBasico, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.SalarioBasico));
                        salarioBasicoDetalle.Basico = true;
                        detalle.Add(salarioBasicoDetalle);
                    }
                }

                void HoraRecargoNocturno(NominaExcelTemplate registro)
                {
                    if (registro.HRN > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HRN, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasRecargoNocturno));
                        horaDetalle.PorcentajeRecargo = 35.00m;
                        // Only the 35% surcharge is paid here, not the hour itself. Example: 4
                        // hours at 5416.67 gives 5416.67 × 4 × 0.35 ≈ 7583.33, which rounds to
                        // 7583. Math.Round with no digits argument rounds to a whole number, with
                        // midpoints going to the even value.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;

                        detalle.Add(horaDetalle);
                    }
                }

                void HoraExtraDiurna(NominaExcelTemplate registro)
                {
                    if (registro.HED > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HED, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasExtrasDiurnas));
                        horaDetalle.PorcentajeRecargo = 25.00m;
                        // Unlike the night surcharge, this formula includes the hour itself
                        // (factor 1.25). Example: 2 hours at 5416.67 gives about 13541.67, which
                        // rounds to 13542.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void HoraExtraNocturna(NominaExcelTemplate registro)
                {
                    if (registro.HEN > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HEN, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasExtrasNocturnas));
                        horaDetalle.PorcentajeRecargo = 75.00m;
                        // The factor is 1.75, so each night overtime hour pays the base rate plus
                        // 75%.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void HoraRecargoDominicalFestivoDiurna(NominaExcelTemplate registro)
                {
                    if (registro.HRDDF > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HRDDF, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasRecargoDominicalesDiurnasFestivas));
                        horaDetalle.PorcentajeRecargo = 75.00m;
                        // Sunday and holiday daytime surcharge hours use factor 1.75, so they
                        // include the base hour, unlike HoraRecargoNocturno.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void HoraRecargoDominicalFestivoNocturna(NominaExcelTemplate registro)
                {
                    if (registro.HRNDF > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HRNDF, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasRecargoNocturnoDominicalFestivo));
                        horaDetalle.PorcentajeRecargo = 110.00m;
                        // The factor is 2.10. Example: 1 hour at 5416.67 gives about 11375.00.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void HoraExtraDominicalFestivoDiurna(NominaExcelTemplate registro)
                {
                    if (registro.HEDDF > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HEDDF, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasExtrasDominicalesDiurnasFestivas));
                        horaDetalle.PorcentajeRecargo = 100.00m;
                        // The factor is 2.00, so each hour is paid at double the base rate.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void HoraExtraDominicalFestivoNocturna(NominaExcelTemplate registro)
                {
                    if (registro.HENDF > 0)
                    {
                        var horaDetalle = CreateDevengadoDetalleTiempo(registro.HENDF, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.HorasExtrasNocturasDominicalesFestivas));
                        horaDetalle.PorcentajeRecargo = 150.00m;
                        // The factor is 2.50, the highest of the hour concepts here.
                        horaDetalle.Valor = Math.Round(infoTercero.ValorHora * horaDetalle.Horas * (1 + horaDetalle.PorcentajeRecargo / 100));
                        horaDetalle.ValorTotal = horaDetalle.Valor + horaDetalle.ValorIntereses;
                        detalle.Add(horaDetalle);
                    }
                }

                void IncapacidadComun(NominaExcelTemplate registro)
                {
                    if (registro.IncapComun > 0)
                    {
                        // The sheet value is multiplied by the shift length to get hours. Example:
                        // 3 × HorasTurno 8 = 24 hours, valued at 24 × ValorHora and rounded to two
                        // decimals.
                        var val = registro.IncapComun * infoTercero.HorasTurno;
                        var horaDetalle = CreateDevengadoDetalleTiempo(val, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.Incapacidad));
                        horaDetalle.Incapacidades = new List<DetalleIncapacidades>
                        {
                            new DetalleIncapacidades
                            {
                                // All three kinds of incapacity share the Incapacidad concept tag.
                                // Only this single DetalleIncapacidades entry tells them apart,
                                // through TipoIncapacidad.
                                Tercero = infoTercero.NumeroDocumentoIdentidad,
                                TipoIncapacidad = Convert.ToInt32(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Comun).Codigo)
                            }
                        };
                        detalle.Add(horaDetalle);
                    }
                }

                void IncapacidadProfesional(NominaExcelTemplate registro)
                {
                    if (registro.IncapProfesional > 0)
                    {
                        // Same conversion as the common incapacity, sheet value × HorasTurno. It
                        // differs only in the type code attached below.
                        var val = registro.IncapProfesional * infoTercero.HorasTurno;
                        var horaDetalle = CreateDevengadoDetalleTiempo(val, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.Incapacidad));
                        horaDetalle.Incapacidades = new List<DetalleIncapacidades>
                        {
                            new DetalleIncapacidades
                            {
                                Tercero = infoTercero.NumeroDocumentoIdentidad,
                                TipoIncapacidad = Convert.ToInt32(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Profesional).Codigo)
                            }
                        };
                        detalle.Add(horaDetalle);
                    }
                }

                void IncapacidadLaboral(NominaExcelTemplate registro)
                {
                    if (registro.IncapLaboral > 0)
                    {
                        // Same conversion again, sheet value × HorasTurno, tagged with the laboral
                        // incapacity type.
                        var val = registro.IncapLaboral * infoTercero.HorasTurno;
                        var horaDetalle = CreateDevengadoDetalleTiempo(val, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.Incapacidad));
                        horaDetalle.Incapacidades = new List<DetalleIncapacidades>
                        {
                            new DetalleIncapacidades
                            {
                                Tercero = infoTercero.NumeroDocumentoIdentidad,
                                TipoIncapacidad = Convert.ToInt32(EvvaRexTagsInfo.GetTagInfo(Tags.TipodeIncapacidad.Laboral).Codigo)
                            }
                        };
                        detalle.Add(horaDetalle);
                    }
                }

                void VacacionesDisfrutadas(NominaExcelTemplate registro)
                {
                    if (registro.Vacaciones > 0)
                    {
                        // The amount comes straight from the sheet rather than from hours. Dias is
                        // copied from DiasVacaciones.
                        var vacaciones = CreateDevengadoPagoTercero(registro.Vacaciones, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.VacacionesComunes));
                        vacaciones.Dias = registro.DiasVacaciones;
                        detalle.Add(vacaciones);
                    }
                }

                void VacacionesCompensadas(NominaExcelTemplate registro)
                {
                    if (registro.VacacCompensandas > 0)
                    {
                        // Like enjoyed vacations, but under the compensated-vacations tag, with
                        // its own day count.
                        var vacacionesComp = CreateDevengadoPagoTercero(registro.VacacCompensandas, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.VacacionesCompensadas));
                        vacacionesComp.Dias = registro.DiasVacacCompensandas;
                        detalle.Add(vacacionesComp);
                    }
                }

                void Cesantias(NominaExcelTemplate registro)
                {
                    //Cesantias
                    if (registro.Cesantias > 0)
                    {
                        // The interest amount is passed in as ValorIntereses, so ValorTotal
                        // includes it. Example: 1,000,000 plus 120,000 gives a ValorTotal of
                        // 1,120,000.
                        var Cesantias = CreateDevengadoPagoTercero(registro.Cesantias, registro.InteresesCesantias, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.Cesantias));
                        // Porcentaje is always set to 12 here, whatever the sheet's interest
                        // amount is.
                        Cesantias.Porcentaje = 12;
                        detalle.Add(Cesantias);
                    }
                }

                void Primas(NominaExcelTemplate registro)
                {
                    //Prima legal
                    if (registro.PrimaLegal > 0)
                    {
                        // Dias comes from CantidadDiasPrimaLegal. No line is added when the prima
                        // amount is zero or negative.
                        var primaLegal = CreateDevengadoPagoTercero(registro.PrimaLegal, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.Primas));
                        primaLegal.Dias = registro.CantidadDiasPrimaLegal;
                        detalle.Add(primaLegal);

                    }
                }

                void AuxilioTransporte(NominaExcelTemplate registro)
                {
                    // Unlike the other earnings, there is no positive check here. A transport-aid
                    // line is added for every row, even when AuxTpte is 0.
                    var auxTte = CreateDevengadoPagoTercero(registro.AuxTpte, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDevengados.AuxilioTransporte));
                    detalle.Add(auxTte);
                }

                // A health line is always added. A positive EPS amount is recorded with Porcentaje
                // 4; otherwise a line with value 0 and Porcentaje 0 is added.
                void Salud(NominaExcelTemplate registro)
                {
                    //Fondo Salud
                    if (registro.EPS > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.EPS, 4, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.DeduccionesSalud)));
                    else
                        detalle.Add(CreateDeduccionPagoTerceros(0, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.DeduccionesSalud)));

                }

                // Same rule as Salud: a positive amount gets Porcentaje 4, otherwise a zero line
                // is still added.
                void PensionTrabajador(NominaExcelTemplate registro)
                {
                    //Pension trabajador
                    if (registro.Pension > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.Pension, 4, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.FondoPension)));
                    else
                        detalle.Add(CreateDeduccionPagoTerceros(0, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.FondoPension)));
                }

                // Not called: the sheet's Pension is the employee's deduction, which PensionTrabajador
                // already adds; the employer's share is no deduction from the employee.
                void PensionEmpleador(NominaExcelTemplate registro)
                {
                    //Pension empleador
                    if (registro.Pension > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.Pension, 4, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.FondoPension)));
                    else
                        detalle.Add(CreateDeduccionPagoTerceros(0, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.FondoPension)));

                }

                // Loans, libranzas, other deductions and garnishments are only added when
                // positive, each with Porcentaje 0.
                void Prestamos(NominaExcelTemplate registro)
                {
                    //Prestamos
                    if (registro.Prestamo > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.Prestamo, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.Deuda)));
                }

                void Libranzas(NominaExcelTemplate registro)
                {
                    //Libranza
                    if (registro.Libranza > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.Libranza, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.Libranzas)));
                }

                void OtrasDeducciones(NominaExcelTemplate registro)
                {
                    //Otras deducciones
                    if (registro.OtrasDeducciones > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.OtrasDeducciones, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.OtrasDeducciones)));
                }

                void Embargos(NominaExcelTemplate registro)
                {
                    //Embargo
                    if (registro.DeduccionPorEmbargo > 0)
                        detalle.Add(CreateDeduccionPagoTerceros(registro.DeduccionPorEmbargo, 0, EvvaRexTagsInfo.GetTagInfo(Tags.NominaDeducciones.EmbargoFiscal)));
                }
            }

            // Builds an hour-based earning line whose Valor is the hours times ValorHora, rounded
            // to two decimals. The callers for extra and surcharge hours replace this Valor with
            // their own whole-number amount.
            NominaDetalle CreateDevengadoDetalleTiempo(decimal horas, TagInfo tag)
            {
                var nuevoDetalle = new NominaDetalle
                {
                    Identificacion = infoTercero.NumeroDocumentoIdentidad,
                    CodigoConcepto = tag.Codigo,
                    DescripcionConcepto = tag.TagName,
                    EsDevengado = true,
                    Horas = horas,
                    Valor = Math.Round(horas * infoTercero.ValorHora, 2),
                    InfoConcepto = tag
                };
                // ValorTotal is computed here. The hour functions reassign Valor after this
                // call and compute ValorTotal again.
                nuevoDetalle.ValorTotal = nuevoDetalle.Valor + nuevoDetalle.ValorIntereses;
                return nuevoDetalle;
            }

            // Builds an amount-based earning line with Horas set to 0. Both amounts are rounded to
            // two decimals before ValorTotal is summed, so the total is the sum of the rounded
            // parts.
            NominaDetalle CreateDevengadoPagoTercero(decimal valor, decimal intereses, TagInfo tag)
            {
                var nuevoDetalle = new NominaDetalle
                {
                    Identificacion = infoTercero.NumeroDocumentoIdentidad,
                    CodigoConcepto = tag.Codigo,
                    DescripcionConcepto = tag.TagName,
                    EsDevengado = true,
                    Horas = 0,
                    Valor = Math.Round(valor, 2),
                    ValorIntereses = Math.Round(intereses, 2),
                    InfoConcepto = tag
                };
                nuevoDetalle.ValorTotal = nuevoDetalle.Valor + nuevoDetalle.ValorIntereses;
                return nuevoDetalle;
            }

            // Builds a deduction line with EsDevengado set to false. Unlike the two earning
            // builders, it assigns neither Horas nor ValorTotal.
            NominaDetalle CreateDeduccionPagoTerceros(decimal valor, decimal porcentaje, TagInfo tag)
            {
                return new NominaDetalle
                {
                    Identificacion = infoTercero.NumeroDocumentoIdentidad,
                    CodigoConcepto = tag.Codigo,
                    DescripcionConcepto = tag.TagName,
                    EsDevengado = false,
                    Valor = Math.Round(valor, 2),
                    Porcentaje = porcentaje,
                    InfoConcepto = tag
                };
            }

            // The lines for all of this employee's rows are returned together in a single list.
            return detalle;
        }

        public static async Task ReportProfileToNotificationCenter(decimal idTercero, IValidable validable, NotificationInfo notification)
        {
            // The calls nest from the inside out: the notification is switched to error, the
            // validation's inconsistencies are added to it, and the result is saved.
            await LocalNotificationFuncs.SaveChangesAsync(
                LocalNotificationFuncs.AddInconsistences(
                    LocalNotificationFuncs.ChangeToError(notification)
                    , validable
                    )
                );
        }

        /// <summary>
        /// Builds the employee records and detail lines from stored contracts and their payroll
        /// movements, reporting a missing module document id through the notification.
        /// </summary>
        public static async Task<(List<NominaEmpleadoInfo>, List<NominaDetalle>)> GetEmpleadosYDetalle(List<EvvaRex_NM_Contratos> contratos, Modelos.Shared.FACE.FACE_InfoEmpresa infoEmpresa, decimal idTercero, NotificationInfo notification, List<EvvaRex_NM_Nomina> movimiento, Merlin_ParametrosEmpresa_x_Modulo modulo, IValidable validable, DapperContext dpCx)
        {
            var rtta = contratos.Select(s => s.Merlin_Contratos.StrNitUsuario.Trim()).Distinct().ToList();
            if (idTercero != 0)
                rtta = contratos.Where(x => x.IdTercero == idTercero).Select(s => s.Merlin_Contratos.StrNitUsuario.Trim()).Distinct().ToList();

            var infoEmpleados = new List<NominaEmpleadoInfo>();
            // If the validation already holds inconsistencies, two empty lists are returned before
            // any employee or detail lookup runs, and the notification is not touched.
            if (validable.EstadoValidar.TieneInconsistencias)
            {
                return (infoEmpleados, new List<NominaDetalle>());
            }

            // One employee record is added per contract, not per person, awaited in contract order
            // with the shared connection.
            foreach (var contrato in contratos)
            {
                infoEmpleados.Add(await GetInfoEmpleado(validable, contrato, infoEmpresa, notification, dpCx));
            }

            var detalleNomina = new List<NominaDetalle>();

            foreach (var contrato in contratos)
            {
                // Each contract receives only the movements whose IdContrato matches its Id. A
                // contract with no movements gets an empty list.
                List<EvvaRex_NM_Nomina> mov = movimiento.Where(x => x.IdContrato == contrato.Id).ToList();
                detalleNomina.AddRange(await GetDetalleNominaTerceroAsync(validable, contrato, mov, dpCx));
            }

            // GetValueOrDefault turns a null id into 0, so both a missing id and a non-positive
            // one take this branch. The two lists are still returned afterwards.
            if (modulo.IntIdDocumento.GetValueOrDefault() <= 0)
            {
                // The module id is inserted into the error description's format string.
                string txt = string.Format(Errors.DocsModuloSInAsignarIdDoc.Descripcion, modulo.IntIdModulo);
                // The calls nest from the inside out: the notification is switched to error, its
                // worker is disabled, and its description is replaced with txt before the changes
                // are saved.
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.DisableWorker(LocalNotificationFuncs.ChangeToError(notification)), txt));
            }

            return (infoEmpleados, detalleNomina);
        }
    }
}
