using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The employee's workplace for the payroll document (FaceFuncs.6's GetInfoEmpleado): the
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
    }
}
