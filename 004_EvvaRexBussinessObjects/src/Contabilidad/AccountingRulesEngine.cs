/*
 * Turns one document snapshot into a list of accounting posting rows plus a parallel trace of
 * which rule and template produced each one. PlanAsync loads classification rules for the
 * document's module and picks the first active rule whose predicates match. For a voided header it
 * handles only the voided stage and stops. Otherwise it runs each detail movement and then each
 * cash row. ExpandTemplatesAsync loads the posting templates for the chosen classification, and
 * BuildRowFromTemplate fills each row from constants or snapshot fields by numeric source code,
 * then applies the template's currency policy. Every row is built from a common base by
 * NewRowBase, so all rows carry the same company, module, document and contract keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    internal static class AccountingRulesEngine
    {



        /// <summary>
        /// Values passed as the applies-to filter when loading classification rules; PlanAsync
        /// loads rule sets for 1, 2 and 4.
        /// </summary>
        internal const int AplicaA_Movimiento = 1;
        internal const int AplicaA_Caja = 2;
        internal const int AplicaA_Impuesto = 3;
        internal const int AplicaA_Anulado = 4;

        /// <summary>
        /// Returns an empty result when the snapshot or its header is null. All three rule sets are
        /// loaded up front, before the voided check, so a voided document still costs three rule
        /// loads. Postings and debug rows are appended in stage order: movements first, then cash
        /// rows.
        /// </summary>
        public static async Task<AccountingRulesPlanResult> PlanAsync(AccountingSnapshot snapshot, int? comprobanteId, DapperContext context, System.Threading.CancellationToken ct)
        {
            AccountingRulesPlanResult ret = new AccountingRulesPlanResult();
            if (snapshot?.Header == null)
                return ret;

            int modulo = snapshot.Header.IntIdModulo;

            List<DbClasificacionRegla> movRules = await AccountingRulesDbProvider.LoadClasificacionReglasAsync(modulo, AplicaA_Movimiento, context, ct);
            List<DbClasificacionRegla> cajaRules = await AccountingRulesDbProvider.LoadClasificacionReglasAsync(modulo, AplicaA_Caja, context, ct);
            List<DbClasificacionRegla> anRules = await AccountingRulesDbProvider.LoadClasificacionReglasAsync(modulo, AplicaA_Anulado, context, ct);

            // -------- Anulados
            if (snapshot.Header.BitEstadoAnulado)
            {
                // A null movement means only document-level predicates are checked for the voided
                // stage.
                DbClasificacionRegla rule = PickFirstMatch(anRules, snapshot, null);
                ret.Debug.Add(new AccountingDebugRow { Stage = "Anulado", AppliedClasificacionReglaId = rule?.IdClasificacionRegla });
                if (rule == null)
                {
                    // With no voided rule the result holds exactly one posting, a base row marked
                    // with an error, and nothing from movements or cash is produced.
                    EvvaRex_Contabilidad_Detalle stub = NewRowBase(snapshot, comprobanteId);
                    stub.HandleError(true, Errors.CONTABILIDAD_ModuloContableNoImplementadoEnClase, new object[] { snapshot.Header.StrIdDocumentoFinal ?? snapshot.Header.StrIdDocumento, modulo.ToString(), "No anulado rule" });
                    ret.Postings.Add(stub);
                    return ret;
                }
                // The voided stage passes neither movement nor cash row, so templates resolve only
                // from header fields and constants, and any template using source 7 still yields a
                // single row with no tax record.
                var expanded = await ExpandTemplatesAsync(snapshot, comprobanteId, context, ct, rule.Clasificacion, null, null, null, "Anulado", rule.IdClasificacionRegla);
                ret.Postings.AddRange(expanded.Postings);
                ret.Debug.AddRange(expanded.Debug);
                // Returning here keeps a voided document from also getting movement and cash
                // postings.
                return ret;
            }

            // -------- Movimientos
            foreach (Merlin_Movimientos mov in snapshot.Detail ?? new List<Merlin_Movimientos>())
            {
                // The first matching rule decides the movement's classification; later rules that
                // also match are ignored.
                DbClasificacionRegla rule = PickFirstMatch(movRules, snapshot, mov);
                if (rule == null)
                {
                    // An unmatched movement adds a debug row with a null rule id and no posting,
                    // so it can be traced without failing the document.
                    ret.Debug.Add(new AccountingDebugRow { Stage = "Movimiento", SourceId = mov.NumIdTransaccion.ToString().Trim(), AppliedClasificacionReglaId = null });
                    continue;
                }
                var expanded = await ExpandTemplatesAsync(snapshot, comprobanteId, context, ct, rule.Clasificacion, mov, null, null, "Movimiento", rule.IdClasificacionRegla);
                ret.Postings.AddRange(expanded.Postings);
                ret.Debug.AddRange(expanded.Debug);
            }

            // -------- Caja
            foreach (Merlin_Movimientos_Caja caja in snapshot.Caja ?? new List<Merlin_Movimientos_Caja>())
            {
                // The movement argument is null, so the match depends only on the header; every
                // cash row of one document gets the same rule or none.
                DbClasificacionRegla rule = PickFirstMatch(cajaRules, snapshot, null);
                if (rule == null)
                {
                    ret.Debug.Add(new AccountingDebugRow { Stage = "Caja", SourceId = caja.IntIdCaja.ToString().Trim(), AppliedClasificacionReglaId = null });
                    continue;
                }
                var expanded = await ExpandTemplatesAsync(snapshot, comprobanteId, context, ct, rule.Clasificacion, null, caja, null, "Caja", rule.IdClasificacionRegla);
                ret.Postings.AddRange(expanded.Postings);
                ret.Debug.AddRange(expanded.Debug);
            }

            return ret;
        }

        /// <summary>
        /// Scans the rules in the order the provider returned them and returns the first active one
        /// whose predicates hold, or null for a null or empty list.
        /// </summary>
        private static DbClasificacionRegla PickFirstMatch(List<DbClasificacionRegla> rules, AccountingSnapshot s, Merlin_Movimientos mov)
        {
            foreach (DbClasificacionRegla r in rules ?? new List<DbClasificacionRegla>())
            {
                if (!r.Activo) continue;
                if (!MatchPredicates(r, s, mov)) continue;
                return r;
            }
            return null;
        }

        /// <summary>
        /// Each nullable predicate column acts as a wildcard when null and as an exact-equality
        /// filter when set. Document flags are checked against the header first. The movement-level
        /// columns are checked only when a movement is given, so for the voided and cash stages
        /// they never reject a rule.
        /// </summary>
        private static bool MatchPredicates(DbClasificacionRegla r, AccountingSnapshot s, Merlin_Movimientos mov)
        {
            Merlin_MovimientoDocumentosFacturacion_Enc h = s.Header;

            if (r.Doc_BitEstadoAnulado.HasValue && h.BitEstadoAnulado != r.Doc_BitEstadoAnulado.Value) return false;

            if (r.Doc_BitAnticipos.HasValue && h.BitAnticipos != r.Doc_BitAnticipos.Value) return false;

            if (r.Doc_BitOtrosIngresosEgresosNoCausados.HasValue && h.BitOtrosIngresosEgresosNoCausados != r.Doc_BitOtrosIngresosEgresosNoCausados.Value) return false;

            if (r.Doc_BitLegalizarAnticipos.HasValue && h.BitLegalizarAnticipos != r.Doc_BitLegalizarAnticipos.Value) return false;

            if (mov == null) return true;

            // A movement without a billing concept compares as false here and as 0 for the special
            // item type below. A rule requiring false or 0 therefore matches movements that have
            // no concept.
            if (r.Mov_BitOtrosItms_Anticipos.HasValue && (mov.Merlin_ConceptosFacturacion?.BitOtrosItms_Anticipos ?? false) != r.Mov_BitOtrosItms_Anticipos.Value) return false;

            if (r.Mov_BitEsretencion.HasValue && (mov.Merlin_ConceptosFacturacion?.BitEsretencion ?? false) != r.Mov_BitEsretencion.Value) return false;

            if (r.Mov_IntTipoEspecialItem.HasValue && !((mov.Merlin_ConceptosFacturacion?.IntTipoEspecialItem ?? 0) == r.Mov_IntTipoEspecialItem.Value)) return false;

            if (r.Mov_IntTipoRegistro.HasValue && mov.IntTipoRegistro != r.Mov_IntTipoRegistro.Value) return false;

            return true;
        }


        /// <summary>
        /// Loads templates for the module and classification and builds rows in template order. A
        /// template counts as tax-driven when any of its five source codes equals 7. Such a
        /// template with a movement is expanded once per tax record of that movement, so a movement
        /// with two taxes gives two rows and one with none gives zero rows for that template.
        /// </summary>
        private static async Task<AccountingRulesExpansion> ExpandTemplatesAsync(AccountingSnapshot s, int? comprobanteId, DapperContext context, System.Threading.CancellationToken ct,
            string clasificacion, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos impuesto, string stage, decimal? appliedRuleId)
        {
            AccountingRulesExpansion ret = new AccountingRulesExpansion();

            List<DbPostingTemplate> templates = await AccountingRulesDbProvider.LoadPostingTemplatesAsync(s.Header.IntIdModulo, clasificacion, context, ct);
            foreach (DbPostingTemplate tpl in templates)
            {
                bool templateUsesTax = tpl.Src_StrCuenta == 7 ||
                                       tpl.Src_StrDetalle == 7 ||
                                       tpl.Src_NumValor == 7 ||
                                       tpl.Src_NumValorBase == 7 ||
                                       tpl.Src_NumPorcentajeImpuesto == 7;

                if (templateUsesTax && mov != null)
                {
                    // A null tax collection is replaced by an empty one, which yields no rows
                    // rather than an exception.
                    foreach (Merlin_Movimientos_Impuestos imp in mov.Merlin_Movimientos_Impuestos ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Impuestos>())
                    {
                        EvvaRex_Contabilidad_Detalle row = BuildRowFromTemplate(s, comprobanteId, tpl, mov, caja, imp, context);
                        ret.Postings.Add(row);
                        ret.Debug.Add(new AccountingDebugRow
                        {
                            Stage = stage,
                            Clasificacion = clasificacion,
                            SourceId = mov.NumIdTransaccion.ToString().Trim(),
                            AppliedClasificacionReglaId = appliedRuleId,
                            AppliedPostingTemplateId = tpl.IdPostingTemplate,
                            Posting = row
                        });
                    }
                }
                else
                {
                    // Non-tax templates, and tax templates without a movement (cash and voided
                    // stages), produce exactly one row using the impuesto argument, which
                    // PlanAsync always passes as null.
                    EvvaRex_Contabilidad_Detalle row = BuildRowFromTemplate(s, comprobanteId, tpl, mov, caja, impuesto, context);
                    ret.Postings.Add(row);
                    ret.Debug.Add(new AccountingDebugRow
                    {
                        Stage = stage,
                        Clasificacion = clasificacion,
                        SourceId = mov != null ? mov.NumIdTransaccion.ToString().Trim() : caja != null ? caja.IntIdCaja.ToString().Trim() : s.Header.StrIdDocumento,
                        AppliedClasificacionReglaId = appliedRuleId,
                        AppliedPostingTemplateId = tpl.IdPostingTemplate,
                        Posting = row
                    });
                }
            }

            return ret;
        }

        /// <summary>
        /// Resolution order matters: amounts are resolved first, then ApplyCurrencyPolicy rescales
        /// NumValor and NumValorBase in place, including constant amounts. The missing-account
        /// check runs last, so a row is still returned and added when its account resolves to
        /// empty.
        /// </summary>
        private static EvvaRex_Contabilidad_Detalle BuildRowFromTemplate(AccountingSnapshot s, int? comprobanteId,
            DbPostingTemplate tpl, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp, DapperContext context)
        {
            // Row starts from shared header keys, so every posting of one document carries the
            // same company, module, document and contract values.
            EvvaRex_Contabilidad_Detalle row = NewRowBase(s, comprobanteId);

            row.StrTipoDetalleTotal = tpl.StrTipoDetalleTotal;

            // ------------------------- Cr/Db
            row.StrIdCrDb = ResolveCrDb(tpl.StrIdCrDb, mov, caja);

            // ------------------------- Strings
            row.StrCuenta = ResolveCuentaSource(tpl.Src_StrCuenta, tpl.Cte_StrCuenta, s, mov, caja, imp);
            row.StrDetalle = ResolveDetalleSource(tpl.Src_StrDetalle, tpl.Cte_StrDetalle, s, mov, caja, imp);
            row.StrIdDocContableCruce = ResolveDocContableCruceSource(tpl.Src_StrIdDocContableCruce, tpl.Cte_StrIdDocContableCruce, s, mov, caja, imp);

            // ------------------------- Decimals
            row.NumValor = ResolveNumValorSource(tpl.Src_NumValor, tpl.Cte_NumValor, s, mov, caja, imp);
            row.NumValorBase = ResolveNumValorBaseSource(tpl.Src_NumValorBase, tpl.Cte_NumValorBase, s, mov, caja, imp);
            row.NumPorcentajeImpuesto = ResolveNullableDecimalSource(tpl.Src_NumPorcentajeImpuesto, tpl.Cte_NumPorcentajeImpuesto, s, mov, caja, imp);

            // ------------------------- Ints
            row.IntIdCentroDeCostos = ResolveNullableIntSource(tpl.Src_IntIdCentroDeCostos, tpl.Cte_IntIdCentroDeCostos, s, mov, caja, imp);
            row.IntPlazo = ResolveIntSource(tpl.Src_IntPlazo, tpl.Cte_IntPlazo, s, mov, caja, imp);

            // ------------------------- Currency policy
            ApplyCurrencyPolicy(row, tpl, s, mov, caja, context);

            row.HandleError(string.IsNullOrWhiteSpace(row.StrCuenta), Errors.CONTABILIDAD_SinCuenta);
            return row;
        }

        /// <summary>
        /// A null comprobanteId becomes 0. The cross document id is preset to the row's own
        /// document id. The header's document number is stored trimmed as the accounting document
        /// id, and the NIT stays null when the header has no contract.
        /// </summary>
        private static EvvaRex_Contabilidad_Detalle NewRowBase(AccountingSnapshot s, int? comprobanteId)
        {
            return new EvvaRex_Contabilidad_Detalle
            {
                IntIdComprobante = comprobanteId ?? 0,
                IntIdEmpresa = s.Header.IntIdEmpresa,
                IntIdModulo = s.Header.IntIdModulo,

                StrIdDocumento = s.Header.StrIdDocumento,
                StrIdDocumentoCruce = s.Header.StrIdDocumento,

                NumIdContrato = s.Header.NumIdContrato,

                StrNit = s.Header.Merlin_Contratos?.StrNitUsuario,
                StrIdDocContable = s.Header.NumDocumentonumero.ToString().Trim()
            };
        }

        /// <summary>
        /// The marker "?" takes the debit or credit side from the cash row first, then the
        /// movement. When both are null the "?" itself is returned; any other value is a fixed side
        /// from the template.
        /// </summary>
        private static string ResolveCrDb(string tplCrDb, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja)
        {
            if (tplCrDb == "?")
            {
                if (caja != null) return caja.StrIdCr_Db;
                if (mov != null) return mov.StrIdCr_Db;
            }
            return tplCrDb;
        }

        /// <summary>
        /// Leaves amounts untouched when the policy is None or when the document currency equals
        /// the local currency. Rounding uses Math.Round, which rounds midpoints to even.
        /// </summary>
        private static void ApplyCurrencyPolicy(EvvaRex_Contabilidad_Detalle row, DbPostingTemplate tpl, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, DapperContext context)
        {
            if (tpl.CurrencyPolicy == AccountingMonedaPolicyId.None)
                return;

            // Si NO hay multi-moneda, no hacemos nada.
            if (s.Header.IntIdmoneda == s.Header.IntIdMonedaLocal)
                return;

            // The template's decimal places are used as given; only the fallback from the local
            // currency is clamped to zero or more.
            int decimals = tpl.DecimalPlaces ?? GetLocalDecimalPlaces(context);

            switch (tpl.CurrencyPolicy)
            {
                // Converts only when the cash row has a cash box whose currency differs from the
                // cached local currency parameter and the module is not 1998. A missing cash row
                // or cash box leaves the amounts as resolved.
                case AccountingMonedaPolicyId.CajaVsLocal:
                    // Si caja ya está en moneda local, no transformar.
                    if (caja?.Merlin_cajas == null)
                        return;

                    int localCur = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdMoneda", context);
                    if (caja.Merlin_cajas.IntIdMoneda != localCur && s.Header.IntIdModulo != 1998)
                    {
                        // Example: NumValor 150.25 with a TRM of 4000 and 2 decimals becomes
                        // 601000.00.
                        row.NumValor = System.Math.Round(row.NumValor * s.Header.NumValorTrm, decimals);
                        row.NumValorBase = System.Math.Round(row.NumValorBase * s.Header.NumValorTrm, decimals);
                    }


                    break;

                // Any policy value other than None and CajaVsLocal reaches this branch and
                // multiplies both amounts by the document TRM.
                case AccountingMonedaPolicyId.Transaccion:
                default:
                    // A local con TRM del documento.
                    row.NumValor = System.Math.Round(row.NumValor * s.Header.NumValorTrm, decimals);
                    row.NumValorBase = System.Math.Round(row.NumValorBase * s.Header.NumValorTrm, decimals);
                    break;

            }
        }

        /// <summary>
        /// Looks up the local currency id from the cached parameters, then that currency's decimal
        /// places. It falls back to 2 when the currency record is missing, and negatives are raised
        /// to 0.
        /// </summary>
        private static int GetLocalDecimalPlaces(DapperContext context)
        {
            int localCur = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdMoneda", context);
            Merlin_Monedas localMon = EvvaRex.BussinessObjects.CacheInfo.Cache.Get<Merlin_Monedas>(localCur, context);
            return System.Math.Max(0, (int)(localMon?.IntPlazasDecimales ?? 2));
        }
        #region Constante || Desde BD
        /// <summary>
        /// Each resolver maps a template source code to a value: 0 and any unlisted code use the
        /// template constant, and the other codes read a field from the header, movement, cash row
        /// or tax record. A missing object along the path yields an empty string or zero rather
        /// than an exception.
        /// </summary>
        private static string ResolveCuentaSource(int src, string cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? string.Empty;
                // The purchase destination account wins over the general destination account when
                // both exist.
                case 4: return mov?.Merlin_ConceptosFacturacion?.StrCuentaDestinoCompras ?? mov?.Merlin_ConceptosFacturacion?.StrCuentaDestino ?? string.Empty;
                // The cross document's transactional concept account is tried before the header's
                // own concept account.
                case 5: return mov?.Merlin_MovimientoDocumentosFacturacion_EncDocCruce?.Merlin_ConceptosTransaccionales?.StrCuentaContable ?? s.Header.Merlin_ConceptosTransaccionales?.StrCuentaContable ?? string.Empty;

                case 6: return caja?.Merlin_cajas?.StrCuentaContable ?? string.Empty;

                case 7: return imp?.Merlin_ConceptosFacturacion_Impuesto?.StrCuentaDestinoCompras ?? string.Empty;
                default: return cte ?? string.Empty;
            }
        }

        /// <summary>
        /// Source 2 prefers the movement's concept observation over its detail text.
        /// </summary>
        private static string ResolveDetalleSource(int src, string cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? string.Empty;
                case 2: return mov?.StrObservacionConcepto ?? mov?.StrDetalle ?? string.Empty;
                case 4: return mov?.Merlin_ConceptosFacturacion?.StrDescripcionConcepto ?? string.Empty;
                case 5: return mov?.Merlin_MovimientoDocumentosFacturacion_EncDocCruce?.Merlin_ConceptosTransaccionales?.StrDescripcionConceptoTransaccional ?? string.Empty;
                case 6: return caja?.Merlin_cajas?.StrNombreCaja ?? string.Empty;
                case 7: return imp?.Merlin_ConceptosFacturacion_Impuesto?.StrDescripcionConcepto ?? string.Empty;
                default: return cte ?? string.Empty;
            }
        }

        /// <summary>
        /// Sources 8 and 9 reduce the header or the movement's cross document id with
        /// IdDocReducido(9). Source 9 returns empty when the movement has no cross document.
        /// </summary>
        private static string ResolveDocContableCruceSource(int src, string cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? string.Empty;
                case 1: return s.Header.StrDocReferenciaCompras ?? string.Empty;
                case 8: return s.Header.IdDocReducido(9);
                case 9: return mov?.Merlin_MovimientoDocumentosFacturacion_EncDocCruce == null ? string.Empty : mov.Merlin_MovimientoDocumentosFacturacion_EncDocCruce.IdDocReducido(9);


            }
            return cte ?? string.Empty;
        }

        /// <summary>
        /// Source 12 adds all of the movement's tax amounts to its value: a movement of 100 with
        /// taxes of 19 and 5 gives 124. The other sources return a single field.
        /// </summary>
        private static decimal ResolveNumValorSource(int src, decimal? cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? 0m;
                case 2: return mov?.NumValor ?? 0m;
                case 6: return caja?.NumValor ?? 0m;
                case 7: return imp?.NumValorImpuesto ?? 0m;
                case 12:
                    decimal baseVal = mov?.NumValor ?? 0m;
                    decimal imp2 = mov?.Merlin_Movimientos_Impuestos == null ? 0m : mov.Merlin_Movimientos_Impuestos.Sum(x => x.NumValorImpuesto);
                    return baseVal + imp2;
            }
            return cte ?? 0m;
        }

        /// <summary>
        /// Source 2 takes the movement quantity and source 7 takes the tax record's base value.
        /// </summary>
        private static decimal ResolveNumValorBaseSource(int src, decimal? cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? 0m;
                case 2: return mov?.NumCantidad ?? 0m;
                case 7: return imp?.NumValor ?? 0m;
            }
            return cte ?? 0m;
        }

        /// <summary>
        /// Unlike the non-nullable resolvers, a null constant or null field stays null here instead
        /// of becoming 0.
        /// </summary>
        private static decimal? ResolveNullableDecimalSource(int src, decimal? cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte;
                case 2: return mov?.NumValorFacturacion;
                case 7: return imp?.NumTasa;
                    
            }
            return cte;
        }

        /// <summary>
        /// Source 10 gives the whole days between document date and due date. A due date 30 days
        /// after the document date gives 30, a missing due date gives 0, and a due date before the
        /// document date gives a negative number.
        /// </summary>
        private static int ResolveIntSource(int src, int? cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte ?? 0;
                case 10:
                    if (s.Header?.DatFechaDocumento == null) return 0;
                    var ini = s.Header.DatFechaDocumento.Value;
                    var fin = s.Header.DatFechaVencimiento ?? ini;
                    return (fin - ini).Days;
            }
            return cte ?? 0;
        }

        /// <summary>
        /// Only source 2 reads the movement's cost center; a missing movement gives null.
        /// </summary>
        private static int? ResolveNullableIntSource(int src, int? cte, AccountingSnapshot s, Merlin_Movimientos mov, Merlin_Movimientos_Caja caja, Merlin_Movimientos_Impuestos imp)
        {
            switch (src)
            {
                case 0: return cte;
                case 2: return mov?.IntIdCentroDeCostos;
            }
            return cte;
        }
        #endregion
        




    }

    /// <summary>
    /// Accumulates the whole plan, with expansion results appended stage by stage.
    /// </summary>
    internal sealed class AccountingRulesPlanResult
    {
        public List<EvvaRex_Contabilidad_Detalle> Postings { get; set; } = new List<EvvaRex_Contabilidad_Detalle>();
        public List<AccountingDebugRow> Debug { get; set; } = new List<AccountingDebugRow>();
    }

    /// <summary>
    /// Holds the rows from one rule's template expansion before PlanAsync merges them into the plan
    /// result.
    /// </summary>
    internal sealed class AccountingRulesExpansion
    {
        public List<EvvaRex_Contabilidad_Detalle> Postings { get; set; } = new List<EvvaRex_Contabilidad_Detalle>();
        public List<AccountingDebugRow> Debug { get; set; } = new List<AccountingDebugRow>();
    }

    /// <summary>
    /// One trace entry per expanded row, plus one per unmatched movement or cash row and one for
    /// the voided stage. Posting references the same object placed in Postings, so later changes to
    /// a posting show in its trace.
    /// </summary>
    public sealed class AccountingDebugRow
    {
        public string Stage { get; set; }
        public string Clasificacion { get; set; }
        public string SourceId { get; set; }
        public decimal? AppliedClasificacionReglaId { get; set; }
        public decimal? AppliedPostingTemplateId { get; set; }
        public EvvaRex_Contabilidad_Detalle Posting { get; set; }
    }
}
