/*
 * Turns lines of accounting error text into InconsistenciaContable records, runs each record
 * through an ordered list of diagnostic rules, and builds yearly third-party reports. Each rule
 * queries the document's header, movement, cash and tax rows and, on a match, sets Diagnostico and
 * stores a SQL text in ScriptCorregir; this class does not execute that text. A rule returns true
 * to stop the remaining rules for that record. The report part lists third parties by module
 * group, sums their values for the year with one query per third party, and sends each group to
 * Excel. The static RemovableParts, ModulosNoContabilizan and Reglas must be filled before use.
 */
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.ContabilidadBO.AnalisisInconsistencias;
using EvvaRex.ContabilidadBO.MediosMagneticos;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using EvvaRex.Helpers;
using EvvaRex.FileManager;

namespace EvvaRex.ContabilidadBO
{
    public static class ContabFuncs
    {
        /// <summary>
        /// Substrings that act as field separators in an error line. Each is replaced with '~'
        /// before splitting, so a '~' already in the text also splits a field. While this is null,
        /// RemoveTextErrorParts throws, and because that call sits outside the try in
        /// ObtenerInconsistenciaDeTexto, the exception reaches the caller.
        /// </summary>
        private static List<string> RemovableParts;
        /// <summary>
        /// Module ids that count as not posting to accounting even when their module row has an
        /// accounting module set; read only by DiagnosticoModuloNoSeContabiliza.
        /// </summary>
        private static List<Modelos.Shared.Enums.Modules> ModulosNoContabilizan { get; set; }
        /// <summary>
        /// Ordered diagnostic rules. GenerarSolucionesAutomaticoAsync calls them in list order and
        /// stops at the first that returns true, so the order decides which diagnosis and script a
        /// record ends with. Several rules act only while Diagnostico is still SinDiagnostico, so
        /// an earlier rule that sets a diagnosis but returns false still blocks them.
        /// </summary>
        public static List<Func<InconsistenciaContable, DapperContext, Task<bool>>> Reglas { get; set; }

        /// <summary>
        /// Parses each error line into a record, using piece 1 as the document, piece 2 as the
        /// debit and piece 3 as the credit, and returns only the distinct records. An empty input
        /// list gives an empty result.
        /// </summary>
        public static List<InconsistenciaContable> ObtenerInconsistenciaDeTexto(List<string> datos, DapperContext context)
        {
            List<InconsistenciaContable> inconsis = new List<InconsistenciaContable>();
            string[] errorData;
            foreach (var data in datos)
            {
                // Splitting happens before the try, so a failure here is not swallowed the way
                // parse errors are.
                errorData = RemoveTextErrorParts(data);
                // Any failure inside the try drops that line silently. Examples are fewer than
                // four pieces, an empty credit piece, or a number that does not parse.
                try
                {
                    // The credit piece loses its last character before parsing, so pieces "",
                    // "FV1", "100.5", "90.0;" give debit 100.5 and credit 90.0. Dots become commas
                    // and decimal.Parse then uses the current culture. The intended value is read
                    // only where the comma is that culture's decimal separator.
                    InconsistenciaContable inconsistencia = new InconsistenciaContable()
                    {
                        Documento =  errorData[1],
                        Debito = decimal.Parse(errorData[2].Replace(".", ",")),
                        Credito = decimal.Parse(errorData[3].Substring(0, errorData[3].Length - 1).Replace(".", ","))
                    };

                    // Signed difference used by every rule; debit 100.5 and credit 90.0 give 10.5,
                    // and a larger credit gives a negative value.
                    inconsistencia.Diferencia = inconsistencia.Debito - inconsistencia.Credito;

                    // A line that repeats the same document, debit and credit is added once. The
                    // first occurrence is kept.
                    if (inconsis.Where(x => x.Documento == inconsistencia.Documento
                        && x.Debito == inconsistencia.Debito
                        && x.Credito == inconsistencia.Credito).FirstOrDefault() == null)
                        inconsis.Add(inconsistencia);

                }
                catch (Exception)
                {
                }
            }

            return inconsis;
        }

        /// <summary>
        /// Replaces every configured separator with '~' and splits on it, so with a part "X" the
        /// text "aXbXc" becomes "a~b~c" and then a, b, c. The parts are replaced in list order,
        /// which matters when one part contains another.
        /// </summary>
        private static string[] RemoveTextErrorParts(string error)
        {
            foreach (var part in RemovableParts)
            {
                error = error.Replace(part, "~");
            }

            return error.Split('~');
        }


        /// <summary>
        /// Runs the rules one record at a time and one rule at a time, awaiting each. It changes
        /// the records in place and returns the same list object it received.
        /// </summary>
        public static async Task<List<InconsistenciaContable>> GenerarSolucionesAutomaticoAsync(List<InconsistenciaContable> inconsistencias, DapperContext context)
        {
            var tareas = new List<Task>();

            foreach (var inconsistencia in inconsistencias)
            {
                // Throws when Reglas is null. An empty rule list leaves every record unchanged.
                foreach (var regla in Reglas)
                {
                    var res = await regla(inconsistencia, context);
                    // The first rule that claims the record ends the search for it; later rules
                    // never see that record.
                    if (res)
                        break;
                }
            }

            return inconsistencias;
        }

        /// <summary>
        /// Acts only on undiagnosed records of module 996 with BitLegalizarAnticipos set. It finds
        /// a single advance line whose applied value exceeds the document's items plus taxes by
        /// exactly the negative difference. When found, it writes a script that lowers that advance
        /// line and recomputes retentions.
        /// </summary>
        public static async Task<bool> DiagnosticoLegalizarAnticiposProveedorMayorValor(InconsistenciaContable inconsistencia, DapperContext context)
        {
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var enc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento").FirstOrDefaultAsync();

                    // FirstOrDefaultAsync can return null when the document is not in the header
                    // table, and such a document is skipped.
                    if (enc != null && enc.IntIdModulo == 996 && enc.BitLegalizarAnticipos)
                    {
                        // Totals the tax rows, the non-advance item lines, and the 'Anticipos'
                        // lines of the document, and counts the 'Anticipos' lines. The final
                        // select always returns one row, so the FirstOrDefault below has a row to
                        // read.
                        var cmd = @"declare @TotalImpuestos numeric(18,3)
    , @TotalItems numeric(18, 3)
    , @TotalAplicadoAnticipo numeric(18,3)
    , @AnticiposAfectados numeric(18,3)
select @TotalImpuestos = sum(NumValorImpuesto)
    from Merlin_Movimientos_Impuestos
    where StrIdDocumento = @StrIdDocumento 

select @TotalItems = sum(NumValor)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto != 'Anticipos' 

select @TotalAplicadoAnticipo = sum(NumValor)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' 

select @AnticiposAfectados= count(*)
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' 


select @TotalImpuestos +@TotalItems as AplicadoItems, @TotalAplicadoAnticipo as AplicadoAnticipo,@AnticiposAfectados as AnticiposAfectados ";

                        var datosLegalizar = (await dpCx.QueryAsync<DatosLegalizarAnticipo>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
                        // Example: items plus taxes 1000 and one advance line of 1200 give 1000 -
                        // 1200 = -200. The rule matches only when Diferencia is exactly -200.
                        if (datosLegalizar.AplicadoAnticipo > datosLegalizar.AplicadoItems &&
                            datosLegalizar.AplicadoItems - datosLegalizar.AplicadoAnticipo == inconsistencia.Diferencia
                            && datosLegalizar.AnticiposAfectados == 1)
                        {
                            // Set before the two lookups below, so the return value is true even
                            // though the script is built afterwards.
                            inconsistencia.Diagnostico = Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
                            cmd = @"select NumIdTransaccion
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' ";
                            // With exactly one 'Anticipos' line, this and the next query read the
                            // same row: its transaction id and the advance document it crosses.
                            var idTrans = (await dpCx.QueryAsync<decimal>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

                            cmd = @"select StrIdDocumentoCruce
    from Merlin_Movimientos
    where StrIdDocumento = @StrIdDocumento
        and StrObservacionConcepto = 'Anticipos' ";
                            var docAnticipo = (await dpCx.QueryAsync<string>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
                            // Subtracts the absolute difference from the advance line, 200 in the
                            // example above, then runs the retention procedure for this document
                            // and for the advance document. Single quotes in both ids are doubled
                            // first.
                            inconsistencia.ScriptCorregir = $"update Merlin_Movimientos set NumValor = NumValor - {Math.Abs(inconsistencia.Diferencia).TransformToSqlStringNumber(3)} where NumIdTransaccion = {idTrans}; " +
                                $"   exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{EscaparTextoSql(inconsistencia.Documento)}';" +
                                $"    exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{EscaparTextoSql(docAnticipo)}'; ";
                        }
                    }
                }
            }
            // True also when Diagnostico already held this value from another rule.
            return inconsistencia.Diagnostico == Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
        }
        /// <summary>
        /// Flags undiagnosed records of module 1 or 17 whose debit side is zero as a cash sale that
        /// was never collected. The rule stores only a comment as script, since the fix is manual.
        /// </summary>
        public static async Task<bool> DiagnosticoVentaContadoSinRecaudar(InconsistenciaContable inconsistencia, DapperContext context)
        {
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var enc = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento").FirstOrDefaultAsync();
                    var cmd = @"select BitTransaccionCredito
    from Merlin_ConceptosTransaccionales
    where IntIdConceptoTransaccional
        in (select IntIdConceptoTransaccional
                from Merlin_MovimientoDocumentosFacturacion_Enc
                where StrIdDocumento = @StrIdDocumento )";

                    var credito = (await dpCx.QueryAsync<bool>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

                    // Requires a header row; a document missing from the header table keeps
                    // SinDiagnostico.
                    if (enc != null && (enc.IntIdModulo == 1 || enc.IntIdModulo == 17) && inconsistencia.Debito == 0)
                    {
                        inconsistencia.Diagnostico = Diagnostico.VentaContadoSinRecaudo;
                        // Only a SQL comment, listing three manual options: collect the document,
                        // void it, or move it to receivables.
                        inconsistencia.ScriptCorregir = "-- No se puede corregir automáticamente, Podrías: 1. Recaudar el documento 2. Anular el documento, 3. Trasladar a Cxc";
                    }


                }
            }
            // Because the rule succeeds with an empty fix, later rules do not run for this record.
            return inconsistencia.Diagnostico == Diagnostico.VentaContadoSinRecaudo;
        }

        /// <summary>
        /// Compares the net cash of a document with its items plus taxes. It does not check
        /// Diagnostico first, so it can overwrite a diagnosis set earlier. It sets one of three
        /// diagnoses depending on the module and the sign of the gap.
        /// </summary>
        private static async Task<bool> MayorValorCajaEnPos(InconsistenciaContable inconsistencia, DapperContext context)
        {
            // Cash debits count positive and credits negative. Missing sums become 0, and the cash
            // transaction used for a fix is the smallest debit id. Example: cash debit 1100 and
            // credit 50, items 900, taxes 100 give ValorCaja 1050 and DiferenciaCaja 1050 - 900 -
            // 100 = 50.
            var cmd = @"declare 
       @NumValor numeric(18, 3) 
   ,   @NumImpuestos numeric(18,3) 
   ,   @NumValorCaja numeric(18,3) 
   ,   @IntIdModulo int
   ,   @NumIdTransaccion numeric 
select @NumValor = coalesce(sum(NumValor),0) 
   from Merlin_Movimientos 
   where StrIdDocumento = @StrIdDocumento 
select @NumImpuestos = coalesce(sum(NumValorImpuesto),0) 
   from Merlin_Movimientos_Impuestos 
   where StrIdDocumento = @StrIdDocumento 
select @NumValorCaja = coalesce(sum(DiferenciaCaja),0) from 
   ( 
       select case when StrIdCr_Db = 'D' then NumValor else NumValor * -1 end as DiferenciaCaja 
           from Merlin_Movimientos_Caja 
           where StrIdDocumento = @StrIdDocumento 
   ) as t 
select @NumIdTransaccion = min(NumIdtransaccion) 
   from Merlin_Movimientos_Caja 
   where StrIdDocumento = @StrIdDocumento 
   and StrIdCr_Db = 'D' 
select @IntIdModulo = IntIdModulo 
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select   
  @NumValorCaja ValorCaja, 
  @NumValor ValorItems, 
  @NumImpuestos ValorImpuestos,
  coalesce(@NumValorCaja - @NumValor - @NumImpuestos, 0) as DiferenciaCaja ,
  coalesce(@NumIdTransaccion, 0) as Transaccion,
  coalesce(@IntIdModulo, 0) as Modulo 
";
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var data = (await dpCx.QueryAsync<MayorValorCajaEnPosData>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();

                if (data != null)
                {
                    // For module 17 the 50 of surplus in the example is subtracted from the chosen
                    // cash debit line. Transaccion is 0 when the document has no debit cash line.
                    if (data.DiferenciaCaja > 0 && data.Modulo == 17)
                    {
                        inconsistencia.Diagnostico = Diagnostico.PosMayorValorCaja;
                        // The difference is written in SQL number format, independent of the
                        // current culture.
                        inconsistencia.ScriptCorregir = "update Merlin_Movimientos_Caja set NumValor = NumValor - " + data.DiferenciaCaja.TransformToSqlStringNumber(3) + " where NumIdTransaccion = " + data.Transaccion.ToString("G0") + " ";
                    }

                    // Cannot overlap the branch above: a ValorCaja of 0 with positive items plus
                    // taxes makes DiferenciaCaja negative.
                    if (data.ValorItems + data.ValorImpuestos > 0 && data.Modulo == 17 && data.ValorCaja == 0)
                    {
                        inconsistencia.Diagnostico = Diagnostico.PosSinRecaudar;
                        inconsistencia.ScriptCorregir = "-- Factura POS sin recaudar";
                    }

                    // Same surplus fix applied to module 4 documents. Returning here makes the
                    // rule report success for this case.
                    if (data.DiferenciaCaja > 0 && data.Modulo == 4)
                    {
                        inconsistencia.Diagnostico = Diagnostico.RecaudoMayorQueValorAplicado;
                        inconsistencia.ScriptCorregir = "update Merlin_Movimientos_Caja set NumValor = NumValor - " + data.DiferenciaCaja.TransformToSqlStringNumber(3) + " where NumIdTransaccion = " + data.Transaccion.ToString("G0") + " ";
                        return inconsistencia.Diagnostico == Diagnostico.RecaudoMayorQueValorAplicado;
                    }
                }
            }
            // PosSinRecaudar is stored but yields false, so the rule loop goes on. Rules that
            // require SinDiagnostico then skip the record.
            return inconsistencia.Diagnostico == Diagnostico.PosMayorValorCaja;
        }

        /// <summary>
        /// Treats an absolute difference under 1 as a rounding gap. It absorbs the gap into the
        /// last tax row, or into the last movement line when the document has no tax rows.
        /// </summary>
        public static async Task<bool> DiagnosticoDescuadreCentesimas(InconsistenciaContable inconsistencia, DapperContext context)
        {
            Merlin_Modulos m = await Cache.Get<Merlin_Modulos>(1, context);
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                // Example: -0.35 qualifies and 1.00 does not. Records that do not qualify keep
                // SinDiagnostico.
                inconsistencia.Diagnostico = (Math.Abs(inconsistencia.Diferencia) < 1) ? Diagnostico.DescuadreCentesimas : Diagnostico.SinDiagnostico;
                if (inconsistencia.Diagnostico == Diagnostico.DescuadreCentesimas)
                {
                    using (var dpCx = Cx.CloneOrDefault(context))
                    {
                        // These reads are synchronous. A missing header makes enc null, and the
                        // switch below then takes the default sign.
                        var enc = dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>().Where(inconsistencia.Documento, "StrIdDocumento")
                            .Query().FirstOrDefault();
                        var imps = dpCx.Select<Merlin_Movimientos_Impuestos>().Where(inconsistencia.Documento, "StrIdDocumento").Query();

                        var diferencia = inconsistencia.Diferencia.TransformToSqlStringNumber(3);
                        // The difference is added as is by default. For module 16, and for module
                        // 996 with BitLegalizarAnticipos set, its sign is flipped. So a Diferencia
                        // of 0.35 becomes +0.35 normally and -0.35 there.
                        switch (enc?.IntIdModulo)
                        {
                            case 996:
                                if (enc.BitLegalizarAnticipos)
                                    diferencia = (inconsistencia.Diferencia * -1).TransformToSqlStringNumber(3);
                                break;
                            case 16:
                                diferencia = (inconsistencia.Diferencia * -1).TransformToSqlStringNumber(3);
                                break;
                            default:
                                break;
                        }
                        // The script touches only the last tax row returned by the query.
                        var imp = imps.LastOrDefault();
                        if (imp != null)
                        {
                            inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Impuestos set NumValorImpuesto = NumValorImpuesto + {diferencia} where NumIdTransaccion = {imp.NumIdTransaccion} ";
                        }
                        else
                        {
                            // Fallback when the document has no tax rows. The adjustment goes to
                            // the last movement line.
                            var mov = dpCx.Select<Merlin_Movimientos>().Where(inconsistencia.Documento, "StrIdDocumento").Query();
                            // This path adds Diferencia without the module sign flip. "G3" keeps
                            // three significant digits, so 0.4567 is written as 0.457, and any
                            // comma becomes a dot.
                            inconsistencia.ScriptCorregir = $"update Merlin_Movimientos set NumValor = NumValor + {inconsistencia.Diferencia.ToString("G3").Replace(",", ".")} where NumIdTransaccion = {mov.LastOrDefault().NumIdTransaccion} ";
                        }
                    }
                }
            }
            return inconsistencia.Diagnostico == Diagnostico.DescuadreCentesimas;
        }

        /// <summary>
        /// Flags an undiagnosed record whose document's module does not post to accounting. It also
        /// marks documents missing from the header table as DocumentoNoExiste.
        /// </summary>
        public static async Task<bool> DiagnosticoModuloNoSeContabiliza(InconsistenciaContable inconsistencia, DapperContext context)
        {
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                var cmd = @"select *
    from Merlin_Modulos
    where IntIdModulo in (select IntIdModulo from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento) ";
                using (var dpcx = Cx.CloneOrDefault(context))
                {
                    // The module row is reached through the document's header. No row means the
                    // document has no header.
                    var modulo = (await dpcx.QueryAsync<Merlin_Modulos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).FirstOrDefault();
                    if (modulo != null)
                    {
                        // Flags the record when the module has no DocMgr_ModuloContable value or
                        // its id is in ModulosNoContabilizan. Otherwise the record stays
                        // SinDiagnostico.
                        inconsistencia.Diagnostico = !(modulo.DocMgr_ModuloContable != null && !ModulosNoContabilizan.Contains((Modelos.Shared.Enums.Modules)modulo.IntIdModulo))
                            ? Diagnostico.ModuloNoSeContabiliza : Diagnostico.SinDiagnostico;
                    }
                    else
                    {
                        // Returns false, but the record now blocks every later rule that requires
                        // SinDiagnostico.
                        inconsistencia.Diagnostico = Diagnostico.DocumentoNoExiste;
                        inconsistencia.ScriptCorregir = "-- No se encontró el documento";
                    }
                    if (inconsistencia.Diagnostico == Diagnostico.ModuloNoSeContabiliza)
                    {
                        inconsistencia.ScriptCorregir = "-- Modulo sin interfase contable.";
                    }
                }
            }
            return inconsistencia.Diagnostico == Diagnostico.ModuloNoSeContabiliza;
        }

        /// <summary>
        /// Handles module 996 documents with BitLegalizarAnticipos set and a negative difference.
        /// When the debit lines cross exactly one other document, it adds the difference to this
        /// document's line that crosses it. It does not check Diagnostico first.
        /// </summary>
        public static async Task<bool> DiagnosticoLegalizarAnticipoProvMayorValorAplicado(InconsistenciaContable inconsistencia, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {

                // Sends three result sets: the header flags, this document's lines, and per
                // crossed document of its debit lines, the sum of lines from other documents
                // crossing it.
                var cmd = @"declare 
   @IntIdModulo int 
   , @BitLegalizarAnticipos bit 
   , @NumValorDb numeric 
   , @NumValorCr numeric 
select IntIdModulo, BitLegalizarAnticipos 
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select NumIdTransaccion, StrIdDocumento, StrIdDocumentoCruce, StrIdCr_Db, NumValor 
   from Merlin_Movimientos 
   where StrIdDocumento = @StrIdDocumento 
select StrIdDocumentoCruce,  sum(NumValor) as ValorLegalizado 
   from Merlin_Movimientos 
   where StrIdDocumentoCruce in (select distinct StrIdDocumentoCruce 
                                   from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento and StrIdCr_Db = 'D') 
   and StrIdDocumento != StrIdDocumentoCruce  
  group by StrIdDocumentoCruce ";

                // The grid reader must be read in order. The later sets are read only when the
                // header check passes.
                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = inconsistencia.Documento });
                var docInfo = (await reader.ReadAsync<DocInfo>()).FirstOrDefault();

                if (docInfo != null && docInfo.IntIdModulo == 996 && docInfo.BitLegalizarAnticipos && inconsistencia.Diferencia < 0)
                {
                    var docMov = (await reader.ReadAsync<DocMov>()).ToList();
                    var valors = (await reader.ReadAsync<ValorLegalizadoPorAnticipo>()).ToList();

                    // More than one crossed document is ambiguous, so no diagnosis is made.
                    if (valors.Count() == 1)
                    {
                        var anticipo = valors.FirstOrDefault().StrIdDocumentoCruce;
                        var registro = docMov.Where(x => x.StrIdDocumentoCruce== anticipo).FirstOrDefault();
                        inconsistencia.Diagnostico = Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
                        // Adds the negative difference to the matching line, so a Diferencia of
                        // -150 lowers that line by 150.
                        inconsistencia.ScriptCorregir = "update Merlin_Movimientos set NumValor = NumValor + " + inconsistencia.Diferencia.TransformToSqlStringNumber(3) + " where NumIdTransaccion = " + registro.NumIdTransaccion.TransformToSqlStringNumber(3);
                    }
                }
            }
            return inconsistencia.Diagnostico == Diagnostico.LegalizarAnticipoProvMayVlrAplicadoAnticipo;
        }

        /// <summary>
        /// Handles module 996 documents without BitLegalizarAnticipos and with a positive
        /// difference. It looks for a tax row equal to the difference on a transaction that carries
        /// more than one tax row, and scripts the removal of that extra rate. It does not check
        /// Diagnostico first.
        /// </summary>
        public static async Task<bool> DiagnosticoDosTarifasImpuestoEgresoLibre(InconsistenciaContable inconsistencia, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var cmd = @"select IntIdModulo, BitLegalizarAnticipos  
   from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumento = @StrIdDocumento 
select * 
   from Merlin_Movimientos_Impuestos 
   where StrIdDocumento = @StrIdDocumento  ";

                var reader = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = inconsistencia.Documento });
                var docInfo = (await reader.ReadAsync<DocInfo>()).FirstOrDefault();

                if (docInfo != null && docInfo.IntIdModulo == 996 && !docInfo.BitLegalizarAnticipos && inconsistencia.Diferencia > 0)
                {
                    var impuestos = (await reader.ReadAsync<Merlin_Movimientos_Impuestos>()).ToList();
                    // Needs exact equality with the difference; a tax of 80.001 does not match 80.
                    var impEncontrado = impuestos.Where(x => x.NumValorImpuesto == inconsistencia.Diferencia).FirstOrDefault();
                    if (impEncontrado != null)
                    {
                        var variasTarifas = impuestos.Where(x => x.NumIdTransaccion == impEncontrado.NumIdTransaccion).ToList();
                        // Example: transaction 55 holds rows of 190 and 80, Diferencia is 80, so
                        // the row of 80 is the one removed.
                        if (variasTarifas.Count() > 1)
                        {
                            inconsistencia.Diagnostico = Diagnostico.DosTarifasImpuestoEgresoLibre;
                            // The delete matches the transaction and the value together, so every
                            // row of that value on the transaction goes.
                            inconsistencia.ScriptCorregir = "delete from Merlin_Movimientos_Impuestos where NumIdTransaccion = " + impEncontrado.NumIdTransaccion.TransformToSqlStringNumber(0) +
                                "   and NumValorImpuesto = " + inconsistencia.Diferencia.TransformToSqlStringNumber(3) + " ";
                        }
                    }
                }
            }
            return inconsistencia.Diagnostico == Diagnostico.DosTarifasImpuestoEgresoLibre;
        }

        /// <summary>
        /// For payments or collections whose difference equals a tax of a crossed document, in
        /// absolute value. It finds this document's matching line and scripts either a copy of that
        /// tax onto the line or an increase of the line's existing tax.
        /// </summary>
        public static async Task<bool> DiagnosticoProblemaImpuestosPago(InconsistenciaContable inconsistencia, DapperContext context)
        {
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var impuestos = await GetImpuestosDocCrucePagorecaudo(inconsistencia, context);

                    // Absolute value because the payment side can show the difference with either
                    // sign; -50 matches a tax of 50.
                    var impuestosCoinciden = impuestos.Where(x => x.NumValorImpuesto == Math.Abs(inconsistencia.Diferencia)).ToList();

                    // Every movement, from any document, that crosses one of the documents this
                    // one crosses.
                    var movimientosCoincidenDocCruce = await GetMovimientosCruzanRecaudoPago(inconsistencia, dpCx);

                    foreach (var impuesto in impuestosCoinciden)
                    {
                        var movCruce = movimientosCoincidenDocCruce.Where(x => x.NumIdTransaccion == impuesto.NumIdTransaccion).FirstOrDefault();
                        // movCruce is null when no crossing movement has the tax's transaction id,
                        // and that tax is then skipped.
                        if (movCruce == null)
                            continue;
                        // Lines of this document with the taxed line's concept that cross the
                        // taxed document.
                        var movs = movimientosCoincidenDocCruce.Where(x => x.NumIdConcepto== movCruce.NumIdConcepto && x.StrIdDocumentoCruce == movCruce.StrIdDocumento && x.StrIdDocumento == inconsistencia.Documento).ToList();

                        foreach (var mov in movs)
                        {
                            var existeEnTablaImp = await GetImpuestoTransaccion(mov.NumIdTransaccion, dpCx);
                            if(existeEnTablaImp == null)
                            {
                                inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
                                // The line has no tax row, so the script inserts a copy of the
                                // crossed document's tax on it.
                                AsignarScriptClonarImpuesto(inconsistencia, impuesto, mov);
                                break;
                            }
                            else
                            {
                                // Example: the existing tax is 300 and the difference is -50, so
                                // the script sets it to 350. The change to existeEnTablaImp only
                                // feeds the script text.
                                if(existeEnTablaImp.NumValorImpuesto != Math.Abs(inconsistencia.Diferencia))
                                {
                                    inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
                                    existeEnTablaImp.NumValorImpuesto += Math.Abs(inconsistencia.Diferencia);
                                    inconsistencia.ScriptCorregir = $"update Merlin_Movimientos_Impuestos set NumValorImpuesto = {existeEnTablaImp.NumValorImpuesto.TransformToSqlStringNumber(3)}"
                                        + $"   where NumIdTransaccion = {existeEnTablaImp.NumIdTransaccion.TransformToSqlStringNumber(3)}";
                                    break;
                                }
                            }
                        }
                        // The first tax that yields a script ends the search.
                        if (inconsistencia.Diagnostico != Diagnostico.SinDiagnostico)
                        {
                            break;
                        }
                    }
                }
            }

            return inconsistencia.Diagnostico == Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
        }

        /// <summary>
        /// Variant that matches a tax equal to the signed difference, so only positive differences
        /// can match. It fetches the candidate lines with a query and scripts a copy only when a
        /// line has no tax row; a line that already has one is left as is.
        /// </summary>
        public static async Task<bool> DiagnosticoProblemaImpuestosRecaudoPago(InconsistenciaContable inconsistencia, DapperContext context)
        {
            if (inconsistencia.Diagnostico == Diagnostico.SinDiagnostico)
            {
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var impuestos = await GetImpuestosDocCrucePagorecaudo(inconsistencia, context);

                    var impuestosCoinciden = impuestos.Where(x => x.NumValorImpuesto == inconsistencia.Diferencia).ToList();

                    foreach (var impuesto in impuestosCoinciden)
                    {
                        var movs = await GetMovimientosCruzanImpuesto(inconsistencia, impuesto, context);
                        foreach (var mov in movs)
                        {
                            var existeEnTablaImp = await GetImpuestoTransaccion(mov.NumIdTransaccion, dpCx);
                            if (existeEnTablaImp == null)
                            {
                                inconsistencia.Diagnostico = Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
                                AsignarScriptClonarImpuesto(inconsistencia, impuesto, mov);
                                break;
                            }

                        }
                        if (inconsistencia.Diagnostico != Diagnostico.SinDiagnostico)
                        {
                            break;
                        }
                    }
                }
            }
            return inconsistencia.Diagnostico == Diagnostico.ImpuestoNoAplicadoEnPagoRecaudo;
        }

        /// <summary>
        /// Tax rows of every document that this document's lines cross, ordered by tax value.
        /// </summary>
        private static async Task<List<Merlin_Movimientos_Impuestos>> GetImpuestosDocCrucePagorecaudo(InconsistenciaContable inconsistencia, DapperContext context)
        {
            var cmd = @"SELECT *
    FROM Merlin_Movimientos_Impuestos
    WHERE StrIdDocumento IN(SELECT distinct StrIdDocumentoCruce from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento )
   order by NumValorImpuesto ";

            return (await context.QueryAsync<Merlin_Movimientos_Impuestos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).ToList();
        }

        /// <summary>
        /// This document's lines crossing the tax's document whose concept equals that of the taxed
        /// transaction.
        /// </summary>
        private static async Task<List<Merlin_Movimientos>> GetMovimientosCruzanImpuesto(InconsistenciaContable inconsistencia, Merlin_Movimientos_Impuestos impuesto, DapperContext context)
        {
            var cmd = @"select *
   from Merlin_Movimientos
   where StrIdDocumento = @StrIdDocumento
       and StrIdDocumentoCruce = @StrIdDocumentoCruce
       and NumIdConcepto in (select NumIdConcepto
                           from Merlin_Movimientos
                           where NumIdTransaccion in (@NumIdTransaccion) )
";

            return (await context.QueryAsync<Merlin_Movimientos>(cmd, new { StrIdDocumentoCruce = impuesto.StrIdDocumento, StrIdDocumento = inconsistencia.Documento, NumIdTransaccion = impuesto.NumIdTransaccion })).ToList();
        }

        /// <summary>
        /// First tax row of a transaction, or null when it has none.
        /// </summary>
        private static async Task<Merlin_Movimientos_Impuestos> GetImpuestoTransaccion(decimal idTransaccion, DapperContext context)
        {
            var cmd = @"select *
    from Merlin_Movimientos_Impuestos
    where NumIdTransaccion = @NumIdTransaccion ";
            return (await context.QueryAsync<Merlin_Movimientos_Impuestos>(cmd, new { NumIdTransaccion = idTransaccion })).FirstOrDefault();
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a SQL string literal: A'B becomes A''B.
        /// Null stays null and interpolates as empty text.
        /// </summary>
        private static string EscaparTextoSql(string valor)
        {
            return valor?.Replace("'", "''");
        }

        /// <summary>
        /// Builds an insert that copies the tax's concepts, base, rate and amounts onto the given
        /// line's transaction and document. It then runs the retention procedure for the taxed
        /// document and for this document.
        /// </summary>
        private static void AsignarScriptClonarImpuesto(InconsistenciaContable inconsistencia, Merlin_Movimientos_Impuestos impuesto, Merlin_Movimientos mov)
        {
            inconsistencia.ScriptCorregir = "insert into Merlin_Movimientos_Impuestos " +
           "  (NumIdTransaccion,StrIdDocumento,NumIdConcepto,NumIdConcepto_Impuesto,NumValor,NumTasa,NumValorImpuesto,ValorImpuestoMonedaLocal,BaseImpuestoMonedaLocal,NumValorImpuestoObsequios)" +
           $"  values " +
           $"  (   {mov.NumIdTransaccion}," +
           $"      '{EscaparTextoSql(mov.StrIdDocumento)}'," +
           $"      {impuesto.NumIdConcepto}," +
           $"      {impuesto.NumIdConcepto_Impuesto}," +
           $"      {impuesto.NumValor.TransformToSqlStringNumber(3)}," +
           $"      {impuesto.NumTasa.TransformToSqlStringNumber(3)}," +
           $"      {impuesto.NumValorImpuesto.TransformToSqlStringNumber(3)}," +
           $"      {impuesto.ValorImpuestoMonedaLocal.TransformToSqlStringNumber(3)}," +
           $"      {impuesto.BaseImpuestoMonedaLocal.TransformToSqlStringNumber(3)}," +
           $"      {impuesto.NumValorImpuestoObsequios.TransformToSqlStringNumber(3)});" +
           $"   exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{EscaparTextoSql(impuesto.StrIdDocumento)}';" +
           $"   exec Merlin_Sp_IOKernel_ProporcionarRetenciones '{EscaparTextoSql(inconsistencia.Documento)}'; ";
        }

        private static async Task<List<Merlin_Movimientos>> GetMovimientosCruzanRecaudoPago(InconsistenciaContable inconsistencia, DapperContext context)
        {
            var cmd = @"SELECT *
    FROM Merlin_Movimientos
    WHERE StrIdDocumentoCruce IN(SELECT distinct StrIdDocumentoCruce
                                    from Merlin_Movimientos where StrIdDocumento = @StrIdDocumento ) ";

            return (await context.QueryAsync<Merlin_Movimientos>(cmd, new { StrIdDocumento = inconsistencia.Documento })).ToList();
        }

        /// <summary>
        /// Builds the three report groups for the year in order: purchases, account payments, then
        /// gross income. It exports each group to Excel only when the timestamped file path does
        /// not already exist.
        /// </summary>
        public static async Task GenerarExogenaDian(int year, DapperContext context, ProgresoTarea progreso = null)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                var now = DateTime.Now;
                var folder = FileHelper.DocumentsFolder("Exogena", year.ToString(), dpCx.Cx.Database);
                // The timestamp down to milliseconds makes a new name on each call.
                var file = Path.Combine(folder,$"Exogena({year})_{now.Year}_{now.Month}_{now.Day}_{now.Hour}_{now.Minute}_{now.Second}_{now.Millisecond}.xlsx");

                var lista = new List<ArchivoExogena>()
                {
                    await GetCompras(year, context),
                    await GetAbonosEnCuenta(year, context),
                    await GetIngresosBrutos(year, context)
                };

                if(file!= null && !File.Exists(file))
                {
                    foreach (var archivo in lista)
                    {
                        // Each group gets its own sheet name and file name from its concept, under
                        // a relative folder per year and database.
                        await Funcs.SendToExcel(archivo.Registros, $@"Exogena\{year}\{dpCx.DatabaseName}", $"Exogena_{archivo.Concepto}({year})", archivo.Concepto, progreso, dpCx);
                    }
                }
            }
        }


        /// <summary>
        /// Lists the third parties with sales and sales credit note documents in the year. It fills
        /// each one's gross income and tax totals with one query per third party.
        /// </summary>
        public static async Task<ArchivoExogena> GetIngresosBrutos(int year, DapperContext context)
        {
            var ingresosBrutos = await GetInfoTercerosExogena(year, ConceptosExogena.IngresosBrutos, context);

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                foreach (var tercero in ingresosBrutos)
                {
                    // Both sums cover the third party's documents of the year in this concept's
                    // modules. A sum over no rows is null and becomes 0 through coalesce.
                    string cmd = @"declare @NumValor numeric(18,3)
      , @NumValorImpuestos numeric(18, 3) SELECT @NumValor = SUM(Mov.NumValor)
   FROM Merlin_Movimientos as Mov
   WHERE(Mov.StrIdDocumento IN
       (SELECT  StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(ConceptosExogena.IngresosBrutos) + "))))" +
                        @" SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto)
   FROM Merlin_Movimientos_Impuestos AS Mov
   WHERE Mov.StrIdDocumento in 
        (SELECT StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(ConceptosExogena.IngresosBrutos) + "))) " +
                        @"select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva ";


                    var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

                    // Math.Round with no mode rounds halves to even: 1234.5 becomes 1234 and
                    // 1235.5 becomes 1236.
                    tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
                    tercero.Iva = Math.Round(valores.Iva, 0);
                }
                return new ArchivoExogena { Concepto = ConceptosExogena.IngresosBrutos.ToString(), Registros = ingresosBrutos };
            }
        }

        /// <summary>
        /// Same shape as GetIngresosBrutos for receivables and advance modules. The totals are
        /// stored in the same IngresosBrutosRecibidos and Iva fields.
        /// </summary>
        public static async Task<ArchivoExogena> GetAbonosEnCuenta(int year, DapperContext context)
        {
            var concepto = ConceptosExogena.AbonosEnCuenta;

            var abonosEnCuenta = await GetInfoTercerosExogena(year, concepto, context);

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                foreach (var tercero in abonosEnCuenta)
                {
                    string cmd = @"declare @NumValor numeric(18,3)
      , @NumValorImpuestos numeric(18, 3) SELECT @NumValor = SUM(Mov.NumValor)
   FROM Merlin_Movimientos as Mov
   WHERE(Mov.StrIdDocumento IN
       (SELECT  StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(concepto) + "))))" +
                        @" SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto)
   FROM Merlin_Movimientos_Impuestos AS Mov
   WHERE Mov.StrIdDocumento in 
        (SELECT StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(concepto) + "))) " +
                        @"select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva ";


                    var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

                    tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
                    tercero.Iva = Math.Round(valores.Iva, 0);
                }
                return new ArchivoExogena { Concepto = concepto.ToString(), Registros = abonosEnCuenta };
            }
        }

        /// <summary>
        /// Same shape for the payables module, plus a third sum, Retenciones.
        /// </summary>
        public static async Task<ArchivoExogena> GetCompras(int year, DapperContext context)
        {
            var concepto = ConceptosExogena.Compras;

            var abonosEnCuenta = await GetInfoTercerosExogena(year, concepto, context);

            using (var dpCx = Cx.CloneOrDefault(context))
            {
                foreach (var tercero in abonosEnCuenta)
                {
                    // The third select sums NumValor with a filter on concepts whose
                    // BitEsretencion is 1.
                    string cmd = @"declare @NumValor numeric(18,3)
      , @NumValorImpuestos numeric(18, 3)
      , @NumValorRetenciones numeric(18, 3)
   SELECT @NumValor = SUM(Mov.NumValor)
   FROM Merlin_Movimientos as Mov
   WHERE(Mov.StrIdDocumento IN
       (SELECT  StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(concepto) + "))))" +
                        $@" SELECT @NumValorImpuestos = SUM(Mov.NumValorImpuesto)
   FROM Merlin_Movimientos_Impuestos AS Mov
   WHERE Mov.StrIdDocumento in 
        (SELECT StrIdDocumento
           FROM Merlin_MovimientoDocumentosFacturacion_Enc
           WHERE(NumIdContrato = @NumIdContrato and IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(concepto) + "))) " +
                        @"SELECT @NumValorRetenciones = SUM(Mov.NumValor)
   FROM Merlin_Movimientos AS Mov
   WHERE Mov.StrIdDocumento in 
        (
           SELECT StrIdDocumento
               FROM Merlin_MovimientoDocumentosFacturacion_Enc
               WHERE(NumIdContrato = @NumIdContrato
                   and IntIdYear = @IntIdYear
                   and IntIdModulo in (" + ModulosPorConcepto(concepto) + @"))
              and NumIdConcepto in (select NumIdConcepto from Merlin_ConceptosFacturacion where BitEsretencion = 1)
      ) " +
                        @"select coalesce(@NumValor,0) as IngresosBrutos, coalesce(@NumValorImpuestos,0) as Iva, coalesce(@NumValorRetenciones,0) as Retenciones ";


                    var valores = (await dpCx.QueryAsync<ValoresExogena>(cmd, new { IntIdYear = year, NumIdContrato = tercero.Id })).FirstOrDefault();

                    tercero.IngresosBrutosRecibidos = Math.Round(valores.IngresosBrutos, 0);
                    tercero.Iva = Math.Round(valores.Iva, 0);
                    tercero.Retenciones = Math.Round(valores.Retenciones, 0);
                }
                return new ArchivoExogena { Concepto = concepto.ToString(), Registros = abonosEnCuenta };
            }
        }

        /// <summary>
        /// Reads the identity, name and location data of every contract with header documents in
        /// the year and the concept's modules, ordered by contract id.
        /// </summary>
        public static async Task<List<ExogenaDian>> GetInfoTercerosExogena(int year, ConceptosExogena concepto, DapperContext context)
        {
            // When PrimerNombre equals StrNombreUsuario, the name goes to RazonSocial and
            // PrimerNombre is null; otherwise the reverse. Department and municipality drop the
            // parent code: level two "AB12" under level one "AB" gives "12".
            var cmd = @"SELECT	C.NumIdContrato as Id,
    I.StrCodigoDian AS TipoDocumento,
    C.StrNitUsuario AS NumeroIdentificacion,
    C.IntDigitoVerificacion as DigitoVerificacion,
    C.PrimerApellido AS PrimerApellido,
    C.SegundoApellido AS SegundoApellido,
    (case when PrimerNombre = StrNombreUsuario then null else C.PrimerNombre end ) AS PrimerNombre,
    C.SegundoNombre AS OtrosNombres,
    (Case when PrimerNombre = StrNombreUsuario then  C.PrimerNombre  else null end) AS RazonSocial,
    C.StrDireccion as Direccion ,
    c.StrEmail as [Correo electrónico],
    G.StrCodigoGeoNivel1 AS PaisResidencia,
    replace(G.StrCodigoGeoNivel2,G.StrCodigoGeoNivel1,'') AS Departamento,
    replace(G.StrCodigoGeoNivel3, G.StrCodigoGeoNivel2, '') AS municipio
FROM Merlin_Contratos AS C
    LEFT OUTER JOIN Merlin_Terceros_Tipos_De_Identificacion AS I
        ON C.IntIdTipoIdentificacion = I.IntIdTipoIdentificacion
    LEFT OUTER JOIN Merlin_vw_GeoUbicaciones_tres_Niveles AS G
        ON C.StrCodigoGeo = G.StrCodigoGeoNivel3
    WHERE C.NumIdContrato in (select distinct NumIdContrato
        from Merlin_MovimientoDocumentosFacturacion_Enc
        where IntIdYear = @IntIdYear and IntIdModulo in (" + ModulosPorConcepto(concepto) + @"))
    ORDER BY C.NumIdContrato ";


            using (var dpCx = Cx.CloneOrDefault(context))
            {
                return (await dpCx.QueryAsync<ExogenaDian>(cmd, new { IntIdYear = year})).ToList();
            }
        }

        /// <summary>
        /// Maps a concept to the module ids of its documents and returns them as text for a SQL IN
        /// list. The ids come from the enum, not from input.
        /// </summary>
        private static string  ModulosPorConcepto(ConceptosExogena concepto)
        {
            var mods = new List<int>();

            switch (concepto)
            {
                case ConceptosExogena.IngresosBrutos:
                    mods = new List<Modelos.Shared.Enums.Modules>()
                    {
                        Modelos.Shared.Enums.Modules.Ventas_Fvp,
                        Modelos.Shared.Enums.Modules.Ventas_FvpPos,
                        Modelos.Shared.Enums.Modules.Ventas_fvp_se,
                        Modelos.Shared.Enums.Modules.Ventas_Nc,
                        Modelos.Shared.Enums.Modules.Ventas_Nc_Rapidonc,
                        Modelos.Shared.Enums.Modules.Ventas_Nc_Fvp
                    }.Cast<int>().ToList();
                    break;
                case ConceptosExogena.AbonosEnCuenta:
                    mods = new List<Modelos.Shared.Enums.Modules>()
                    {
                        Modelos.Shared.Enums.Modules.CXC,
                        Modelos.Shared.Enums.Modules.Anticipos_Clie,
                        Modelos.Shared.Enums.Modules.AnticiposProv
                    }.Cast<int>().ToList();
                    break;
                case ConceptosExogena.Compras:
                    mods = new List<Modelos.Shared.Enums.Modules>()
                    {
                        Modelos.Shared.Enums.Modules.CXP
                    }.Cast<int>().ToList();
                    break;
                default:
                    // An unlisted concept gives null, which concatenates as empty text inside the
                    // callers' IN lists.
                    return null;
            }
            return ListHelper.NumberListToString(mods);
        }

        /// <summary>
        /// Receives the single row of the advance totals query in
        /// DiagnosticoLegalizarAnticiposProveedorMayorValor.
        /// </summary>
        private class DatosLegalizarAnticipo
        {
            public decimal AplicadoItems { get; set; }
            public decimal AplicadoAnticipo { get; set; }
            public decimal AnticiposAfectados { get; set; }
        }

        /// <summary>
        /// Receives the single row of the cash comparison query; Transaccion and Modulo are 0 when
        /// absent.
        /// </summary>
        private class MayorValorCajaEnPosData
        {
            public decimal ValorCaja { get; set; }
            public decimal ValorItems { get; set; }
            public decimal ValorImpuestos { get; set; }

            public decimal DiferenciaCaja { get; set; }
            public decimal Transaccion { get; set; }
            public int Modulo { get; set; }
        }

        /// <summary>
        /// First result set of the multi-set queries: the header's module and advance flag.
        /// </summary>
        private class DocInfo
        {
            public int IntIdModulo { get; set; }
            public bool BitLegalizarAnticipos { get; set; }
        }

        /// <summary>
        /// One line of the document, as read in the second result set.
        /// </summary>
        private class DocMov
        {
            public decimal NumIdTransaccion { get; set; }
            public string StrIdDocumento { get; set; }
            public string StrIdDocumentoCruce { get; set; }
            public string StrIdCr_Db { get; set; }
            public decimal NumValor { get; set; }
        }

        /// <summary>
        /// Sum per crossed advance document from the third result set.
        /// </summary>
        private class ValorLegalizadoPorAnticipo
        {
            public string StrIdDocumentoCruce
            {
                get; set;
            }
            public decimal ValorLegalizado { get; set; }
        }
    }


}
