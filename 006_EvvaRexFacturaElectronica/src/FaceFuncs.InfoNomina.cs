/*
 * Builds per-employee electronic payroll data (FACENominaInfo) from one of two sources: a payroll
 * Excel template, or payroll contracts, cycles and movements stored for a reporting period. Each
 * path resolves the employees by identity number and creates or loads a payroll document for each
 * one. It then groups that employee's detail lines and merges the validation state of the document
 * and of every detail into the info's EstadoValidar. Both paths first look up the module's
 * document type and stop when none is assigned. The Excel path throws in that case, and the
 * database path logs it and returns null. Helpers map contracts to employee data and write the
 * employee as a third party before the document is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO.Compression;
using System.Xml.Serialization;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using Dapper;
using System.Dynamic;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Enums;
using IvaTagsEnum = EvvaRex.Modelos.Shared.Enums.EvvaRexTags;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.CacheInfo;

using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using System.IO;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using System.Xml.XPath;
using EvvaRex.Recursos;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using System.Net.Mail;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Inventario;
using Microsoft.Win32;
using System.ServiceModel;
using EvvaRex.BussinessObjects.Nomina;
using UblSharp;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// Utilidades de factura electronica
    /// </summary>
    public static partial class FaceFuncs
    {

        

       

        public async static Task<FACENominaInfo> GetNominaInfo(string idDoc, DapperContext context)
        {
            FACENominaInfo nomInfo = new FACENominaInfo();
            return nomInfo;
        }




        /// <summary>
        /// Builds the payment block from the employee data: Forma is fixed to "1", and a blank bank
        /// name or account number becomes null. TipoCuenta 0 gives null, 1 gives "Ahorros", and any
        /// other value gives "Corriente".
        /// </summary>
        public static NominaIndividualTypePago GetPago(IFaceDoc doc)
        {
            return new NominaIndividualTypePago()
            {
                Forma = "1",
                Metodo = doc.NominaInfo.Tercero.MedioPago.ToString().Trim(),
                Banco = doc.NominaInfo.Tercero.NombreBanco.IsNullOrEmptyOrWhiteSpace()?null : doc.NominaInfo.Tercero.NombreBanco,
                TipoCuenta = doc.NominaInfo.Tercero.TipoCuenta==0?null : doc.NominaInfo.Tercero.TipoCuenta == 1 ? "Ahorros" : "Corriente",
                NumeroCuenta = doc.NominaInfo.Tercero.CuentaNomina.IsNullOrEmptyOrWhiteSpace() ? null : doc.NominaInfo.Tercero.CuentaNomina
            };
        }


        public static DateTime[] GetFechasPago(IFaceDoc doc)
        {
            // Copies the payment dates into a new array, so changes to the returned array do not
            // reach NominaInfo.FechasPago.
            return doc.NominaInfo.FechasPago.ToArray();
        }

        /// <summary>
        /// Returns null when the Excel file does not exist. Otherwise it returns one entry per
        /// distinct identity number in the template that matches an employee record, with every
        /// entry getting the same fechasPago list and period.
        /// </summary>
        public static async Task<List<FACENominaInfo>> GetInfoNominaFromExcel(string excelPath, int anio, int mes, DapperContext context, Modules idModulo, List<DateTime> fechasPago)
        {
            if (File.Exists(excelPath))
            {
                decimal horasBase = await Cache.GetParmAsync<decimal>("NomHorasBaseMes", context);
                List<NominaExcelTemplate> infoNomina = await ImportarPlantillaFromExcelSheetAsync(excelPath, new ProgresoTarea(), context);
                FACE_InfoEmpresa infoEmpresa = await Cache.GetAsync<FACE_InfoEmpresa>(0, context);

                var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)idModulo, context);

                // A module without a document type is a hard error here; the database path logs it
                // instead.
                if (modulo.IntIdDocumento.IsZeroOrNull()) throw new Exception(string.Format(Errors.DocsModuloSInAsignarIdDoc.Descripcion, modulo.IntIdModulo));

                using (var dpCx = Cx.Clone(context))
                {
                    List<FACENominaInfo> info = new List<FACENominaInfo>();
                    List<DetalleIncapacidades> incapaciadades = new List<DetalleIncapacidades>();

                    // Distinct keeps each identity number only once, even when the template has
                    // several rows for the same employee.
                    var tercerosNomina = infoNomina.Select(s => s.NumeroIdentificacion).Distinct().ToList();
                    List<NominaEmpleadoInfo> infoEmpleados = await GetInfoEmpleadosByDocumentoIdentidadAsync(tercerosNomina, dpCx);

                    foreach (var tercero in tercerosNomina)
                    {
                        // When the identity number has no employee record this is null, and the
                        // identity number is skipped.
                        var terceroActual = infoEmpleados.FirstOrDefault(x => x.NumeroDocumentoIdentidad == tercero);
                        if (terceroActual == null) continue;

                        // This can return null when creating the third party fails; those
                        // inconsistencies are then joined into terceroActual.EstadoValidar and
                        // Document stays null.
                        EngineDocument doc = await CrearActualizarTercero(terceroActual, idModulo, anio, mes, context);
                            
                        FACENominaInfo tercerInfo = new FACENominaInfo()
                        {
                            Tercero = terceroActual,
                            Empresa = infoEmpresa,
                            Detalle = GetDetalleNominaTerceroFromExcelAsync(infoNomina, tercero),
                            Document = doc,
                            FechasPago = fechasPago,
                            Mes = mes,
                            Anio = anio
                        };

                        // Merges each detail row's validation state into the employee entry, so
                        // callers only need to check tercerInfo.EstadoValidar.
                        tercerInfo.EstadoValidar.JoinSimple(tercerInfo.Detalle.Cast<IValidable>().ToList());

                        info.Add(tercerInfo);
                    }

                    return info;
                }

            }

            return null;
        }



        /// <summary>
        /// peridoReporte must start with a four-digit year followed by a two-digit month. The
        /// method returns null when the module has no document type or when either period check
        /// fails. It returns an empty list when validable already has inconsistencies, and
        /// otherwise one entry per employee in the period.
        /// </summary>
        public async static Task<List<FACENominaInfo>> GetInfoNominaFromEvvaRexAsync(IValidable validable, string peridoReporte, DapperContext context, decimal idTercero, Modules idModulo, NotificationInfo notification)
        {
            using (var dpCx = Cx.Clone(context))
            {
                List<FACENominaInfo> info = new List<FACENominaInfo>();
                // For "202403", anio is 2024 and mes is 3. A string shorter than six characters
                // makes Substring throw, and non-digits make int.Parse throw.
                int anio = int.Parse(peridoReporte.Substring(0, 4));
                int mes = int.Parse(peridoReporte.Substring(4, 2));
                var infoEmpresa = await Cache.GetAsync<FACE_InfoEmpresa>(0, context);
                var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)idModulo, context);

                if (modulo.IntIdDocumento.IsZeroOrNull())
                {
                    await NotificationLogFuncs.CreateLogAsync($"El modulo {idModulo} no tiene asignado un tipo de documento");
                    return null;
                }
                var contratos = await NominaFuncs.GetContratosPeriodoReporteAsync(peridoReporte, dpCx);

                List<Merlin_nm_CiclosDeNomina> ciclos = await NominaFuncs.GetCiclosPeriodoReporte(peridoReporte, dpCx);
                List<EvvaRex_NM_Nomina> movimiento = await NominaFuncs.GetDetalleNominaPeriodoReporteAsync(peridoReporte, dpCx);
                //Lista de contratos quedo ordenada por tercero
                List<string> tercerosNomina = ObtenerTercerosElectronicos(movimiento, contratos);

                //valido si se calcularon las incapacidades de los empleados del periodo
                if (!await ValidarIncapacidadesCalculadasAsync(peridoReporte, dpCx))
                {
                    return null;
                }

                //valido si las fechas de ingreso y retiro estan dentro del periodo reportado 
                if (!await ValidarFechasDeIngresoYRetiro(anio, mes, dpCx))
                {
                    return null;
                }

                List<NominaEmpleadoInfo> infoEmpleados = await GetInfoEmpleadosByDocumentoIdentidadAsync(tercerosNomina, dpCx);

                // Before anything is built, existing inconsistencies are saved on the
                // notification, which is switched to error. The empty list is returned so the
                // caller can tell this case from the null returns above.
                if (validable.EstadoValidar.TieneInconsistencias)
                {
                    await LocalNotificationFuncs.SaveChangesAsync
                            (
                                LocalNotificationFuncs.AddInconsistences(
                                                        LocalNotificationFuncs.ChangeToError(notification), validable)
                            );
                    return info;
                }

                // The detail is loaded once for the whole period and filtered per employee inside
                // the loop.
                var detalleNomina = await GetDetalleNominaAsync(validable, anio, mes, dpCx);

                foreach (var tercero in tercerosNomina)
                {
                    // First throws InvalidOperationException when no contract's trimmed
                    // StrNitUsuario equals the identity number.
                    var contrato = contratos.First(x => x.Merlin_Contratos.StrNitUsuario.Trim() == tercero);

                    string codigo = await TerceroFuncs.GetTipoIdFaceByTerIdAsync(validable,contrato.IdTercero, context);
                    // An inconsistency from the identification-type lookup saves the
                    // inconsistencies and stops the loop. The entries added so far are still
                    // returned.
                    if (validable.EstadoValidar.TieneInconsistencias)
                    {
                        await validable.GuardarInconsistenciasN();
                        break;
                    }

                    var terceroActual = infoEmpleados.FirstOrDefault(x => x.NumeroDocumentoIdentidad == tercero);

                    var ter = await TerceroFuncs.GetByIdAsync<Merlin_Contratos>(contrato.IdTercero, dpCx);
                    // The contract id is passed here, so the document is tied to this contract.
                    EngineDocument doc = await CreateNominaDocument(ter, anio, mes, context, idModulo, (int)modulo.IntIdDocumento,contrato.Id);
                        

                    FACENominaInfo tercerInfo = new FACENominaInfo()
                    {
                        Tercero = terceroActual,
                        Empresa = infoEmpresa,
                        Detalle = detalleNomina.Where(x => x.Identificacion == tercero).ToList(),
                        FechasPago = ciclos.Select(s => s.FechaDePago.Value).ToList(),
                        Document = doc,
                        Mes = mes,
                        Anio = anio
                    };
                    // Header, document and detail validation states are all merged, so one check
                    // on tercerInfo covers the whole employee entry.
                    tercerInfo.EstadoValidar.JoinSimple(doc.Header);
                    tercerInfo.EstadoValidar.JoinSimple(doc);
                    tercerInfo.EstadoValidar.JoinSimple(tercerInfo.Detalle.Cast<IValidable>().ToList());
                    info.Add(tercerInfo);
                }

                return info;
            }
        }

        /// <summary>
        /// Returna el detalle de la nomina de un tercero (empleado) para un periodo reportado
        /// </summary>
        /// <param name="idContrato">identificacion del contrato del tercero</param>
        /// <param name="periodoReporte">fecha en la que se genero o se calculo la nomina puede traer del mismo o varios meses de trabajo estos van hasta el 31 o 30 del mes</param>
        /// <param name="context"></param>
        /// <returns>Detalle del calculo de la nomina pais</returns>
        public async static Task<List<NominaDetalle>> GetDetalleNominaTerceroAsync(IValidable validable, decimal idContrato, string periodoReporte, DapperContext context)
        {
            // Loads the contract and its movements for the period on a cloned context, then
            // delegates the grouping to the overload below.
            using (var dpCx = Cx.Clone(context))
            {
                var contrato = await NominaFuncs.GetContratoByIdAsync(idContrato, dpCx);
                var mov = await
                    NominaFuncs.GetDetalleNominaPeriodoReporteContratoAsync(idContrato, periodoReporte, dpCx);

                return await GetDetalleNominaTerceroAsync(validable, contrato, mov, dpCx);
            }
        }

        public async static Task<List<NominaDetalle>> GetDetalleNominaTerceroAsync(IValidable validable, EvvaRex_NM_Contratos contrato, List<EvvaRex_NM_Nomina> movimiento, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var tiposDeConceptos =
                    await
                        dpCx.Select<EvvaRex_NM_TiposDeConceptos>()
                            .WithNoLock()
                            .ToListAsync();
                // Movements are grouped by contract, concept and the concept's electronic payroll
                // type, and each group becomes one NominaDetalle. First throws if a group's
                // IdNominaElectronica has no matching type of concept.
                List<NominaDetalle> tmpMov = movimiento
                    .Where(x => x.IdConcepto != 22 && x.IdConcepto != 23)//excluyo vacaciones se realiza por la opcion de agregar incapacidad
                    .GroupBy(g =>
                    new
                    {
                        g.IdContrato,
                        g.IdConcepto,
                        g.EvvaRex_NM_ConceptosDeNomina.IdNominaElectronica
                    })
                    .Select(s =>
                    {
                        return NominaDetalle.ConstructorDesdeGrupoMovimientoNomina(
                                s.Key.IdContrato,
                                tiposDeConceptos.First(x => x.Id == s.Key.IdNominaElectronica),
                                s.ToList(),
                                contrato,
                                contrato.Merlin_Contratos.StrNitUsuario.Trim()
                                );
                    }
                    ).ToList();

                // The concept check runs over the full movement list, including the concepts 22
                // and 23 left out of the grouping above.
                await ValidarConceptosEnElem_T(validable, movimiento);
                return tmpMov;
            }
        }

        /// <summary>
        /// Returns an empty NominaEmpleadoInfo when the identity-number check adds inconsistencies
        /// or when no work-location code is found. Only when a code is found is the object filled
        /// from the contract and geographic data.
        /// </summary>
        public async static Task<NominaEmpleadoInfo> GetInfoEmpleado(IValidable validable, EvvaRex_NM_Contratos contrato, FACE_InfoEmpresa infoEmpresa, NotificationInfo notification, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                List<EvvaRex_Sedes> sedes = await dpCx.Select<EvvaRex_Sedes>().WithNoLock()
                    .ToListAsync();

                NominaEmpleadoInfo tmpInfoEmpleado = new NominaEmpleadoInfo();
                await ValidarStrNitUsuario(contrato, validable);

                if (validable.EstadoValidar.TieneInconsistencias)
                {
                    return tmpInfoEmpleado;
                }

                string? codGeo = await ValidarLugarTrabajoAsync(contrato, infoEmpresa, sedes, validable);
                
                if (codGeo is not null)
                {
                    InfoGeo infogeo = await Funcs.GetInfoGeo(codGeo, dpCx);
                
                    // Inconsistencies are saved on the notification as an error, but the employee
                    // data is still built and returned.
                    if (validable.EstadoValidar.TieneInconsistencias)
                    {
                        await LocalNotificationFuncs.SaveChangesAsync
                        (
                            LocalNotificationFuncs.AddInconsistences(
                                                    LocalNotificationFuncs.ChangeToError(notification), validable)
                        );
                    }

                    tmpInfoEmpleado = new NominaEmpleadoInfo()
                    {
                        IdTercero = contrato.IdTercero,
                        TipoTrabajador =
                                EvvaRexTagsInfo.GetTagInfo((IvaTagsEnum)contrato.IdTagTipoEmpleado).Codigo,
                        SubTipoTrabajador =
                            EvvaRexTagsInfo.GetTagInfo((IvaTagsEnum)contrato.IdTagSubtipoEmpleado).Codigo,
                        MedioPago = await ValidarMedioPagoAsync(contrato, validable),
                        NumeroDocumentoIdentidad = contrato.Merlin_Contratos.StrNitUsuario.Trim(),
                        PrimerApellido = contrato.Merlin_Contratos.PrimerApellido,
                        SegundoApellido = contrato.Merlin_Contratos.SegundoApellido,
                        PrimerNombre = contrato.Merlin_Contratos.PrimerNombre,
                        SegundoNombre = contrato.Merlin_Contratos.SegundoNombre,
                        LugarTrabajoPais = infogeo.Pais,
                        LugarTrabajoDepartamento = infogeo.Departamento,
                        LugarTrabajoCiudad = infogeo.Departamento + infogeo.MunicipioCiudad,
                        DireccionLugarVivienda = contrato.Merlin_Contratos.StrDireccion.Trim(),
                        SalarioIntegral = contrato.SalarioIntegral,
                        TipoDeContrato = contrato.IdTipoContrato.ToString(),
                        FechaIngreso = contrato.FechaIngreso,
                        FechaRetiro = contrato.FechaRetiro,
                        CuentaNomina = contrato.CuentaBancaria,
                        TipoCuenta = Funcs.CodigoTipoCuentaBancariaToId(contrato.TipoCuentaBancaria),
                        HorasTurno = (decimal)contrato.EvvaRex_NM_TiposDeContrato.HorasBaseMes / 30
                    };
                }
                return tmpInfoEmpleado;
            }
        }

        /// <summary>
        /// Writes the employee as a natural-person third party with identification type CC, marked
        /// as employee and not client. It then creates that person's payroll document for the
        /// period. It returns null and copies the failure into i.EstadoValidar when the save
        /// reports inconsistencies.
        /// </summary>
        public async static Task<EngineDocument> CrearActualizarTercero(NominaEmpleadoInfo i, Modules idModulo, int anio, int mes, DapperContext context)
        {
            var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)idModulo, context);
            var idListaDefault = await Cache.GetParmAsync<int>("IntIdListaVentasPorDefecto", context);

            EvvaRex_Person newTerc = new EvvaRex_Person()
            {
                IntTipoPersona = (int)TipoPersona.Natural,
                IntIdTipoIdentificacion = (short)TiposIdentificacion.CC,
                StrNitUsuario = i.NumeroDocumentoIdentidad,
                PrimerApellido = i.PrimerApellido,
                SegundoApellido = i.SegundoApellido,
                PrimerNombre = i.PrimerNombre,
                FechaNacimiento= i.FechaNacimiento,
                SegundoNombre = i.SegundoNombre,
                IntIdSexo = i.Genero == "M" ? (int)Generos.Masculino : (int)Generos.Femenino,
                BitCliente = false,
                StrDireccion = i.DireccionLugarVivienda.IsNullOrEmptyOrWhiteSpace() ? await Cache.GetParmAsync<string>("StrDireccion", context) : i.DireccionLugarVivienda,
                StrCuentaBancariaProv = i.CuentaNomina,
                StrEmail = string.Empty,
                IntIdListaPrecios = idListaDefault,
                StrTelefono = string.Empty,
                StrTipoCuentaBancaria = Funcs.IdTipoCuentaBancariaToCodigo(i.TipoCuenta),
                BitEsContrato = false,
                BitEmpleado = true
            };

            // Only the fields returned by GetFieldsToUpdate are passed, along with the new record.
            var newTer = await TerceroFuncs.CreateFrom(newTerc, context, newTerc.GetFieldsToUpdate());

            if (newTer.EstadoValidar.TieneInconsistencias)
            {
                i.EstadoValidar.Join(newTer.EstadoValidar);
                return null;
            }

           // No contract id is passed, so the header's IdContratoNomina stays empty.
           return await CreateNominaDocument(newTer, anio, mes, context, idModulo, (int)modulo.IntIdDocumento, null);
        }
    }
}
