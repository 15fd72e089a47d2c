using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The employee's workplace for the payroll document (FaceFuncs.InfoNomina's GetInfoEmpleado): the
        /// geographic code of the contract's branch (sede laboral), or the company's when the
        /// contract names none. A branch without a geographic code is reported and gives null.
        /// </summary>
        static Task<string> ValidarLugarTrabajoAsync(EvvaRex_NM_Contratos contrato, FACE_InfoEmpresa infoEmpresa, List<EvvaRex_Sedes> sedes, IValidable validable)
        {
            var sede = contrato.IdSedeLaboral == null ? null : sedes.FirstOrDefault(x => x.Id == contrato.IdSedeLaboral);
            if (sede == null) return Task.FromResult(infoEmpresa.StrCodigoGeo?.Trim());
            bool sinGeo = sede.CodigoGeo.IsNullOrEmptyOrWhiteSpace();
            validable.EstadoValidar.HandleError(sinGeo, Errors.NOMINA_SucursalSinUbicacionGeografica,
                new object[] { sede.Descripcion?.Trim(), contrato.Merlin_Contratos?.StrNombreUsuario?.Trim() });
            return Task.FromResult(sinGeo ? null : sede.CodigoGeo.Trim());
        }

        /// <summary>
        /// DIAN's code of the contract's payment method (its PaymentMeanFaceCode tag), as the
        /// invoice's payment means take it; an untagged method is reported and gives 0.
        /// </summary>
        static async Task<int> ValidarMedioPagoAsync(EvvaRex_NM_Contratos contrato, IValidable validable)
        {
            var tag = await EvvaRex.BussinessObjects.DataRepository.Tags.TagExtensions.GetTagByGroup(TipoEntidadEtiquetable.MedioDePago, contrato.IdMedioDePago, EvvaRexTagsGroups.PaymentMeanFaceCode);
            if (tag is null)
            {
                validable.EstadoValidar.AddInconsistencia("", Recursos.Lenguaje.Errores.FACE_MedioDePagoSinEtiquetar + " (" + contrato.IdMedioDePago.ToString().Trim() + ")");
                return 0;
            }
            return int.TryParse(tag.Codigo?.Trim(), out int codigo) ? codigo : 0;
        }

        /// <summary>
        /// The employee's identification goes to DIAN as the third party's is kept: required, and
        /// letters, digits and spaces only (TerceroFuncs.IdentificationData's rules).
        /// </summary>
        static Task ValidarStrNitUsuario(EvvaRex_NM_Contratos contrato, IValidable validable)
        {
            string nit = contrato.Merlin_Contratos?.StrNitUsuario;
            validable.EstadoValidar.HandleError(nit.IsNullOrEmptyOrWhiteSpace(), Errors.VALIDATING_Ter_IdentificacionRequerida);
            validable.EstadoValidar.HandleError(!Regex.IsMatch(nit ?? string.Empty, "^[a-zA-Z0-9 ]*$"), Errors.VALIDATING_Ter_IdentificacionCaracteresEspeciales, new object[] { nit });
            return Task.CompletedTask;
        }

        /// <summary>
        /// True when every contract paid in the reporting month was in force in it: entered by the
        /// month's last day and not retired before its first.
        /// </summary>
        static async Task<bool> ValidarFechasDeIngresoYRetiro(int anio, int mes, DapperContext dpCx)
        {
            var desde = new DateTime(anio, mes, 1);
            var hasta = desde.AddMonths(1).AddDays(-1);
            var contratos = await NominaFuncs.GetContratosPeriodoReporteAsync($"{anio}{mes:00}", dpCx);
            return contratos.All(c => c.FechaIngreso.Date <= hasta && (c.FechaRetiro == null || c.FechaRetiro.Value.Date >= desde));
        }

        /// <summary>
        /// Every payroll concept moved in the period must carry its electronic-payroll concept type
        /// (IdNominaElectronica), or its lines cannot go to DIAN; each untyped concept is reported
        /// once.
        /// </summary>
        static Task ValidarConceptosEnElem_T(IValidable validable, List<EvvaRex_NM_Nomina> movimiento)
        {
            var sinTipo = movimiento.Select(x => x.EvvaRex_NM_ConceptosDeNomina)
                .Where(c => c != null && c.IdNominaElectronica == 0)
                .GroupBy(c => c.Id).Select(g => g.First());
            foreach (var concepto in sinTipo)
            {
                validable.EstadoValidar.HandleError(true, Errors.FACE_SinEtiquetar,
                    new object[] { concepto.Nombre?.Trim(), concepto.Id, nameof(EvvaRex_NM_ConceptosDeNomina.IdNominaElectronica) });
            }
            return Task.CompletedTask;
        }
    }
}
