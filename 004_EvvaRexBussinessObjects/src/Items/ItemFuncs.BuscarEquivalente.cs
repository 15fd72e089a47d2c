/*
 * Matches a supplier's invoice line to an internal billing concept and builds the list of pre-edit
 * checks for a fixed asset. SetItemEquivalente tries three lookups in order: bar code, the
 * supplier's own item code via the equivalence table, and then description. Description matching
 * tries an exact match first and then a fuzzy word search. The local functions share the captured
 * parms object, writing FoundKey and NumIdConcepto into it. Each stage runs only while
 * NumIdConcepto is still 0 and its input is non-empty, and the first hit ends the search.
 */
using AutoMapper;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using EvvaRex.BussinessObjects.Contabilidad;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Data.SqlTypes;
using EvvaRex.BussinessObjects.Engine;
using static EvvaRex.BussinessObjects.Items.ItemFuncs;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Items {
    public static partial class ItemFuncs {
        /// <summary>
        /// Each entry pairs an ordinal with a validator and the member names it covers; the
        /// id-assignment entry at 0 is given every table column instead of a subset.
        /// </summary>
        public static List<ValidationItem<Merlin_AF_ActivosFijos>> ValidacionesPreEditMovimientoActivoFijo(Merlin_AF_ActivosFijos activoFijo) {
            return new List<ValidationItem<Merlin_AF_ActivosFijos>> {
                new ValidationItem<Merlin_AF_ActivosFijos>(0, AsignarIdAsync, DapperModel.GetTableColumns<Merlin_AF_ActivosFijos>(),false),
                new ValidationItem<Merlin_AF_ActivosFijos>(1, ValidacionDatosRequeridos, activoFijo.GetMemberNames(g => new { g.NumIdActivo, g.StrSerie }),false),
                new ValidationItem<Merlin_AF_ActivosFijos>(2, ValidacionPlacaAsignadaAsync, activoFijo.GetMemberNames(g => new { g.NumIdActivo, g.StrPlaca }),false),
                new ValidationItem<Merlin_AF_ActivosFijos>(3, ValidarConcepto, activoFijo.GetMemberNames(g => new { g.NumIdActivo, g.NumIdConcepto }),false),
                new ValidationItem<Merlin_AF_ActivosFijos>(4, ValidarMetodoDepreciacionAsync, activoFijo.GetMemberNames(g => new { g.NumIdActivo, g.IntIdmetodoDepreciacion, g.IntIdTipoActivo }),false),
                new ValidationItem<Merlin_AF_ActivosFijos>(5, ValidarVidaUtilAsync, activoFijo.GetMemberNames(g => new { g.NumIdActivo, g.IntIdUmVidaUtil, g.NumValorVidaUtil }),false)
            };
        }
        public static async Task<ItemEquivalenteParms> SetItemEquivalente(ItemEquivalenteParms parms, DapperContext dpCx) {
            // The original inputs are copied before FoundKey is overwritten. On return, FoundKey
            // holds the key of the last stage attempted, or CodigoInterno if no stage ran.
            var codigoEan = parms.FoundKey;
            parms.FoundKey = parms.CodigoInterno;
            var codigoInternoProveedor = parms.CodigoInterno;
            var descripcionItem = parms.Descripcion;

            async Task<SearchResults> SearchByEanCode() {
                parms.FoundKey = codigoEan;

                // Whitespace-only codes are rejected here, while the caller's guard only rejects
                // null and empty strings.
                if (codigoEan.IsNullOrEmptyOrWhiteSpace()) return null;

                // 1.  La busqueda exacta por CodigoBarras se realiza sin importar si se selecciona tercero en específico
                //     sobre la determinación de que el código encontrado pertene a un Tercero diferente.
                var item = await SearchItemByEanCodeAsync(codigoEan, dpCx);

                if (item != null) {
                    parms.NumIdConcepto = item.NumIdConcepto;
                    return new SearchResults { Key = item.NumIdConcepto };
                }
                return null;
            }

            async Task<SearchResults> SearchByItemHomologationCode() {
                parms.FoundKey = codigoInternoProveedor;
                var existe = await GetEquivalenteAsync(parms, dpCx);
                // A result of 0 from GetEquivalenteAsync is treated as no match.
                if (existe == 0) return null;

                //Si lo encuentra le asigna el encontrado y este lo retorna.
                parms.NumIdConcepto = existe;

                return new SearchResults {
                    Key = existe,
                };
            }

            async Task<SearchResults> SearchByDescription() {
                parms.FoundKey = parms.Descripcion;
                // The fuzzy word search runs only when the exact description lookup returns null.
                var encontrado = await SearchByExactDescription() ?? await SearchByDescriptionDisorder();
                return encontrado;
            }

            async Task<SearchResults> SearchByExactDescription() {
                var item = await dpCx.Select<Merlin_ConceptosFacturacion>()
                        .Where(x => x.StrDescripcionConcepto.Equals(descripcionItem))
                        .FirstOrDefaultAsync();

                if (item != null) {
                    parms.NumIdConcepto = item.NumIdConcepto;

                    return new SearchResults {
                        Key = item.NumIdConcepto,
                        DisplayField = item.StrDescripcionConcepto,
                    };
                };
                return null;
            }

            async Task SearchByAniloOriginalDescription() {
                var referenciasEquivalentesPorTercero =
                    await dpCx.Select<EvvaRex_ReferenciasEquivalentesPorTercero>()
                        .Where(x => x.NumIdTercero.Equals(parms.IdProveedor) &&
                                    x.StrItemCodigoTercero.Equals(descripcionItem))
                        .FirstOrDefaultAsync();


            }

            // Returns true only when the similarity is above 0.6. HandleError is invoked whenever
            // the score is not exactly 1. Scores above 0.6 use the inexact-match code as a
            // Warning, and lower scores use the not-found code as Info. For example, 0.75 is
            // accepted with a warning, 0.5 is rejected with info, and 1.0 is accepted with no
            // message.
            bool EvaluateMostCompatibleFound(SearchResults aEvaluar) {
                var hubieron = aEvaluar.PorcentajeAproximacion > new decimal(0.6);
                var warning = hubieron ? Errors.COMPRAS_NoSeEncontroItemEquivalenteExacto : Errors.COMPRAS_NoSeEncontroItemEquivalente;
                var tipo = aEvaluar.PorcentajeAproximacion > new decimal(0.6) ? TipoInconsistencia.Warning : TipoInconsistencia.Info;
                parms.vld.HandleError(aEvaluar.PorcentajeAproximacion != decimal.One, warning, new object[] { aEvaluar.DisplayField }, tipo);
                return hubieron;
            }

            async Task<SearchResults> SearchByDescriptionDisorder() {
                // Single-character words are dropped, so "TORNILLO A 3 PULG" leaves ["TORNILLO",
                // "PULG"]. The loop walks a copy because removing from the list being enumerated
                // would throw.
                var filtros = descripcionItem.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                foreach (var filtro in filtros.ToList()) {
                    if (filtro.Length == 1) filtros.Remove(filtro);
                }

                //Revisar todos los concepto que en la descripcion tengan al menos una de las palabras de la descripcion entregada.
                var lstFiltrosActuales = new List<string>();
                var encontrados = new List<SearchResults>();
                var encontradosAnt = new List<SearchResults>();

                // Words are added one at a time, so each search uses a longer prefix of the
                // description. The last non-empty result set is kept, because adding a word can
                // shrink the matches to zero. For example, 10 hits for "TORNILLO" and 0 for
                // "TORNILLO PULG" leaves the 10 in encontradosAnt. The loop stops early once
                // exactly one concept matches.
                foreach (var item in filtros) {
                    lstFiltrosActuales.Add(item);
                    encontrados = await SearchFuncs.Buscar(SearchFuncs.GetSearchItemParms(dpCx, TipoDeItem.Bien, null, null, null), lstFiltrosActuales.ToArray(), null, dpCx);
                    if (encontrados.Count > 0) encontradosAnt = encontrados;
                    if (encontrados.Count() == 1) break;
                }

                if (encontradosAnt.Count() > 0) {
                    // The candidate with the highest similarity to the supplier's description
                    // wins; on ties the earliest result is kept.
                    var masAproximado = encontradosAnt.First();
                    foreach (var item in encontradosAnt) {
                        item.PorcentajeAproximacion = descripcionItem.PorcentajeSimilitud(item.DisplayField);
                        if (masAproximado.PorcentajeAproximacion < item.PorcentajeAproximacion) masAproximado = item;
                    }

                    if (EvaluateMostCompatibleFound(masAproximado)) {
                        // The search key is cast to decimal, so it must hold the concept id.
                        parms.NumIdConcepto = (decimal)masAproximado.Key;
                        return masAproximado;
                    }
                }

                return null;

            }

            SearchResults encontradoPorCodBarras = null;
            // A NumIdConcepto that is already non-zero on entry skips every stage, so the existing
            // concept is kept.
            if (parms.NumIdConcepto == 0 && codigoEan != null && codigoEan != "") encontradoPorCodBarras = await SearchByEanCode();
            if (encontradoPorCodBarras != null) return parms;

            SearchResults referenciaEquivalente = null;
            if (parms.NumIdConcepto == 0 && codigoInternoProveedor != null && codigoInternoProveedor != "") referenciaEquivalente = await SearchByItemHomologationCode();
            if (referenciaEquivalente != null) return parms;

            SearchResults porDescripcion = null;
            if (parms.NumIdConcepto == 0 && descripcionItem != null && descripcionItem != "") porDescripcion = await SearchByDescription();
            if (porDescripcion != null) return parms;

            // When nothing matches, parms comes back with NumIdConcepto unchanged.
            return parms;
        }
    }
}
