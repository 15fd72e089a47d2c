/*
 * Extension methods on EngineDocument for dispatch data: they keep a third party's UPC code for a
 * concept, check the transport guide detail, and check the header's alternate address. Each method
 * opens its own cloned data context for its queries and writes. Problems are recorded in
 * EstadoValidar objects instead of being thrown. The guide check then replaces the header's
 * validation state with the guide's and sends a REORGANIZAR message keyed by the document's
 * MyGuid.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {

        /// <summary>
        /// Inserts or updates the equivalence row for this concept and third party so that it holds
        /// the detail's UPC code. It does nothing unless the concept id is positive, the third
        /// party is set and the UPC is not blank.
        /// </summary>
        public static async Task SetReferenciaTerceroUPC(this EngineDocument doc, IDetalleMovimiento iDet)
        {

            try
            {
                if (iDet.NumIdConcepto > 0m && iDet.NumIdTercero is not null && !iDet.UPCCode.IsNullOrEmptyOrWhiteSpace())
                {
                    using var Cx = doc.Context.CloneOrDefault();
                    {
                        var code = iDet.UPCCode;

                        var refEquivalente = await Cx.Select<EvvaRex_ReferenciasEquivalentesPorTercero>()
                            .WithNoLock()
                            .Where<EvvaRex_ReferenciasEquivalentesPorTercero>(x => x.NumIdConcepto == iDet.NumIdConcepto && x.NumIdTercero == iDet.NumIdTercero)
                            .FirstOrDefaultAsync<EvvaRex_ReferenciasEquivalentesPorTercero>();

                        // With no existing row, a new one is inserted with an empty third-party
                        // item code, stamped with the context user and the local time.
                        if (refEquivalente is null)
                        {
                            refEquivalente = new EvvaRex_ReferenciasEquivalentesPorTercero
                            {
                                NumIdTercero = iDet.NumIdTercero.Value,
                                NumIdConcepto = iDet.NumIdConcepto,
                                StrItemCodigoTercero = string.Empty,
                                StrUsuarioCrea = Cx.UserName,
                                DatFechaCrea = DateTime.Now,
                                UPCCode = code
                            };
                            _ = await Cx.InsertAsync(refEquivalente);
                        }
                        else if (refEquivalente.UPCCode != code)
                        {
                            // Only the UPCCode column is written, and only when the stored code
                            // differs, so an unchanged code causes no write.
                            refEquivalente.UPCCode = code;
                            _ = await Cx.UpdateAsync(refEquivalente, s => s.UPCCode);
                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // Any failure in the query or the write is added as an inconsistency on the detail
                // and is not rethrown, so the caller carries on.
                iDet.EstadoValidar.AddInconsistencia("", $"EngineFuncs.SetReferenciaTerceroUPC()", ex);
            }
        }

        /// <summary>
        /// Each required guide field that is missing adds the same LOGISTICA_DetalleGuiaNoEsValido
        /// error, tagged with that field's name, so one call can report several fields.
        /// </summary>
        public static async Task ValidarUpdateGuiaTransporteTpte(this EngineDocument doc)
        {
            var guia = doc.DetalleBaseGuiaTpte;

            guia.EstadoValidar.HandleError(guia.NumIdTerceroTpteAereo.IsZeroOrNull(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.NumIdTerceroTpteAereo)]);
            guia.EstadoValidar.HandleError(guia.NumIdTerceroTpteTerrestre == 0, Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.NumIdTerceroTpteTerrestre)]);
            guia.EstadoValidar.HandleError(guia.IntIdVehiculo.IsZeroOrNull(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.IntIdVehiculo)]);
            guia.EstadoValidar.HandleError(guia.NumIdConceptoEmpaque.IsZeroOrNull(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.NumIdConceptoEmpaque)]);
            guia.EstadoValidar.HandleError(guia.StrListaPrecintos.IsNullOrEmptyOrWhiteSpace(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.StrListaPrecintos)]);
            guia.EstadoValidar.HandleError(guia.StrCodigoVuelo.IsNullOrEmptyOrWhiteSpace(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.StrCodigoVuelo)]);
            guia.EstadoValidar.HandleError(guia.StrIdDocumentoGuiaTpte.IsNullOrEmptyOrWhiteSpace(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.StrIdDocumentoGuiaTpte)]);
            guia.EstadoValidar.HandleError(guia.StrPuertoEntrada.IsNullOrEmptyOrWhiteSpace(), Errors.LOGISTICA_DetalleGuiaNoEsValido, [nameof(guia.StrPuertoEntrada)]);


            // The agency id is matched against contract ids, and NumIdTerceroSIA becomes that
            // contract's business-partner third party, or null if no contract matches.
            if (guia.NumIdTerceroAgencia.HasValue)
            {
                using var Cx = doc.Context.Clone();
                {
                    if (guia.NumIdTerceroAgencia.HasValue)
                        guia.NumIdTerceroSIA = await Cx.Select<Merlin_Contratos>(s => s.NumIdTerceroSocioNegocios)
                              .Where<Merlin_Contratos>(x => x.NumIdContrato == guia.NumIdTerceroAgencia)
                              .FirstOrDefaultAsync<decimal?>();
                }
            }

            // Cleaning before the join leaves the header with only the guide's result, so earlier
            // header errors are dropped.
            doc.Header.EstadoValidar.Clean();
            doc.Header.EstadoValidar.JoinSimple(guia);
            // The message is sent on every call, whether or not the guide passed its checks.
            Messenger.Default.Send(new GenericMessage(MessageType.REORGANIZAR, null, null), doc.MyGuid);
        }

        /// <summary>
        /// Syncs IdDireccion with the selected alternate address, then reports an error if that
        /// address does not exist or belongs to another third party.
        /// </summary>
        public static async Task ValidarOtraDireccion(this EngineDocument doc)
        {
            using var Cx = doc.Context.Clone();
            {
                //Validando direccion opcional
                if (doc.Header.EvvaRex_Terceros_OtrasDirecciones != null && doc.Header.IdDireccion != doc.Header.EvvaRex_Terceros_OtrasDirecciones?.Id)
                {
                    // The column name is added to the header update list so that the changed
                    // address id is included when the header is updated.
                    doc.Header.IdDireccion = doc.Header.EvvaRex_Terceros_OtrasDirecciones?.Id;
                    doc.AddToUpdateHeaderList(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.IdDireccion));
                }

                // An id of 0 is treated as having no address, so both checks below are skipped.
                if (doc.Header.IdDireccion == 0m)
                    doc.Header.IdDireccion = null;

                // When there is no address, 0 is passed to the lookup, and its result is ignored
                // because both checks need IdDireccion to have a value.
                EvvaRex_Terceros_OtrasDirecciones dir = await TerceroFuncs.GetDireccionByIdAsync(doc.Header.IdDireccion.GetValueOrDefault(), Cx);
                doc.Header.HandleError(doc.Header.IdDireccion.HasValue && dir == null, Errors.TERCERO_OtraDireccionNoExiste);
                // The owner check compares the document's third party with the loaded row's owner;
                // the not-found case is reported by the line before.
                doc.Header.HandleError(doc.Header.IdDireccion.HasValue && dir != null && doc.Header.NumIdContrato != dir.IdTercero, Errors.TERCERO_OtraDireccionNoPertenece, [doc.Header.Merlin_Contratos.StrNombreUsuario]);


            }
        }

    }

}
