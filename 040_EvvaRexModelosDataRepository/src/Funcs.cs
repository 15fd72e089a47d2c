/*
 * Static helpers for invoicing document types and their billing resolutions. TextoResolucion fills
 * a resolution's printable text from a cached template. The two Crear methods validate first and
 * insert only if validation allows it. The Validar methods query the database for duplicates and
 * collect each failed rule into an EstadoProceso, which the Crear methods merge into their own
 * result. Each method opens a using block on ConnectionHelper.CloneOrDefault(context), so that
 * result is disposed when the method ends.
 */
using EvvaRex.Helpers;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Printing;
using Dapper;

namespace EvvaRex.Modelos.DataRepository
{
    public class Funcs
    {

        public static async Task TextoResolucion(Merlin_TiposDocumentos_Resoluciones resolucion, string prefijo, DapperContext context)
        {
            using (ConnectionHelper.CloneOrDefault(context))
            {
                Merlin_TiposDocumentos_TiposDeResoluciones tipoRes = await CacheHelper.Get<Merlin_TiposDocumentos_TiposDeResoluciones>(resolucion.TipoResolucion, context);
                // The cached resolution type holds a format template with six slots: authorization
                // code, resolution date in ANSI form with "-" separators, trimmed prefix, initial
                // consecutive, final consecutive and expiry date. If no type is found, the text is
                // empty.
                resolucion.TextoResolucion = tipoRes == null ? string.Empty : string.Format(tipoRes.TextoResolucion, resolucion.StrCodigoAutorizacion, FechasHelper.ToANSI(resolucion.DatFechaResolucion, true, "-"), prefijo.Trim(), resolucion.NumConsecutivoInicialResolucion.ToString().Trim(), resolucion.NumConsecutivoFinalResolucion.ToString().Trim(), FechasHelper.ToANSI(resolucion.DatFechaCaducidad.Value, true, "-"));
                // A StrResolucion that already has text is kept; a blank one gets a default label
                // built from the authorization code.
                resolucion.StrResolucion = !resolucion.StrResolucion.IsNullOrEmptyOrWhiteSpace() ? resolucion.StrResolucion : "Documento de autorización facturación DIAN No. " + resolucion.StrCodigoAutorizacion;

            }
        }

        /// <summary>
        /// Validates the prefix, then stamps creation date, user, company and defaults before
        /// inserting the document type.
        /// </summary>
        public static async Task<EstadoProceso> CrearTipoDocumento(Merlin_TiposDocumentos tipoDocumento, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                estado.Join(await ValidarPrejioDocumento(tipoDocumento.StrPrefijoDocumento, dpCx));
                // Only inconsistencies block the insert. A prefix that already exists is recorded
                // as an Advertencia, so the type is still created.
                if (!estado.TieneInconsistencias)
                {
                    InfoEmpresa infoE = await CacheHelper.Get<InfoEmpresa>("", context);
                    tipoDocumento.DatFechaCrea = DateTime.Now;
                    tipoDocumento.StrUsuarioCrea = context.UserName;
                    tipoDocumento.IntIdEmpresa = infoE.IntIdEmpresa;
                    // A null footer is stored as an empty string.
                    tipoDocumento.StrPiePagina = tipoDocumento.StrPiePagina ?? string.Empty;
                    tipoDocumento.BitaplicaParaInterfase = false;
                    await context.InsertAsync(tipoDocumento);
                }
            }
            return estado;
        }


        /// <summary>
        /// Inserts a resolution only when validation finds neither inconsistencies nor warnings. A
        /// duplicate authorization code is a warning, so it does block this insert.
        /// </summary>
        public static async Task<EstadoProceso> CrearResolucionFacturacion(Merlin_TiposDocumentos_Resoluciones resolucion, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                // A consecutive of 0 means the obsolescence-by-consecutive rule fails only when
                // the final consecutive is 0 or less.
                estado.Join(await ValidarResolucionDeFacturacion(resolucion, 0M, dpCx));
                if (!estado.TieneInconsistencias && !estado.TieneAdvertencias)
                    await context.InsertAsync(resolucion);
            }
            return estado;
        }


        /// <summary>
        /// Checks a document prefix and attaches any existing document type that has the same
        /// prefix to ObjetoAnalizadoAdjunto.
        /// </summary>
        public static async Task<EstadoProceso> ValidarPrejioDocumento(string prefijo, DapperContext context)
        {
            prefijo = prefijo.Trim();
            int lenPrefijo = prefijo.Trim().Length;
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                string cmd = @"select *    from Merlin_TiposDocumentos with (nolock)    where StrPrefijoDocumento = @StrPrefijoDocumento ";


                Merlin_TiposDocumentos tipoDoc = (await dpCx.Cx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { StrPrefijoDocumento = prefijo })).FirstOrDefault();
                estado.ObjetoAnalizadoAdjunto = tipoDoc;
                estado.AddInconsistencia(prefijo.IsNullOrEmptyOrWhiteSpace(), "", Errores.DOCUMENTO_TamPrefijo);
                // The trimmed prefix must be 1 to 4 characters long. "AB12" passes; "ABCDE" and ""
                // fail.
                estado.AddInconsistencia(lenPrefijo < 1 || lenPrefijo > 4, "", Errores.DOCUMENTO_TamPrefijo);
                // Only letters, digits and underscore are allowed, so "A-1" fails.
                estado.AddInconsistencia(!Regex.IsMatch(prefijo, "^[a-zA-Z0-9_]*$"), "", Errores.DOCUMENTO_PrefijoNoCumple);
                // The message names the clashing type as "(prefix-name)". The entry is added as a
                // warning, not an error.
                estado.AddInconsistencia(tipoDoc != null, "", Errores.DOCUMENTO_PrefijoYaExiste + ", (" + tipoDoc?.StrPrefijoDocumento + "-" + tipoDoc?.StrNombreDocumento.Trim() + ")", TipoInconsistencia.Advertencia);
            }
            return estado;
        }

        /// <summary>
        /// Collects every failed rule for a resolution instead of stopping at the first one. The
        /// consecutive argument is the number already reached under this resolution.
        /// </summary>
        public static async Task<EstadoProceso> ValidarResolucionDeFacturacion(Merlin_TiposDocumentos_Resoluciones resolucion, decimal consecutivo, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = ConnectionHelper.CloneOrDefault(context))
            {
                string cmd = @"select *    from Merlin_TiposDocumentos_Resoluciones with (nolock)   where StrCodigoAutorizacion = @StrCodigoAutorizacion";


                Merlin_TiposDocumentos_Resoluciones tmpRes =
                    (await dpCx.QueryAsync<Merlin_TiposDocumentos_Resoluciones>(cmd, new { StrCodigoAutorizacion = resolucion.StrCodigoAutorizacion })).FirstOrDefault();


                estado.HandleError(tmpRes != null, Modelos.Shared.Base.Errors.DOCUMENTOS_ResolucionYaExiste, new object[] { tmpRes?.StrCodigoAutorizacion, tmpRes?.IntIdResolucion }, TipoInconsistencia.Advertencia);
                estado.HandleError(resolucion.StrCodigoAutorizacion.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.DOCUMENTOS_CodigoDeresolucionNecesario);
                // The authorization code pattern is read from a cached parameter, not hard-coded.
                string patern = await CacheHelper.GetParm<string>("FACE_RegexpValidarAutorizacionFacDian", context);
                // A null code is matched as a single space, so the regex never receives null.
                estado.HandleError(!Regex.IsMatch(resolucion.StrCodigoAutorizacion ?? " ", patern), Modelos.Shared.Base.Errors.DOCUMENTOS_CodigoDeresolucionNoEsValido);
                // With a null expiry date, the lifted comparison is false and no error is added.
                estado.HandleError(resolucion.DatFechaCaducidad != null && resolucion.DatFechaCaducidad <= resolucion.DatFechaResolucion, Modelos.Shared.Base.Errors.DOCUMENTOS_FechaVenceResolucionDebeSerMayor);
                estado.HandleError(resolucion.NumConsecutivoFinalResolucion <= resolucion.NumConsecutivoInicialResolucion, Modelos.Shared.Base.Errors.DOCUMENTOS_ConsecutivoFinalResolucionDebeSerMayor);
                // Compares the server date, not the local clock, with the expiry. A null expiry
                // never triggers this rule.
                estado.HandleError(FechasHelper.SrvDate(context) > resolucion.DatFechaCaducidad, Modelos.Shared.Base.Errors.DOCUMENTOS_ResolucionObsoletaPorFecha);
                // Reaching the final number makes the resolution obsolete. For example, with a
                // final of 1000 and a consecutive of 1000, the error is added.
                estado.HandleError(consecutivo >= resolucion.NumConsecutivoFinalResolucion, Modelos.Shared.Base.Errors.DOCUMENTOS_ResolucionObsoletaPorConsecutivo);
                // For resolution types 5 and 1, a technical key is also required.
                if (resolucion.TipoResolucion == 5 || resolucion.TipoResolucion == 1)
                {
                    estado.HandleError(resolucion.ClaveTecnica.IsNullOrEmptyOrWhiteSpace(), Modelos.Shared.Base.Errors.FACE_LlaveTecnicaResolucionNecesaria);
                }
            }
            return estado;
        }
    }
}
