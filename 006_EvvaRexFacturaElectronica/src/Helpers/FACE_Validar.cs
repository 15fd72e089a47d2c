/*
 * Runs pre-checks for electronic invoicing and returns their findings as an EstadoProceso instead
 * of throwing. One check passes tax-tag classification to Funcs on a cloned connection. The other
 * reads certificate settings from the parameter cache and records each missing one.
 */
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public static class FACE_Validar
    {
        #region base

        public static async Task<EstadoProceso> VerificarClasificacionImpuestos(List<decimal> impuestos, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();

            // The clone is disposed at the end of the using block, which leaves the caller's
            // context open.
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Whatever the tag check reports is merged under the General group.
                estado.JoinSimple(await Funcs.AreItemsTagedByGroup(impuestos, EvvaRexTagsGroups.Impuestos, true, dpCx), GrupoInconsistencias.General);
            }

            return estado;
        }

        public static async Task<EstadoProceso> VerificarRequisitosFirma(DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            string Grp = "VerificarRequisitosFirma";

            string rutaCert = await Cache.GetParmAsync<string>("FACE_RutaCertificado", context, false);
            string claveCert = await Cache.GetParmAsync<string>("FACE_ClaveCertificado", context, false);
            string emisorCert = await Cache.GetParmAsync<string>("FACE_EmisorCertificado", context, false);

            // The path must be set and must point to an existing file. The message appends the
            // path in parentheses, so an empty setting shows as ().
            if (string.IsNullOrEmpty(rutaCert) || !File.Exists(rutaCert))
                estado.AddInconsistencia("", Errores.FACE_CertificadoNoConfigurado + "(" + rutaCert + ")", Grp, TipoInconsistencia.Informativa);
            // The checks are independent, so all three problems can be reported in one call.
            if (string.IsNullOrEmpty(claveCert))
                estado.AddInconsistencia("", Errores.FACE_CertificadoClaveNoConfigurada, Grp, TipoInconsistencia.Informativa);
            if (string.IsNullOrEmpty(emisorCert))
                estado.AddInconsistencia("", Errores.FACE_CertificadoEmisorNoConfigurado, Grp, TipoInconsistencia.Informativa);

            return estado;
        }

        #endregion
    }
}
