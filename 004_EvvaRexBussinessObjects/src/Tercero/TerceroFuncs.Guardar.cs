/*
 * Saves a third party or contract record (Merlin_Contratos) and the rows that hang off it, through
 * a DapperContext. The save methods share one gate: they write only when validation found no
 * inconsistencies, or only the two worker-type errors. When the record id is 0 they take the next
 * id before inserting, then stamp that id on child rows and update them. Last, they queue the
 * changed properties with AddToRefreshList so they can be reloaded. The remaining helpers handle
 * tags, sector lookups, tax obligations, preferred agreements for points of sale, retention
 * defaults, extra contacts and a tag picker built from SQL fragments.
 */
using AutoMapper;
using DocumentFormat.OpenXml;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.ExternalObjects;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using WooCommerceNET.WooCommerce.v3;
using static System.Net.Mime.MediaTypeNames;
using Image = System.Drawing.Image;
using Task = System.Threading.Tasks.Task;
using EvvaRex.Tools.Dapper;
using MimeKit;
using MailKit.Net.Imap;
using ICSharpCode.SharpZipLib.Zip;
using YamlDotNet.Serialization;
using EvvaRex.BussinessObjects.Contabilidad;
using System.Security.Cryptography;
using EvvaRex.BussinessObjects.Engine;
using System.Net.Http;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {        
        #region Metodos Sucursales

        #endregion

        #region Direcciones Extra

        #region Get
        /// <summary>
        /// Applies only to an extra address that already exists (DirIsNew false). It checks whether
        /// a changed address is still used by non-annulled billing documents other than the current
        /// one. If it is, the method flags TERCERO_OtraDireccionEnUso and puts the stored text
        /// back.
        /// </summary>
        public static async Task ValidarExcCodigoEnUso(DapperContext dpCx, MerlinTercero mbo)
        {
            if (!mbo.otraDireccion.DirIsNew())
            {
                var direccionActual = await GetDireccionByIdAsync((decimal)mbo.otraDireccion.Id, dpCx);
                var cantidadRegistros = 0;

                // The comparison trims and lowercases both sides, so " Calle 1 " against "calle 1"
                // counts as unchanged. In that case the count query is skipped and
                // cantidadRegistros stays 0.
                if (direccionActual != null && mbo.otraDireccion.Direccion.Trim().ToLower() != direccionActual.Direccion.Trim().ToLower())
                {
                    cantidadRegistros = await dpCx.SelectCount<Merlin_MovimientoDocumentosFacturacion_Enc>()
                                                      .Where(x => x.IdDireccion == mbo.otraDireccion.Id
                                                            && x.StrIdDocumento != mbo.idDocumentoActual
                                                            && x.BitEstadoAnulado == false)
                                                      .FirstOrDefaultAsync<int>();
                }

                mbo.otraDireccion.HandleError(cantidadRegistros > 0, Errors.TERCERO_OtraDireccionEnUso);

                // While the in-use error is present, the edited text is replaced with the stored
                // address, so documents that reference it keep their value.
                if (mbo.otraDireccion.HasError(Errors.TERCERO_OtraDireccionEnUso))
                    mbo.otraDireccion.Direccion = direccionActual.Direccion;
            }
        }
        #endregion

        #endregion

        #region Contratos
        /// <summary>
        /// Inserts or updates the contract row, re-saves its child collections and returns
        /// ter.IdReferencia. If validation fails for reasons other than the two allowed worker-type
        /// errors, nothing is written, but IdReferencia is still returned.
        /// </summary>
        public static async Task<int> SaveContratoAsync(Merlin_Contratos ter, DapperContext context)
        {
            if (!ter.EstadoValidar.TieneInconsistencias
                || ter.HasOnlyThisErrors(new List<Error>
                {
                    Errors.NOMINA_TipoTrabajadorRequerido,
                    Errors.NOMINA_SubTipoTrabajadorRequerido,
                }))
            {
                // A zero NumIdContrato marks a new record. The id comes from NextIdAsync before
                // the insert, so the child rows further down can be stamped with it.
                if (ter.NumIdContrato == 0)
                {
                    ter.NumIdContrato = await context.NextIdAsync<Merlin_Contratos>();

                    await context.InsertAsync(ter);
                }
                else
                {
                    await context.UpdateAsync(ter);

                    // Existing contracts call DeleteConceptosOpcionalesContratoAsync after the
                    // update and before the optional-concept loop below, which inserts the items
                    // flagged IsNew.
                    await DeleteConceptosOpcionalesContratoAsync(ter, context);
                }

                // GetOtrasDirecciones is awaited first, so the update loop works on whatever
                // address collection it leaves on ter.
                await GetOtrasDirecciones(ter, context);

                foreach (var item in ter.EvvaRex_Terceros_OtrasDirecciones)
                    await context.UpdateAsync(item);

                foreach (var item in ter.EvvaRex_Terceros_RetencionSecundaria)
                    await context.UpdateAsync(item);

                foreach (var item in ter.Merlin_Terceros_Tipos_de_Retencion)
                    await context.UpdateAsync(item);

                // Contacts and optional concepts receive NumIdContrato as NumIdTercero, so a
                // freshly assigned id reaches them. The address and retention collections are
                // updated as they are.
                foreach (var contacto in ter.EvvaRex_Terceros_OtrosContactos)
                {
                    contacto.NumIdTercero = ter.NumIdContrato;
                    await context.UpdateAsync(contacto);
                }

                foreach (var opcional in ter.ConceptosFacturacion_ConceptosOpcionales_Terceros)
                {
                    opcional.NumIdTercero = ter.NumIdContrato;
                    // Optional concepts are always stored with an empty branch id.
                    opcional.StrIdSucursal = "";

                    // Only optional concepts choose between insert and update through IsNew. Every
                    // other collection here always goes through UpdateAsync.
                    if (opcional.IsNew)
                        await context.InsertAsync(opcional);
                    else
                        await context.UpdateAsync(opcional);
                }

                // Each anonymous-object call queues the listed members of Merlin_Contratos for
                // refresh once the save completes.
                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.NumIdContrato,
                    x.Merlin_Terceros_DatosTributarios
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.EvvaRex_Terceros_OtrasDirecciones
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.EvvaRex_Terceros_RetencionSecundaria
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.Merlin_Terceros_Tipos_de_Retencion
                });

                // IncludeObjectReferencesForRefresh is called on the optional-concept collection
                // before that collection is queued.
                ter.ConceptosFacturacion_ConceptosOpcionales_Terceros.IncludeObjectReferencesForRefresh();
                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.ConceptosFacturacion_ConceptosOpcionales_Terceros
                });
            }

            return ter.IdReferencia;
        }

        #region Importaciones
        /// <summary>
        /// Uses the same validation gate as SaveContratoAsync but writes only contrato: insert when
        /// its Id is 0, otherwise update. ter itself is never saved here. The two local functions
        /// capture context and contrato.
        /// </summary>
        public static async Task ImportarRegimenAsync(
        Merlin_Contratos ter, EvvaRex_NM_Contratos contrato,
            DapperContext context)
        {
            if (!ter.EstadoValidar.TieneInconsistencias
                || ter.HasOnlyThisErrors(new List<Error>
                {
                    Errors.NOMINA_TipoTrabajadorRequerido,
                    Errors.NOMINA_SubTipoTrabajadorRequerido,
                }))
            {
                if (contrato.Id == 0)
                    await InsertarNuevoContrato();
                else
                    await ActualizarContrato();
            }

            async Task ActualizarContrato()
            {
                await context.UpdateAsync(contrato);
            }

            async Task InsertarNuevoContrato()
            {
                await context.InsertAsync(contrato);

                // After the insert the optional concepts are loaded, and both the new Id and the
                // "EvvaRex_NM_Contratos_Conceptos" collection are queued for refresh.
                await GetConceptosOpcionalesContratoAsync(contrato, context);

                contrato.AddToRefreshList(nameof(contrato.Id));
                // The key is built as "<type>_<property>", which gives
                // "EvvaRex_NM_Contratos_Conceptos".
                contrato.AddToRefreshList($"{nameof(EvvaRex_NM_Contratos)}_{nameof(EvvaRex_NM_Contratos.Conceptos)}"); 
            }
        }
        #endregion

        #endregion

        #region Tercero

        /// <summary>
        /// Full save of a third party. It writes the main row, an optional EvvaRex_NM_Docentes row,
        /// tax data with its F470 header, the F350 header, and every child collection, then queues
        /// refreshes. Unlike SaveContratoAsync it returns nothing.
        /// </summary>
        public static async Task SaveTerceroAsync(Merlin_Contratos ter, DapperContext context)
        {
            if (!ter.EstadoValidar.TieneInconsistencias
                || ter.HasOnlyThisErrors(new List<Error>
                {
                    Errors.NOMINA_TipoTrabajadorRequerido,
                    Errors.NOMINA_SubTipoTrabajadorRequerido,
                }))
            {
                if (ter.NumIdContrato == 0)
                {
                    ter.NumIdContrato = await context.NextIdAsync<Merlin_Contratos>();
                    await context.InsertAsync(ter);

                }
                else
                {
                    // UpdateProperties runs on ter before the update is sent.
                    ter.UpdateProperties();
                    await context.UpdateAsync<Merlin_Contratos>(ter);

                    // Looks up the EvvaRex_NM_Docentes row whose NumIdMedico equals the contract
                    // id. A null result writes nothing. Otherwise IsNew picks between insert, with
                    // NumIdMedico stamped first, and update.
                    var medico = await context.Select<EvvaRex_NM_Docentes>()
                                              .Where(x => x.NumIdMedico == ter.NumIdContrato)
                                              .FirstOrDefaultAsync();

                    if (medico != null)
                    {
                        if (medico.IsNew)
                        {
                            medico.NumIdMedico = ter.NumIdContrato;
                            await context.InsertAsync(medico);
                        }
                        else
                        {
                            await context.UpdateAsync(medico);
                        }
                    }

                    await DeleteConceptosOpcionalesContratoAsync(ter, context);
                }


                // Plain property names are queued next to "<type>_<property>" keys. The
                // String.Format calls produce "Merlin_Contratos_ConceptosFacturacion_Tipos_Pago"
                // and "Merlin_Contratos_CaracteristicasOtrosObligados".
                ter.AddToRefreshList(nameof(ter.NumIdContrato));
                ter.AddToRefreshList(nameof(ter.ConceptosFacturacion_ConceptosOpcionales_Terceros));
                ter.AddToRefreshList(String.Format("{0}_{1}",
                    nameof(Merlin_Contratos), nameof(Merlin_Contratos.ConceptosFacturacion_Tipos_Pago)));
                ter.AddToRefreshList(String.Format("{0}_{1}",
                    nameof(Merlin_Contratos), nameof(Merlin_Contratos.CaracteristicasOtrosObligados)));

                // Tax data is optional. New tax data goes through GuardarObligacionesDIANAsync,
                // which is a plain insert, and existing tax data is updated. The nested F470
                // header is only looked at when tax data is present.
                if (ter.Merlin_Terceros_DatosTributarios is not null)
                {
                    if (ter.Merlin_Terceros_DatosTributarios.IsNew)
                        await GuardarObligacionesDIANAsync(ter, context);
                    else
                        await context.UpdateAsync(ter.Merlin_Terceros_DatosTributarios);

                    if (ter.Merlin_Terceros_DatosTributarios.Merlin_F470_CabeceraGeneral is not null)
                    {
                        if (ter.Merlin_Terceros_DatosTributarios.Merlin_F470_CabeceraGeneral.IsNew)
                        {
                            await context.InsertAsync(ter.Merlin_Terceros_DatosTributarios.Merlin_F470_CabeceraGeneral);
                        }
                        else
                        {
                            if (!ter.Merlin_Terceros_DatosTributarios.Merlin_F470_CabeceraGeneral.IsNew)
                                await context.UpdateAsync(ter.Merlin_Terceros_DatosTributarios.Merlin_F470_CabeceraGeneral);
                        }
                    }
                }

                // The F350 header does not depend on tax data: it is inserted when IsNew and
                // updated otherwise.
                if (ter.Merlin_F350_CabGeneral is not null)
                {
                    if (ter.Merlin_F350_CabGeneral.IsNew)
                    {
                        await context.InsertAsync(ter.Merlin_F350_CabGeneral);
                    }
                    else
                    {
                        if (!ter.Merlin_F350_CabGeneral.IsNew)
                            await context.UpdateAsync(ter.Merlin_F350_CabGeneral);
                    }
                }
                await GetOtrasDirecciones(ter, context);

                foreach (var item in ter.EvvaRex_Terceros_OtrasDirecciones)
                    await context.UpdateAsync(item);

                // News objects, branches, payment types and other obligated parties are all
                // stamped with the contract id before UpdateAsync, so a new id reaches them.
                foreach (var item in ter.EvvaRex_Terceros_ObjetosNovedad)
                {
                    item.NumIdTercero = ter.NumIdContrato;
                    await context.UpdateAsync(item);
                }

                foreach (var item in ter.Merlin_Terceros_Sucursales)
                {
                    item.NumIdTercero = ter.NumIdContrato;
                    // Trailing spaces are trimmed from branch ids before saving, so "001   " is
                    // stored as "001".
                    item.StrIdSucursal = item.StrIdSucursal.ToString().TrimEnd();

                    await context.UpdateAsync(item);
                }

                foreach (var item in ter.EvvaRex_Terceros_RetencionSecundaria)
                    await context.UpdateAsync(item);

                foreach (var item in ter.Merlin_Terceros_Tipos_de_Retencion)
                    await context.UpdateAsync(item);

                foreach (var contacto in ter.EvvaRex_Terceros_OtrosContactos)
                {
                    contacto.NumIdTercero = ter.NumIdContrato;
                    await context.UpdateAsync(contacto);
                }

                // Same handling of optional concepts as in SaveContratoAsync: the branch id is
                // blanked and IsNew chooses between insert and update.
                foreach (var opcional in ter.ConceptosFacturacion_ConceptosOpcionales_Terceros)
                {
                    opcional.NumIdTercero = ter.NumIdContrato;
                    opcional.StrIdSucursal = "";

                    if (opcional.IsNew)
                        await context.InsertAsync(opcional);
                    else
                        await context.UpdateAsync(opcional);
                }

                foreach (var pago in ter.ConceptosFacturacion_Tipos_Pago)
                {
                    pago.NumIdTercero = ter.NumIdContrato;

                    await context.UpdateAsync(pago);
                }

                foreach (var obligado in ter.CaracteristicasOtrosObligados)
                {
                    obligado.NumIdTercero = ter.NumIdContrato;

                    await context.UpdateAsync(obligado);
                }

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.NumIdContrato,
                    x.Merlin_Terceros_DatosTributarios
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.EvvaRex_Terceros_OtrasDirecciones
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.Merlin_Terceros_Sucursales
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.EvvaRex_Terceros_RetencionSecundaria
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.Merlin_Terceros_Tipos_de_Retencion
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.ConceptosFacturacion_ConceptosOpcionales_Terceros
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.ConceptosFacturacion_Tipos_Pago
                });

                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.CaracteristicasOtrosObligados
                });

                // The optional-concept and payment-type collections get
                // IncludeObjectReferencesForRefresh and are then queued again after their earlier
                // plain entries.
                ter.ConceptosFacturacion_ConceptosOpcionales_Terceros.IncludeObjectReferencesForRefresh();
                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.ConceptosFacturacion_ConceptosOpcionales_Terceros
                });

                ter.ConceptosFacturacion_Tipos_Pago.IncludeObjectReferencesForRefresh();
                ter.AddToRefreshList<Merlin_Contratos>(x => new
                {
                    x.ConceptosFacturacion_Tipos_Pago
                });
            }// if (!ter.EstadoValidar.TieneInconsistencias)
        }

        /// <summary>
        /// Adds the tag only when IsTaggedAsync reports that the third party does not have it yet,
        /// so calling again does not add a second link. The enum is passed to AddNew as its int
        /// value.
        /// </summary>
        public static async Task TagAsync(Merlin_Contratos tercero, EvvaRexTags tag,
            DapperContext dpCx)
        {
            if (!await tercero.IsTaggedAsync(tag, dpCx))
                await tercero.AddNew((int)tag, dpCx);
        }

        /// <summary>
        /// Gives a contract number to records that have none. It reads MAX(NumContratoNumero) and
        /// adds one, so a current maximum of 57 gives 58. Records that already have a number keep
        /// it. Only the in-memory value is set; nothing is saved here.
        /// </summary>
        public static async Task SaveTerceroCronosAsync(Merlin_Contratos person, DapperContext dpCx)
        {            
            #region Numero de contrato
            if (person.NumContratoNumero == 0)
            {
                var command = @"  select Max(NumContratoNumero) from Merlin_Contratos";

                person.NumContratoNumero = (await dpCx.QueryAsync<decimal>(command)).FirstOrDefault();
                person.NumContratoNumero++;
            }
            #endregion
        }            

        /// <summary>
        /// Creates or updates patient data from the person's fields. It writes only when a birth
        /// date is set and either the blood type is not blank or the sex id is nonzero. When that
        /// condition fails, nothing is written, even if a row already exists.
        /// </summary>
        public static async Task SaveDatosPacienteAsync(Merlin_Contratos person, DapperContext dpCx)
        {
            var datosPaciente = await dpCx.Select<Merlin_Terceros_DatosPaciente>()
                                          .Where(x => x.NumIdTercero_DatosPaciente == person.NumIdContrato)
                                          .FirstOrDefaultAsync();

            if (!person.FechaNacimiento.IsNullOrNew()
                && (!person.RHSanguineo.IsNullOrEmptyOrWhiteSpace() || person.IntIdSexo != 0))
            {
                if (datosPaciente == null)
                {
                    datosPaciente = new Merlin_Terceros_DatosPaciente()
                    {
                        NumIdTercero_DatosPaciente = person.NumIdContrato,
                        DatFechaNacimiento = person.FechaNacimiento,
                        RHSanguineo = person.RHSanguineo,
                        IntIdSexo = person.IntIdSexo,
                    };

                    // If the copied birth date equals default(DateTime), null is stored in its
                    // place.
                    if (datosPaciente.DatFechaNacimiento == default(DateTime))
                        datosPaciente.DatFechaNacimiento = null;

                    await dpCx.InsertAsync(datosPaciente);
                }
                else
                {
                    datosPaciente.NumIdTercero_DatosPaciente = person.NumIdContrato;
                    datosPaciente.DatFechaNacimiento = person.FechaNacimiento;
                    datosPaciente.RHSanguineo = person.RHSanguineo;
                    datosPaciente.IntIdSexo = person.IntIdSexo;

                    // The update is limited to the three columns named through GetMemberNames. The
                    // key assignment just above is not among them.
                    await dpCx.UpdateAsync(datosPaciente, datosPaciente.GetMemberNames(x => new
                    {
                        x.DatFechaNacimiento,
                        x.RHSanguineo,
                        x.IntIdSexo
                    }));
                }
            }
        }

        #endregion                     

        /// <summary>
        /// Deletes only the extra addresses that GetOtrasDirecciones loads. The third party's own
        /// row is not deleted here.
        /// </summary>
        public static async Task DeleteTerceroAsync(Merlin_Contratos ter, DapperContext context)
        {
            await GetOtrasDirecciones(ter, context);

            foreach (var item in ter.EvvaRex_Terceros_OtrasDirecciones)
                await context.DeleteAsync(item);
        }

        /// <summary>
        /// Synchronous wrapper that blocks on GetDatosTributariosAsync through
        /// GetAwaiter().GetResult().
        /// </summary>
        [Obsolete("Utilice GetDatosTributarios, el cual retorna un dato")]
        public static void GetDatosTributarios(Merlin_Contratos ter, DapperContext context, bool forzarPorDefecto = false)
        {
            GetDatosTributariosAsync(ter, context, forzarPorDefecto).GetAwaiter().GetResult();
        }

        /// <summary>
        /// When forzarPorDefecto is false, the method runs no query and changes nothing. When it is
        /// true, it fetches the default tax, fiscal-responsibility and regime tags and removes each
        /// one it finds from the third party. Any lookup that returns null is skipped.
        /// </summary>
        public static async Task GetDatosTributariosAsync(Merlin_Contratos tercero, DapperContext context, bool forzarPorDefecto = false)
        {
            var tagTipoImpuest = forzarPorDefecto
                ? await TagFuncs.GetImpuestoPorDefectoAsync(context)
                : null;

            var tagTipoRespons = forzarPorDefecto
                ? await TagFuncs.GetResponsabilidadFiscalPorDefectoAsync(context)
                : null;

            var tagTipoRegimen = forzarPorDefecto
                ? await TagFuncs.GetRegimenPorDefectoAsync(context)
                : null;


            if (forzarPorDefecto)
            {
                if (tagTipoImpuest != null) await tercero.RemoveTag((EvvaRexTags)tagTipoImpuest.IdTag, context);
                if (tagTipoRespons != null) await tercero.RemoveTag((EvvaRexTags)tagTipoRespons.IdTag, context);
                if (tagTipoRegimen != null) await tercero.RemoveTag((EvvaRexTags)tagTipoRegimen.IdTag, context);
            }
        }

        #region Centros de costo

        /// <summary>
        /// Returns tags of both cost-center types, CentroCosto and CentroCostoGestion, ordered by
        /// StrEtiqueta.
        /// </summary>
        public static IEnumerable<EvvaRex_Tags> GetCentrosCostoGestion(DapperContext context)
        {
            return context.Select<EvvaRex_Tags>()
                          .Where(x => x.IdTipoTag == (int)EvvaRexTags.CentroCosto
                            || x.IdTipoTag == (int)EvvaRexTags.CentroCostoGestion)
                          .OrderBy(x => x.StrEtiqueta)
                          .Query();
        }

        #endregion

        #region Sector

        /// <summary>
        /// Returns null instead of a name when no sector matches, through the ?. operator.
        /// </summary>
        public static string GetNameSectorById(DapperContext context, decimal id)
        {
            return context.Select<EvvaRex_Sectores>()
                          .Where(x => x.Id == id)
                          .FirstOrDefault()?.Nombre;
        }

        public static async Task<string> GetNameSectorByIdAsync(DapperContext context, decimal id)
        {
            return (await context.Select<EvvaRex_Sectores>()
                          .Where(x => x.Id == id)
                          .FirstOrDefaultAsync())?.Nombre;
        }

        /// <summary>
        /// Returns null when no sector has the given Id.
        /// </summary>
        public static EvvaRex_Sectores GetSectorById(DapperContext context, decimal id)
        {
            return context.Select<EvvaRex_Sectores>()
                          .Where(x => x.Id == id)
                          .FirstOrDefault();
        }

        public static async Task<EvvaRex_Sectores> GetSectorByIdAsync(DapperContext context, decimal id)
        {
            return await context.Select<EvvaRex_Sectores>()
                          .Where(x => x.Id == id)
                          .FirstOrDefaultAsync();
        }

        /// <summary>
        /// Compares idSector with the Id column of EvvaRex_Sectores_DatosPaciente.
        /// </summary>
        public static EvvaRex_Sectores_DatosPaciente GetSectorDatoPacienteById(DapperContext context, decimal idSector)
        {
            return context.Select<EvvaRex_Sectores_DatosPaciente>()
                          .Where(x => x.Id == idSector)
                          .FirstOrDefault();
        }
        #endregion

        /// <summary>
        /// Inserts the tax data without checking anything. SaveTerceroAsync calls it only after
        /// checking IsNew.
        /// </summary>
        public static async Task GuardarObligacionesDIANAsync(Merlin_Contratos ter, DapperContext context)
        {
            await context.InsertAsync(ter.Merlin_Terceros_DatosTributarios);
        }

        /// <summary>
        /// Overload for a tag's fiscal obligations. A new row gets the tag's IdTag and the given
        /// third-party id before it is inserted. An existing row is updated as it stands.
        /// </summary>
        public static async Task GuardarObligacionesDIANAsync(EvvaRex_Tags tag,
            decimal idTercero, DapperContext context)
        {
            if (tag.Merlin_Tags_ObligacionesFiscales.IsNew)
            {
                tag.Merlin_Tags_ObligacionesFiscales.IdTag = (decimal)tag.IdTag;
                tag.Merlin_Tags_ObligacionesFiscales.NumIdTercero = idTercero;
                await context.InsertAsync(tag.Merlin_Tags_ObligacionesFiscales);
            }
            else
                await context.UpdateAsync(tag.Merlin_Tags_ObligacionesFiscales);
        }

        /// <summary>
        /// For each preferential agreement, every non-null point of sale is pointed at it, and only
        /// points whose id differs are updated. With preferential agreements A then B in the list,
        /// every point ends up pointing at B.
        /// </summary>
        public static async Task UpdateConvenioPuntoVentaAsync(Merlin_Contratos aliado, DapperContext context)
        {
            foreach (var convenio in aliado.Merlin_AliadosComerciales_PuntoVentaConvenio)
            {
                if (convenio.BitPreferencial)
                {
                    foreach (var pv in aliado.Merlin_AliadosComerciales_PuntosVenta)
                    {
                        if (pv != null)
                        {
                            if (pv.IdConvenioPreferencial != convenio.IdRegistro)
                            {
                                pv.IdConvenioPreferencial = convenio.IdRegistro;

                                await context.UpdateAsync(pv);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Payment-type save on its own: each row gets the contract id, is updated, and the
        /// collection is queued for refresh.
        /// </summary>
        public static async Task SaveTipoPagoAsync(Merlin_Contratos ter, DapperContext context)
        {
            foreach (var pago in ter.ConceptosFacturacion_Tipos_Pago)
            {
                pago.NumIdTercero = ter.NumIdContrato;

                await context.UpdateAsync(pago);
            }

            ter.AddToRefreshList<Merlin_Contratos>(x => new
            {
                x.ConceptosFacturacion_Tipos_Pago
            });
        }    

        /// <summary>
        /// Fills the tag choices for a button whose parent is a saved contract. It first reads
        /// IdTerceroBuy001 for the parent's own tag under the active, date and DIAN conditions. If
        /// that finds nothing, it falls back to a basic tag's IdTerceroBuy001.
        /// </summary>
        public static async Task TraerTerceroBuy001(Boton button, DapperContext context)
        {
            if (button.Parent is Merlin_Contratos parent
                && !parent.IsNew)
            {
                // The fragment from EvaluacionFechaAcctualyVencido ends in "AND", so the command
                // reads "... AND IdTag = @IdTag", and parent.IdTag supplies the parameter.
                var command = @" Select IdTerceroBuy001 
                                 from EvvaRex_Tags TAG
                                 where " + EvaluacionFechaAcctualyVencido() +
                                 " IdTag = @IdTag ";

                var source = await context.QueryAsync<decimal>(command, new { parent.IdTag });

                if (source.Count() == 0)
                {
                    var commandBasico = @"
                                select IdTerceroBuy001
                                from EvvaRex_Tags TAG
                                where IdTipoTag = " + (int)EvvaRexTags.Basico +
                                    " AND ( ( TAG.BitVencido IS NULL OR TAG.BitVencido = 0 ) AND ( TAG.BitVencido2 IS NULL OR TAG.BitVencido2 = 0 )" +
                                    $" AND " + EvaluacionEnvioDIAN() + " ) ";

                    // FirstOrDefault yields 0 when no basic tag row matches, and 0 is then treated
                    // as not found.
                    var recordBasico = (await context.QueryAsync<decimal>(commandBasico)).FirstOrDefault();

                    // A basic tag with a non-zero IdTerceroBuy001 becomes the result.
                    if ((int)recordBasico != 0)
                        source = new List<decimal>() { recordBasico };

                    else
                    {
                        recordBasico = (await context.QueryAsync<decimal>(commandBasico)).FirstOrDefault();
                        if ((int)recordBasico != 0)
                        {
                            source = new List<decimal>() { recordBasico };
                        }
                        else
                        {
                            parent.Targets.Add(new ToSelect()
                            {
                                CanReturnData = false
                            });
                        }
                    }
                }

                // Targets is reassigned on every call that passes the parent check. The
                // IdTerceroBuy001 values in source are matched against IdTag, and an empty source
                // gives an empty list.
                parent.Targets = await context.SelectMany<EvvaRex_Tags>()
                                              .Where(x => source.Contains(x.IdTag))
                                              .ToList<EvvaRex_Tags>();
            }
        }

        /// <summary>
        /// Links the contract to the selected tag by inserting a Merlin_Terceros_Tags row inside a
        /// transaction. The insert is skipped when the contract id equals the tag's
        /// IdTerceroBuy001, and the transaction is committed either way.
        /// </summary>
        public static async Task RetornarTerceroBuy001(Boton button, DapperContext context)
        {
            if (button.Parent is Merlin_Contratos parent
                && !parent.IsNew
                && parent.Selected != null)
            {
                var record = parent.Selected as EvvaRex_Tags;

                await context.BeginTransactionAsync();

                var tageTer001 = record.IdTerceroBuy001;

                if (parent.NumIdContrato != tageTer001)
                {
                    var commandInsert = @"  insert into Merlin_Terceros_Tags
                                            (IdTerceroBuy001, IdTag, NumIdTercero)
                                            values (@IdTerceroBuy001, @IdTag, @NumIdContrato)";

                    // The @ parameters are matched by name to the anonymous object's members, so
                    // their order in the object does not matter.
                    await context.ExecuteAsync(commandInsert, new 
                    { 
                        parent.NumIdContrato, 
                        record.IdTerceroBuy001,
                        record.IdTag, 
                    });                
                }

                await context.CommitTransactionAsync();
            
            }
        }


        #region Retenciones
        /// <summary>
        /// Synchronous wrapper that blocks on GetRetencionTerceroSucursalesAsync through
        /// GetResultSync.
        /// </summary>
        [Obsolete("Utilzar la version de BO async")]
        public static void GetRetencionTerceroSucursales(Merlin_Contratos ter, DapperContext context)
        {
            GetRetencionTerceroSucursalesAsync(ter, context).GetResultSync();
        }

        /// <summary>
        /// For each company retention type with no stored row for this third party, one entry is
        /// added to the in-memory list; nothing is saved here. New entries get both provider flags
        /// set to true and IsSelected false. Each missing type costs one extra query to load its
        /// retention concept type.
        /// </summary>
        public static async Task GetRetencionTerceroSucursalesAsync(Merlin_Contratos tercero, DapperContext context)
        {
            var retesEmpresa = Buscador.TiposRetencion(context, true, true);

            var reteActuales = await context.Select<Merlin_Terceros_Tipos_de_Retencion>()
                                            .Where(x => x.NumIdTercero == tercero.NumIdContrato)
                                            .Query();

            foreach (var reteEmpresa in retesEmpresa)
            {
                var existeEnTercero = reteActuales.FirstOrDefault(x => x.IntIdTipoRetencion == reteEmpresa.IntIdTipoRetencion);

                if (existeEnTercero == null)
                {
                    tercero.Merlin_Terceros_Tipos_de_Retencion.Add(new Merlin_Terceros_Tipos_de_Retencion()
                    {
                        NumIdTercero = tercero.NumIdContrato,

                        IntIdTipoRetencion = reteEmpresa.IntIdTipoRetencion,
                        BitNoAplicaBase = reteEmpresa.BitNoAplicaBase,

                        //Propagación
                        BitAplicaProveedor = true,
                        BitTerceroProveedor = true,

                        IsSelected = false,

                        Merlin_ConceptosFacturacion_Retenciones_Tipos = await context.Select<Merlin_ConceptosFacturacion_Retenciones_Tipos>()
                                                                                     .Where(x => x.IntIdTipoRetencion == reteEmpresa.IntIdTipoRetencion)
                                                                                     .FirstOrDefaultAsync(),
                    });
                }
            }
        }
        #endregion

        #region Otros Tipos de contacto (RL, RVN, Representante, etc)
        /// <summary>
        /// Inserts one other-contact row for each type returned by Buscador.OtrosTiposContacto. The
        /// branch is IdReferencia with trailing spaces trimmed, or empty when IdReferencia is null.
        /// Afterwards the contract id and the contact collection are queued for refresh.
        /// </summary>
        public static async Task AdicionarOtroContactoAsync(Merlin_Contratos ter, DapperContext context)
        {
            var sucursal = ter.IdReferencia;

            foreach (var item in Buscador.OtrosTiposContacto(context, false, true, false))
            {
                await context.InsertAsync(new Merlin_Terceros_OtrosContactos()
                {
                    NumIdTercero = ter.NumIdContrato,
                    StrIdSucursal = (object)sucursal != null ? sucursal.ToString().TrimEnd() : "",
                    IdTipoContacto = item.IdTipoContacto,
                });
            }

            ter.AddToRefreshList(x => new { x.NumIdContrato, x.EvvaRex_Terceros_OtrosContactos });
        }
        #endregion

        /// <summary>
        /// Builds a SQL fragment that requires both expiry flags to be null or 0, the DIAN
        /// condition, an activation date that is empty or already past, and an expiry date that is
        /// empty or still ahead. It ends in "AND", so the caller must append one more condition.
        /// </summary>
        private static string EvaluacionFechaAcctualyVencido()
        {
            var command = @" ( ( TAG.BitVencido IS NULL OR TAG.BitVencido = 0 ) AND ( TAG.BitVencido2 IS NULL OR TAG.BitVencido2 = 0 ) AND " +
                              EvaluacionEnvioDIAN() +
                               @" AND ( TAG.DatFechaActivacion is null OR TAG.DatFechaActivacion = '' OR TAG.DatFechaActivacion < GETDATE() ) 
                                  AND ( TAG.DatFechaVencimiento is null OR TAG.DatFechaVencimiento = '' OR TAG.DatFechaVencimiento > GETDATE() ) ) AND ";
            return command;
        }

        /// <summary>
        /// Fragment that is true when BitEnviarDatosDIAN is 1 or IdTerceroBuy001 is 0. It expects
        /// the table alias TAG.
        /// </summary>
        private static string EvaluacionEnvioDIAN()
        {
            return " ( TAG.BitEnviarDatosDIAN = 1 OR TAG.IdTerceroBuy001 = 0 )";
        }

        /// <summary>
        /// Adds location tags and reads Merlin_Terceros_DatosTributarios directly, so that object
        /// must be loaded. The constants PaisColombia and DepartamentoSantander must both match.
        /// CiudadBucaramanga gets LaEsperanza and Bucaramanga, CiudadFloridablanca or CiudadAlambra
        /// gets only Bucaramanga, and any other municipality gets no tag.
        /// </summary>
        public static async Task AplicarTagFacturacionElectronicaFezAsync(Merlin_Contratos ter, DapperContext context)
        {
            if (ter.Merlin_Terceros_DatosTributarios.IdPais == Constantes.PaisColombia &&
                ter.Merlin_Terceros_DatosTributarios.IdDepartamento == Constantes.DepartamentoSantander)
            {
                if (ter.Merlin_Terceros_DatosTributarios.IdMunicipio == Constantes.CiudadBucaramanga)
                {
                    await TagFuncs.AdicionarTagATerceroAsync(ter.NumIdContrato, EvvaRexTags.LaEsperanza, context);

                    await TagFuncs.AdicionarTagATerceroAsync(ter.NumIdContrato, EvvaRexTags.Bucaramanga, context);
                }
                else if (ter.Merlin_Terceros_DatosTributarios.IdMunicipio == Constantes.CiudadFloridablanca
                    || ter.Merlin_Terceros_DatosTributarios.IdMunicipio == Constantes.CiudadAlambra)
                {
                    await TagFuncs.AdicionarTagATerceroAsync(ter.NumIdContrato, EvvaRexTags.Bucaramanga, context);
                }
            }
        } 

    }
}
