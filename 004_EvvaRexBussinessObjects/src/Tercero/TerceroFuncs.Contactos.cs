/*
 * Handles a third party's customer data and its contacts. It fills and checks the sales defaults,
 * loads commercial conditions, contacts and patient data with SQL, and checks whether geographic
 * codes and identification types are tagged for FACE. Almost every method clones the given
 * DapperContext and disposes the clone before returning. In interactive mode, loaded contacts get
 * the caller's context and a PropertyChanged handler, so each later edit runs ValidateContacto
 * again. ValidateContacto runs the three-item contact rule set and then trims the phone numbers.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using static EvvaRex.BussinessObjects.CacheInfo.Cache;
using static EvvaRex.Tools.Dapper.Cx;
using Dapper;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Price list and payment term count 0 as unset, while the sales concept counts only null
        /// as unset; a stored concept of 0 is kept and still raises the error. Payment term
        /// example: 0 becomes 30, and 45 stays 45.
        /// </summary>
        public static async Task CustomerValidation(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                if (ter.IntIdListaPrecios == 0) ter.IntIdListaPrecios = await GetParmAsync<int>("IntIdListaVentasPorDefecto", dpCx);
                ter.EstadoValidar.HandleError(ter.IntIdListaPrecios == 0, Errors.TERCERO_SInListaPreciosVenta);
                ter.IntPlazoPagodias = ter.IntPlazoPagodias == 0 ? 30 : ter.IntPlazoPagodias;
                ter.IntIdConceptoTransaccionalVentas = ter.IntIdConceptoTransaccionalVentas ?? await GetParmAsync<int?>("IntIdConceptoTransaccionalVentas", dpCx);
                ter.EstadoValidar.HandleError(ter.IntIdConceptoTransaccionalVentas.IsZeroOrNull(), Errors.TERCERO_SinConceptoTransVenta);

                // The three fields are registered on every call, even when the values above were
                // not changed.
                ter.AddToRefreshAndUpdateList(nameof(ter.IntPlazoPagodias));
                ter.AddToRefreshAndUpdateList(nameof(ter.IntIdConceptoTransaccionalVentas));
                ter.AddToRefreshAndUpdateList(nameof(ter.IntIdListaPrecios));
            }
        }

        /// <summary>
        /// Withholding types are loaded only while the collection is empty, so one that is already
        /// filled is left as it is.
        /// </summary>
        private static async Task EvtActivarTabCliente(Merlin_Contratos tercero, IFeature<Merlin_Contratos> featureSet)
        {
            if (tercero.Merlin_Terceros_Tipos_de_Retencion.Count() == 0)
                tercero.Merlin_Terceros_Tipos_de_Retencion = new ObservableCollection<Merlin_Terceros_Tipos_de_Retencion>(await GetTiposDeRetencionPorCliente(tercero, featureSet.Context));
        }

        private static async Task EvtActivarTabVendedor(Merlin_Contratos tercero, IFeature<Merlin_Contratos> featureSet)
        {
        }

        public static async Task<TerceroCondicionesComerciales> GetCondicionesComercialesAppAsync(decimal idTercero, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                // The aliases map the columns onto the TerceroCondicionesComerciales property
                // names Dapper fills. Only the first matching row is used.
                string cmd = "select NumIdContrato as IdTercero, StrNombreUsuario as Nombre, IntIdListaPrecios as IdListaPrecios"+
                   "    from Merlin_Contratos \n"+
                   "   where NumIdContrato = @NumIdContrato ";
                var res = await dpCx.QueryAsync<TerceroCondicionesComerciales>(cmd, new { NumIdContrato = idTercero });
                var ter = res.FirstOrDefault();
                // A missing third party gives null instead of an empty result.
                if (ter == null) return null;

                // The price list is read on the same clone. If no list matches IdListaPrecios,
                // ListaPrecios is left unset and the other fields are still returned.
                var lista = await dpCx.Select<Merlin_ListasPrecios>().Where(x => x.IntIdLista == ter.IdListaPrecios).FirstOrDefaultAsync();

                if (lista != null)
                ter.ListaPrecios = new SearchResults
                {
                    Key = lista.IntIdLista,
                    DisplayField = lista.StrNombreLista
                };

                return ter;
            }
        }

        /// <summary>
        /// Reads every contact whose NumIdTercero matches. In interactive mode, each one is also
        /// wired for live validation and validated once before the collection is built.
        /// </summary>
        public static async Task<ObservableCollection<Merlin_Terceros_OtrosContactos>> GetContactosByTerceroAsync(decimal idTercero, DapperContext context, bool interactiveMode)
        {
            {
                using (DapperContext dpCx = Clone(context))
                {
                    string cmd = "select NumIdContacto,NumIdTercero,StrNombreContacto,StrEmail,IntTipo,StrTelefonoFijo," +
                        "StrTelefonoMovil,StrArea,StrDireccionContacto       from Merlin_Terceros_OtrosContactos" +
                        "    where NumIdTercero = @NumIdTercero";
                    var dat = await dpCx.QueryAsync<Merlin_Terceros_OtrosContactos>(cmd, new { NumIdTercero = idTercero });

                    if (interactiveMode)
                        foreach (var contacto in dat)
                        {
                            // The caller's context is stored, not dpCx, because dpCx is disposed
                            // when this method returns while the contact keeps validating on later
                            // edits. ValidateContacto clones the stored context again on each run.
                            contacto.Context = context;
                            contacto.PropertyChanged += Contacto_PropertyChanged;
                            // A null field name marks this as a check right after loading, not a
                            // reaction to one changed property.
                            await ValidateContacto(contacto, null);
                        }

                    return dat == null ? null : new ObservableCollection<Merlin_Terceros_OtrosContactos>(dat.ToList());
                }
            }
        }

        /// <summary>
        /// An idContacto of 0 means a new contact for the given third party, built without a query.
        /// Otherwise the row is read by its id, and the tercero argument is not used.
        /// </summary>
        public static async Task<Merlin_Terceros_OtrosContactos> GetContactoAsync(decimal tercero, int idContacto, bool interactiveMode, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                Merlin_Terceros_OtrosContactos contacto;
                // The new contact starts with empty strings for email, phones and area, so the
                // trims in ValidarTelefonosAsync have strings to compare. The name and address
                // stay null.
                if (idContacto == 0)
                    contacto = new Merlin_Terceros_OtrosContactos { NumIdTercero = tercero, StrEmail = "", StrTelefonoFijo = "", StrTelefonoMovil = "", StrArea = "" };
                else
                {
                    var sql = "select NumIdContacto, NumIdTercero, StrNombreContacto, StrEmail, IntTipo, StrTelefonoFijo," +
                        " StrTelefonoMovil, StrArea, StrDireccionContacto " +
                        "FROM Merlin_Terceros_OtrosContactos" +
                        "   WHERE NumIdcontacto = @NumIdContacto";
                    contacto = await dpCx.QueryFirstOrDefaultAsync<Merlin_Terceros_OtrosContactos>(sql, new { NumIdContacto = idContacto });
                }

                if (interactiveMode)
                {
                    contacto.Context = context;
                    contacto.PropertyChanged += Contacto_PropertyChanged;
                    await ValidateContacto(contacto, null);
                }
                return contacto;
            }
        }

        /// <summary>
        /// Event handlers must return void, so whoever raises PropertyChanged does not wait for
        /// this validation. The changed property's name is passed on to ValidateContacto.
        /// </summary>
        private static async void Contacto_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Merlin_Terceros_OtrosContactos contacto)
                await ValidateContacto(contacto, e.PropertyName);
        }

        /// <summary>
        /// Returns at once while ActualizandoGui is set. Otherwise it runs the rule set and the
        /// phone trimming between LockINPC_Propagation and UnLockINPC_Propagation, then calls
        /// RefreshFields once.
        /// </summary>
        public static async Task ValidateContacto(Merlin_Terceros_OtrosContactos contacto, string fieldName)
        {
            if (contacto.ActualizandoGui)
                return;

            contacto.LockINPC_Propagation();
            // contacto.Context must already hold a DapperContext. Both loaders set it in
            // interactive mode before calling this method.
            using (var dpCx = Clone((DapperContext)contacto.Context))
                try
                {
                    await VldFuncs.ValidateObject(contacto, GetVldSetContactosTercero(), dpCx, fieldName);
                    await ValidarTelefonosAsync(contacto, dpCx);
                }
                catch (Exception ex)
                {
                    // Any exception from the validators is recorded as an inconsistency with an
                    // empty field and code instead of being rethrown. Because it is caught here,
                    // the unlock and refresh below still run.
                    contacto.EstadoValidar.AddInconsistencia("", "", ex);
                }

            contacto.UnLockINPC_Propagation();
            VldFuncs.RefreshFields(contacto);
        }

        /// <summary>
        /// Builds three rules with ids 101 to 103. Each rule is paired with the member names it
        /// covers, and the throwaway instance only serves as the source for GetMemberNames.
        /// </summary>
        private static List<ValidationItem<Merlin_Terceros_OtrosContactos>> GetVldSetContactosTercero()
        {
            var contacto = new Merlin_Terceros_OtrosContactos();

            var vldSet = new List<ValidationItem<Merlin_Terceros_OtrosContactos>>
            {
                new ValidationItem<Merlin_Terceros_OtrosContactos>
                    (101,
                     new Action<Merlin_Terceros_OtrosContactos, DapperContext>(ValidarNombreContacto),
                     NameReaderExtensions.GetMemberNames(contacto, g => new { g.StrNombreContacto }), false),

                new ValidationItem<Merlin_Terceros_OtrosContactos>
                    (102,
                    ValidarTerceroContacto,
                     NameReaderExtensions.GetMemberNames(contacto, g => new {g.StrNombreContacto,g.NumIdTercero }), false),

                new ValidationItem<Merlin_Terceros_OtrosContactos>
                    (103,
                     new Action<Merlin_Terceros_OtrosContactos, DapperContext>(ValidarInfoContacto),
                     NameReaderExtensions.GetMemberNames(contacto, g => new {g.StrEmail,g.StrDireccionContacto,g.StrTelefonoFijo,g.StrTelefonoMovil,g.StrArea}), false)
            };

            return vldSet;
        }

        private static void ValidarNombreContacto(Merlin_Terceros_OtrosContactos contacto, DapperContext context) =>
            contacto.EstadoValidar.HandleError(contacto.StrNombreContacto.IsNullOrEmptyOrWhiteSpace(), Errors.CONTACTOS_SinNombre);

        /// <summary>
        /// Loads the Merlin_Contratos navigation property, using the navigation definition found by
        /// that property's name in SchemaDef. The contact is flagged when no third party comes
        /// back.
        /// </summary>
        private static async Task ValidarTerceroContacto(Merlin_Terceros_OtrosContactos contacto, DapperContext context) =>
            contacto.EstadoValidar.HandleError((await contacto.Get(x => x.Merlin_Contratos
                                                                 , Merlin_Terceros_OtrosContactos.SchemaDef.NavigationProperties.FirstOrDefault(x => x.PropertyName == nameof(contacto.Merlin_Contratos)),
                                                                 context))
                                                                 == null,
            Errors.CONTACTOS_TerceroNoExiste);

        /// <summary>
        /// Each empty or whitespace field raises its own error, so a blank contact gets five. An
        /// empty StrArea is reported with the Observaciones error code.
        /// </summary>
        private static void ValidarInfoContacto(Merlin_Terceros_OtrosContactos contacto, DapperContext context)
        {
            contacto.EstadoValidar.HandleError(contacto.StrTelefonoFijo.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinTelefonoFijo);
            contacto.EstadoValidar.HandleError(contacto.StrTelefonoMovil.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinTelefonoMovil);
            contacto.EstadoValidar.HandleError(contacto.StrEmail.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinEmail);
            contacto.EstadoValidar.HandleError(contacto.StrDireccionContacto.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinDireccion);
            contacto.EstadoValidar.HandleError(contacto.StrArea.IsNullOrEmptyOrWhiteSpace(), Errors.TERCERO_ContactoSinObservaciones);
        }

        /// <summary>
        /// The contact's phones are kept without the spaces around them, as the third party's email is.
        /// </summary>
        private static Task ValidarTelefonosAsync(Merlin_Terceros_OtrosContactos contacto, DapperContext context)
        {
            // The trimmed value is assigned only when it differs, so a setter runs only on a real
            // change. For example, " 555 " becomes "555", "555" is left alone, and null stays null
            // because null?.Trim() is also null.
            if (contacto.StrTelefonoFijo != contacto.StrTelefonoFijo?.Trim()) contacto.StrTelefonoFijo = contacto.StrTelefonoFijo.Trim();
            if (contacto.StrTelefonoMovil != contacto.StrTelefonoMovil?.Trim()) contacto.StrTelefonoMovil = contacto.StrTelefonoMovil.Trim();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Runs directly on the caller's context, without a clone, and gives null when the third
        /// party has no patient row.
        /// </summary>
        public static async Task<Merlin_Terceros_DatosPaciente> GetDatosPacienteByIdAsync(decimal idTercero, DapperContext context, bool createIfNotExists = true) =>
            await context.QueryFirstOrDefaultAsync<Merlin_Terceros_DatosPaciente>("select * from Merlin_Terceros_DatosPaciente where NumIdTercero = @idTercero", new { idTercero });

        /// <summary>
        /// Maps a level-3 geographic code to its level-1 code through the view. If the view has no
        /// row, the given code is used as it is. The code must then have exactly one tag in the
        /// FACE_TIPO_RESPUESTA_NOMINA_XML group.
        /// </summary>
        public static async Task ValidarUbicacionGeoFACE(IValidable vld, string codigoGeo, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                string cmd = "select StrCodigoGeoNivel1" +
                        "    from Merlin_vw_GeoUbicaciones_tres_Niveles" +
                        "    where StrCodigoGeonivel3 = @StrCodigoGeonivel3 ";
                var cod_res = await dpCx.QueryAsync<string>(cmd, new { StrCodigoGeonivel3 = codigoGeo });

                string codigoPais = cod_res.FirstOrDefault() ?? codigoGeo; //FACE no soporta divisiones de nivel 2, por eso requiere mostrar el de nivel1
                // The code is trimmed for the tag lookup, but the untrimmed value goes into the
                // task parameters and the error arguments.
                var merlin_Geo = new Merlin_Geo_Ubicaciones { StrCodigoGeo = codigoPais.Trim() };
                // The same tagging task, whose parameters are the code and the two tag group
                // numbers, is attached to both errors, so either error can lead to tagging the
                // code.
                var info = new MerlinTaskInfo("Etiquetar a:")
                {
                    TaskId = "ADMINISTRATIVO_Etiquetar",
                    Parameters = new List<string> { codigoPais, ((int)EvvaRexTagsGroups.GEO_UBICACIONES).ToString(), ((int)EvvaRexTagsGroups.FACE_TIPO_RESPUESTA_NOMINA_XML).ToString() }
                };
                var tipoIdent = await merlin_Geo.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_TIPO_RESPUESTA_NOMINA_XML, dpCx);
                // A null tag result counts as no tags. Exactly one tag raises neither error.
                vld.EstadoValidar.HandleError(tipoIdent == null || tipoIdent.Count() == 0, Errors.FACE_SinEtiquetar, new object[] { "País", codigoPais, EvvaRexTagsGroups.FACE_TIPO_RESPUESTA_NOMINA_XML.ToString() }, taskInfo: new[] { info });
                vld.EstadoValidar.HandleError(tipoIdent != null && tipoIdent.Count() > 1, Errors.FACE_MultiplesEtiquetas, new object[] { "País" }, taskInfo: new[] { info });
            }
        }

        /// <summary>
        /// Works like ValidarUbicacionGeoFACE, but for an identification type in the
        /// FACE_TIPOS_DE_IDENTIFICACION group. The check needs exactly one tag: zero tags and two
        /// or more tags each raise their own error.
        /// </summary>
        public static async Task ValidarTipoIdentificacionFace(IValidable vld, short tipoId, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                var identificacion = new Merlin_Terceros_Tipos_De_Identificacion { IntIdTipoIdentificacion = tipoId };

                var info = new MerlinTaskInfo("Etiquetar a:")
                {
                    TaskId = "ADMINISTRATIVO_Etiquetar",
                    Parameters = new List<string> { tipoId.ToString("G0").Trim(), ((int)EvvaRexTagsGroups.FACE_TIPO_RESPUESTA_NOMINA_XML).ToString(), ((int)EvvaRexTagsGroups.FACE_TIPOS_DE_IDENTIFICACION).ToString() }
                };

                var tipoIdent = await identificacion.GetTagCodesByGroup(EvvaRexTagsGroups.FACE_TIPOS_DE_IDENTIFICACION, dpCx);
                vld.EstadoValidar.HandleError(tipoIdent.Count() == 0, Errors.FACE_SinEtiquetar, new object[] { "Tipo Identificacion", tipoId.ToString(), EvvaRexTagsGroups.FACE_TIPOS_DE_IDENTIFICACION.ToString() }, taskInfo: new[] { info });
                vld.EstadoValidar.HandleError((tipoIdent.Count() > 1), Errors.FACE_MultiplesEtiquetas, new object[] { "Tipo Identificacion" }, taskInfo: new[] { info });
            }
        }

        /// <summary>
        /// An id of 0 is replaced with the default identification type before the lookup. The
        /// navigation property is then set to the matching row, or to null when none exists.
        /// </summary>
        public static async Task TipoDeIdentificacion(Merlin_Contratos tercero, DapperContext context)
        {
            using (DapperContext dpCx = Clone(context))
            {
                if (tercero.IntIdTipoIdentificacion == 0) tercero.IntIdTipoIdentificacion = await GetTipoIdentificacionPredeterminado(dpCx);
                tercero.Merlin_Terceros_Tipos_De_Identificacion = await dpCx.Select<Merlin_Terceros_Tipos_De_Identificacion>()
                                          .Where(x => x.IntIdTipoIdentificacion == tercero.IntIdTipoIdentificacion)
                                          .FirstOrDefaultAsync();
            }
        }
    }
}
