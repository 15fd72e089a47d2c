using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {

        #region "Validaciones"


        /// <summary>
        /// Checks the address twice: before and after the billing address is filled. Both checks
        /// only raise an error when the ExigirDireccionAlCrear parameter is on. Both addresses are
        /// then normalized for storage.
        /// </summary>
        public async static Task ValidarDireccion(Merlin_Contratos ter, DapperContext context)
        {
            //Validamos que que no este nula o vacia la direccion
            ter.EstadoValidar.HandleError(ter.StrDireccion.IsNullOrEmptyOrWhiteSpace() && await Cache.GetParmAsync<bool>("ExigirDireccionAlCrear", context), Errors.VALIDATING_Ter_DireccionRequerida,
                new object[] { ter.StrNitUsuario }, default(TipoInconsistencia), null, true);

            if (!ter.EstadoValidar.HasError(Errors.VALIDATING_Ter_DireccionRequerida))
            {
                // A blank address that was not rejected becomes an empty string, so later steps
                // never get null for it.
                if (ter.StrDireccion.IsNullOrEmptyOrWhiteSpace())
                    ter.StrDireccion = string.Empty;
            }


            // Both addresses blank: billing takes the main address, so it is blank too. A billing
            // address is never filled from a main one here.
            if (ter.StrDireccionFacturacion.IsNullOrEmptyOrWhiteSpace() && ter.StrDireccion.IsNullOrEmptyOrWhiteSpace())
                ter.StrDireccionFacturacion = ter.StrDireccion;


            //Validamos nuevamente que no este nula o vacia la direccion
            ter.EstadoValidar.HandleError(ter.StrDireccion.IsNullOrEmptyOrWhiteSpace() && await Cache.GetParmAsync<bool>("ExigirDireccionAlCrear", context), Errors.VALIDATING_Ter_DireccionRequerida,
                  new object[] { ter.StrNitUsuario }, default(TipoInconsistencia), null, false);

            //Normalizamos Direccion
            bool endsWithSpace = ter.StrDireccion?.EndsWith(" ") ?? false;
            NormalizarDireccion normalizador = new NormalizarDireccion();
            var norm = normalizador.TransformarDireccion(ter.StrDireccion, PropositoNormalizarDireccion.Almacenar);
            // The normalizer does not keep a trailing space, so one is added back when the input
            // ended with a space.
            ter.StrDireccion = norm.DireccionNormalizada + (endsWithSpace ? " " : "");
            ter.StrDireccionEstructurada = norm.DireccionEstructurada;

            //Normalizamos direccion de Facturacion
            norm = normalizador.TransformarDireccion(ter.StrDireccionFacturacion, PropositoNormalizarDireccion.Almacenar);
            // The billing address gets no trailing-space handling, unlike the main address.
            ter.StrDireccionFacturacion = norm.DireccionNormalizada;
            ter.StrDireccionFacturacionEstructurada = norm.DireccionEstructurada;

            // Only the four address fields listed here are queued for refresh and update. A new
            // derived field must be added here too, or it will not be saved.
            ter.AddToRefreshAndUpdateList(nameof(ter.StrDireccionFacturacionEstructurada));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrDireccionFacturacion));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrDireccion));
            ter.AddToRefreshAndUpdateList(nameof(ter.StrDireccionEstructurada));

        }

        /// <summary>
        /// Metodo auxiliar para validar que pais no sea nulo
        /// y retornar su id
        /// </summary>
        /// <param name="ter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<bool> ValidarZonaGeografica(Merlin_Contratos ter, DapperContext context)
        {
            // A blank geographic code is replaced by the StrCodigoGeo parameter. The method always
            // returns true, whatever that parameter holds.
            if (ter.StrCodigoGeo.IsNullOrEmptyOrWhiteSpace())
            {
                ter.StrCodigoGeo = await Cache.GetParmAsync<string>("StrCodigoGeo", context);
            }

            return true;
        }

        /// <summary>
        /// Valida sector de tercero 
        /// </summary>
        /// <param name="ter"></param>
        /// <param name="context"></param>
        public static async Task ValidarSector(Merlin_Contratos ter, DapperContext context)
        {
            //Se valida si el sector esta asociado
            if(ter.NumIdSector == 0)
            {
                //Valida si hay un sector por defecto
                try
                {
                    using (DapperContext dpCx = context.Clone())
                    {
                        // Takes the first sector the query returns as the default. With no sectors
                        // it stays 0 and the check below reports TERCERO_SinSector.
                        ter.NumIdSector = await dpCx.Select<Merlin_Sectores>(s => s.NumIdSector).FirstOrDefaultAsync<decimal>();
                    }
                }
                catch (Exception)
                {
                    // Any failure while reading the default leaves the sector at 0, so the error
                    // is raised instead of an exception.
                    ter.NumIdSector = 0;
                }//Fin Catch

                //Validamos que actualmente tenos sector
                ter.EstadoValidar.HandleError(ter.NumIdSector == 0, Errors.TERCERO_SinSector);
            }//Fin If
        }//Fin Metodo

        /// <summary>
        /// Both postal zone checks are warnings only. A zone is asked for when the partner is a
        /// customer or supplier. When a zone is present, it must be 1 to 6 digits, e.g. "110111"
        /// passes and "1101-1" or "1234567" do not.
        /// </summary>
        public static void ZonaPostal(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {

                //Validamos la zona postal en los contratos, para los empleados no se solicita
                ter.EstadoValidar.HandleError(ter.PostalZone.IsNullOrEmptyOrWhiteSpace() && (ter.BitCliente || ter.BitProveedor), Errors.TERCERO_ZonaPostalSugerida, null, TipoInconsistencia.Advertencia);

                //Validamos que la zona postal sea valida
                ter.EstadoValidar.HandleError(!ter.PostalZone.IsNullOrEmptyOrWhiteSpace() && !Regex.IsMatch(ter.PostalZone, @"^[0-9]{1,6}$"), Errors.TERCERO_ZonaPostalNoValida,
                    null, TipoInconsistencia.Advertencia);
            }
        }

        public static void ClasificationData(Merlin_Contratos ter, DapperContext context)
        {
            // A partner must be at least one of customer, supplier, employee or seller.
            ter.EstadoValidar.HandleError(!(ter.BitCliente || ter.BitProveedor || ter.BitEmpleado || ter.BitVendedor), Errors.VALIDATING_Ter_SeRequiereAlMenosUnaClasificacion,
                new object[] { ter.StrNitUsuario }, default(TipoInconsistencia), null, true);
        }

        /// <summary>
        /// Valida correctamente los tags del tercero si la transacción realiza creación sobre la operación de clientes.
        /// </summary>
        /// <param name="ter"></param>
        /// <param name="context"></param>
        public async static Task ValidarEtiquetas(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {

                //Creez una variable temporal para tener lógica de hilos cortos
                bool validarEtiquetasClienteCreacion = ter.BitCliente && ter.NumIdContrato > 0;

                //Valida que la creación sea de un cliente y el objeto de tags esté activo.
                validarEtiquetasClienteCreacion = validarEtiquetasClienteCreacion && (await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.Contratos, dpCx)).State;



                // Besides that, the Contratos DNA object must be active. Only then are the four
                // groups below checked.
                if (validarEtiquetasClienteCreacion)
                {
                    await ter.ValidarEtiquetas(dpCx, new List<EvvaRexTagsGroups> { EvvaRexTagsGroups.Canales,
                EvvaRexTagsGroups.Segmento,
                EvvaRexTagsGroups.Estados_de_Cliente,
                EvvaRexTagsGroups.Frecuencia_de_Consumo}, ter.EstadoValidar); ;
                }
            }//Fin USING
        }//Fin Método


        #endregion

        #region "Operaciones Delegadas"

        /// <summary>
        /// Returns null when the identification is blank, so callers get no prefix rather than a
        /// bare "Ter_".
        /// </summary>
        public static string GetPrefijoImagenes(Merlin_Contratos ter)
        {
            if (!ter.StrNitUsuario.IsNullOrEmptyOrWhiteSpace())
                return "Ter_" + ter.StrNitUsuario.Trim();


            return null;
        }


        /// <summary>
        /// Asocia a un tercero una imagen de firma en el repositorio de documentos
        /// </summary>
        /// <param name="idTercero"></param>
        /// <param name="ruta"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async static Task<string> AgregarFirma(decimal idTercero, string ruta, DapperContext context)
        {
            // Reads the partner with the outer context but writes through the clone. When the file
            // at ruta does not exist, nothing is stored and null is returned.
            using (DapperContext dpCx = context.Clone())
            {
                var tercero = await GetByIdAsync(idTercero, context);
                if (File.Exists(ruta))
                {
                    string idArchivo = await ArchivoFuncs.CreateFileAsync(dpCx, FileType.Imagenes, ruta, 
                        ".\\historial\\", "Firma " + tercero.StrNombreUsuario.Trim(),false, null);
                    // Only the signature file id column is updated, so other fields of the loaded
                    // record are not written back.
                    tercero.IntIdArchivo_Firma = idArchivo.Trim();
                    await dpCx.UpdateAsync(tercero, tercero.GetMemberNames(g => g.IntIdArchivo_Firma));
                    return idArchivo;
                }
                return null;
            }
        }
        #endregion

        #region "Inconsistencias"
        public static async Task ValidarEmail(Merlin_Contratos ter, DapperContext context)
        {
            //Si obliga a ingresar correo electronico para licenciar y la configuración está en true, se notifica un error si está vacío
            bool emailRequerido = await Cache.GetParmAsync<bool>("ExigirEmailAlCrear", context);
            // The ExigirEmailAlCrear parameter decides the severity, but both missing-email checks
            // only fire when it is on. So the Advertencia branch never produces a message from
            // them.
            TipoInconsistencia tipo = emailRequerido ? TipoInconsistencia.Error : TipoInconsistencia.Advertencia;

            //Notificamos si no hay email en el tercero
            ter.EstadoValidar.HandleError(emailRequerido && ter.StrEmail.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinEmail, null, tipo);

            //Se elimina end spaces en el email
            string antesDeDepurar = ter.StrEmail;
            // Keeps only valid addresses found in the text. A note is added when the result
            // differs from the trimmed original.
            ter.StrEmail = ter.StrEmail.GetValidMailsFromString();
            // Goes through ter.HandleError, not EstadoValidar, unlike the other checks.
            ter.HandleError(ter.StrEmail != antesDeDepurar.Trim(), Errors.GENERAL_EmailAjustado, null);

            //Notificamos de nuevo si no hay correo electrónico del tercero al final del proceso. 
            ter.EstadoValidar.HandleError(emailRequerido && ter.StrEmail.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_EmailRequeridoParaLicenciamiento, null, tipo);
        }

        public static async Task ValidarInfoContacto(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                ter.EstadoValidar.HandleError(ter.StrTelefono.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinTelefonoFijo, null, TipoInconsistencia.Advertencia);
                ter.EstadoValidar.HandleError(ter.StrTeleFonoMoviltercero.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinTelefonoMovil, null, TipoInconsistencia.Advertencia);

                // Both phone checks are warnings; email rules follow in ValidarEmail.
                await ValidarEmail(ter, context);

            }
        }
        #endregion

        #region "AfterInsert"

        /// <summary>
        /// Sincroniza etiquetas de sucursales y contratos
        /// </summary>
        /// <param name="ter"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async static Task NormalizarTerceroAsync(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Only a parent record syncs its branches. The list comes from the query below and
                // excludes parents, so the Where here filters nothing further.
                if (ter.BitParent)
                {
                    //SE OBTIENEN LAS SUCURSALES Y CONTRATOS AGRUPADOS POR EL NÚMERO DE IDENTIFICACIÓN DEL PADRE
                    var sucursales = await GetSucursalesYContratosTerceroAsync(ter.StrNitUsuario, dpCx);

                    // With no branches or contracts, the parent's tags are not refreshed either.
                    if (sucursales.Count() > 0)
                    {
                        //SE HACE LA COPIA ETIQUETAS AL PADRE
                        await ter.Refreshtags(dpCx);
                        try
                        {
                            //SE RECORRE LAS SUCURSALES ASOCIADAS AL PADRE
                            foreach (var sucursal in sucursales.Where(x => !x.BitParent))
                            {
                                //SE HACE LA COPIA DE LAS ETIQUETAS EN LAS SUCURSALES
                                await sucursal.Refreshtags(context);

                                //DESCARTA LOS REGISTROS DEL TERCERO QUE FUNCIONA EN SI MISMO DE SUCURSAL O DE CONTRATO
                                if (ter.NumIdContrato != sucursal.NumIdContrato)
                                {
                                    //AGREGA LOS CONTROLES DE DIAN DEL PADRE HACIA LAS SUCURSALES U OTROS CONTRATOS
                                    await SwitchTagsAsync(ter, sucursal, dpCx);
                                    // Tax controls, menu routes and rate status go only to records
                                    // whose contract id differs from the parent's.
                                    await sucursal.RefrescarTarifaRepStatus(dpCx);
                                }
                            }//FIN FOREACH
                        }
                        catch (Exception ex)
                        {
                            // The first failure stops the loop. Records already processed keep
                            // their changes, and the exception becomes an inconsistency instead of
                            // being thrown.
                            ter.EstadoValidar.AddInconsistencia(e: ex);
                        }//FIN CATCH

                    }//FIN IF
                }
            }//FIN USING

        }

        /// <summary>
        /// Metodo que obtiene las sucursales del tercero, y sus contratos
        /// </summary>
        /// <param name="identificacion"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public async static Task<List<Merlin_Contratos>> GetSucursalesYContratosTerceroAsync(string identificacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<Merlin_Contratos>()
                .Where(x => x.StrNitUsuario == identificacion && !x.BitParent)
                .ToListAsync();
            }
        }

        /// <summary>
        /// Like GetSucursalesYContratosTerceroAsync, but excludes contracts, so only branches are
        /// returned.
        /// </summary>
        public async static Task<List<Merlin_Contratos>> GetSucursales(string identificacion, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<Merlin_Contratos>()
                .Where(x => x.StrNitUsuario == identificacion 
                && !x.BitParent 
                && x.BitEsContrato == false)
                .ToListAsync();
            }
        }



        #endregion

        #region "GetTercero"

        /// <summary>
        /// Returns null when the partner has no custom report for that document id.
        /// </summary>
        public static Merlin_Terceros_Documentos_Informes GetIdInformePersonalizado(
           decimal idTercero,
           string idReporteEmpresa,
           DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return dpCx.Select<Merlin_Terceros_Documentos_Informes>()
                    .Where(x => x.NumIdTercero == idTercero
                            && x.StrIdDocumento == idReporteEmpresa)
                    .FirstOrDefault();
            }
        }


        #endregion


        public static void EmpleadoCargo(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Only employees need a job title; for others it may be blank.
                ter.EstadoValidar.HandleError(ter.BitEmpleado && ter.ColaboradorCargo.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_EmpleadoCargoRequerido);
            }
        }

        /// <summary>
        /// Gives a branch or contract what it takes from its parent third party: the rate (price
        /// list), the sales representative and the status of the contract; the changed fields are
        /// written. Nothing changes when the record is its own parent or the parent is not found.
        /// </summary>
        public static async Task RefrescarTarifaRepStatus(this Merlin_Contratos sucursal, DapperContext context)
        {
            if (sucursal.NumIdTerceroParent == sucursal.NumIdContrato) return;
            var parent = await GetByIdAsync<Merlin_Contratos>(sucursal.NumIdTerceroParent, context);
            if (parent == null) return;
            if (sucursal.IntIdListaPrecios != parent.IntIdListaPrecios) sucursal.AddOrUpdate(x => x.IntIdListaPrecios, parent.IntIdListaPrecios);
            if (sucursal.NumIdTerceroVendedor != parent.NumIdTerceroVendedor) sucursal.AddOrUpdate(x => x.NumIdTerceroVendedor, parent.NumIdTerceroVendedor);
            if (sucursal.BitEstadoContrato != parent.BitEstadoContrato) sucursal.AddOrUpdate(x => x.BitEstadoContrato, parent.BitEstadoContrato);
            await sucursal.SaveIfIsDirty(true, context);
        }

    }//Fin Clase
}//Fin namespace
