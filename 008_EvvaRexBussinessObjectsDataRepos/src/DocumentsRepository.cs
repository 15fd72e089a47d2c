/*
 * Builds and runs the SQL for the document repository: it shortens document ids, maps a module to
 * the table family its movements live in, and reads, flags or deletes document headers and
 * document types. The billing-base methods copy priced concepts or the lines of existing documents
 * into new Merlin_Movimientos objects. Those objects are filled from an
 * AuxiliarBaseConsultaFacturacion, whose property names match the @ placeholders in the SQL. Every
 * method works on its own clone of the given DapperContext, disposed at the end of its using
 * block. DeterminarOrigen supplies the OrigenDelMovimiento that GetBaseFacturacionFromDocsAsync
 * needs to pick its tables.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class DocumentsRepository
    {
        /// <summary>
        /// Shortens a long document id to tam characters. It takes the five characters from index
        /// 3, drops every '0' among them, and fills the rest of tam with the characters just before
        /// index 25. Example with tam 10: if characters 3–7 are "AB010", res1 is "AB1" (3 chars),
        /// NoCeros is 7, and res2 is Substring(18, 7), giving "AB1" plus characters 18–24. Id must
        /// have at least 25 characters, and the five-character block must reduce to no more than
        /// tam characters, or Substring throws.
        /// </summary>
        public static string ReducirIdDocumento(string Id, int tam = 10)
        {
            string res1 = Id.Substring(3, 5).Replace("0","");
            int NoCeros = tam - res1.Trim().Length;
            var res2 = Id.Substring(25 - NoCeros, NoCeros);
            var res3 = res1.Trim() + res2.Trim();
            return res3;
        }

        /// <summary>
        /// Looks up the movement table tag stored for the module and maps "Mov", "Ped" and "Nov" to
        /// their OrigenDelMovimiento. A module with no row, or any other tag, gives SinEstablecer,
        /// because a null string also falls to the default case.
        /// </summary>
        public static OrigenDelMovimiento DeterminarOrigen(Modules docType, DapperContext context)
        {
            OrigenDelMovimiento tipoMov;
            using (var dpCx = context.Clone())
            {
                int iDocType = (int)docType;
                string strTipoMovimiento = dpCx.Select<Merlin_Modulos>(s => s.DocMgr_TablaMovimiento).Where(x => x.IntIdModulo == iDocType).FirstOrDefault<string>();
                switch (strTipoMovimiento)
                {
                    case "Mov": tipoMov = OrigenDelMovimiento.ComprasVentas; break;
                    case "Ped": tipoMov = OrigenDelMovimiento.Pedidos; break;
                    case "Nov": tipoMov = OrigenDelMovimiento.Novedades; break;
                    default: tipoMov = OrigenDelMovimiento.SinEstablecer; break;
                }
            }
            return tipoMov;
        }

        /// <summary>
        /// Sets CompatibilidadCartera on one document header to the enum's integer value, which is
        /// written into the SQL text while the document id goes as a parameter. Any exception is
        /// swallowed and reported only as a false return; true means the statement ran, even if no
        /// row matched.
        /// </summary>
        public static async Task<bool> ResetCompatibilidadCartera(string idDoc, CompatibilidadCartera compatibilidad, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                bool status = true;
                try
                {
                    await dpCx.ExecuteAsync($"update Merlin_MovimientoDocumentosFacturacion_Enc set CompatibilidadCartera = {(int)compatibilidad} where StrIdDocumento = @StrIdDocumento", new { StrIdDocumento = idDoc });                    
                }
                catch (Exception) { status = false; }
                return status;
            }
        }

        /// <summary>
        /// Two-step lookup: first the document type id configured for the module in
        /// Merlin_ParametrosEmpresa_x_Modulo, then that document type row. Returns null when the
        /// module has no configured document, and also when the configured id has no type row.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetTipoDocByModuleAsync(Modules module, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                var idDocumento = await dpCx.Select<Merlin_ParametrosEmpresa_x_Modulo>(s=>s.IntIdDocumento).Where(x => x.IntIdModulo == (int)module).FirstOrDefaultAsync<int?>();
                if (idDocumento == null) return null;
                return await dpCx.Select<Merlin_TiposDocumentos>().Where(x => x.IntIdDocumento == (int)idDocumento).FirstOrDefaultAsync<Merlin_TiposDocumentos>();                
            }
        }

        /// <summary>
        /// Runs the Evvarex_sp_UpdateImpreso procedure once per id, one call at a time on the same
        /// cloned connection. An exception stops the loop, so ids after the failing one are not
        /// processed. An empty array makes no calls.
        /// </summary>
        public static async Task UpdateImpreso(string[] idsDocumentos, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                foreach (var idDoc in idsDocumentos)
                {
                    SqlParameter[] parms = { new SqlParameter("@p_IdDocumento", idDoc) };
                    int resultado = await dpCx.ExecuteAsync(@"exec Evvarex_sp_UpdateImpreso @p_IdDocumento ", parms);
                }
            }
        }
        /// <summary>
        /// Reads the highest IdVersion logged for the document, then fetches the log row with that
        /// id and version, so two queries are needed per call.
        /// </summary>
        public static async Task<EvvaRex_Log_Documentos> GetLastLogRecordByDocumentIdAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                int lastVersion = await dpCx.SelectMax<EvvaRex_Log_Documentos>(s=>s.IdVersion).Where(x => x.StrIdDocumento == idDocumento).FirstOrDefaultAsync<int>();
                return await dpCx.Select<EvvaRex_Log_Documentos>().Where(x => x.StrIdDocumento == idDocumento && x.IdVersion == lastVersion).FirstOrDefaultAsync<EvvaRex_Log_Documentos>();
            }
        }

        /// <summary>
        /// Builds one credit ('C') billing line for each concept in idItems that has an entry in
        /// the active detail of price list idListaPrecios. Concept data and list price ids come
        /// from the database, the header values come from auxiliar, and the amounts start at 0,
        /// with the typed list value placed in NumValorFacturacionDigitado.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionItemAsync(List<ItemFacturacion> idItems, int idListaPrecios, AuxiliarBaseConsultaFacturacion auxiliar, DapperContext context)
        {
            List<Merlin_Movimientos> mov = new List<Merlin_Movimientos>();
            using (var dpCx = context.Clone())
            {
                try
                {
                    // Only the concept ids and the list id are written into the text; all @ names
                    // are filled from the matching auxiliar properties, so auxiliar.StrIdDocumento
                    // must be set before calling.
                    string command = "SELECT  \n" +
                        "  Cast(dbo.gep('IntIdEmpresa') as int ) AS IntIdEmpresa,  \n" +
                        "  @NumIdContrato AS NumIdContrato,  \n" +
                        "  @StrIdDocumento AS StrIdDocumento,  \n" +
                        "  @StrIdDocumento AS StrIdDocumentoCruce,  \n" +
                        "  L.NumIdPrecio,  \n" +
                        "  0 AS NumValorFacturacion,  \n" +
                        "  I.NumIdConcepto, \n" +
                        "  1 AS NumCantidad,  \n" +
                        "  L.IntIdLista,  \n" +
                        "  0 AS NumValor,  \n" +
                        "  'C' AS StrIdCr_Db,  \n" +
                        "  I.StrDescripcionConcepto AS StrObservacionConcepto,  \n" +
                        "  @IntIdModulo AS IntIdModulo,  \n" +
                        "  0 AS IntTipoRegistro, \n" +
                        "  @StrUsuarioGenera AS StrUsuarioGenera,  \n" +
                        "  @DatFechaGenera AS DatFechaGenera,  \n" +
                        "  NULL AS StrIdDocumentoReferencia,  \n" +
                        "  NULL AS NumIdTransaccionReferencia,  \n" +
                        "  I.IntIdUM,  \n" +
                        "  '' AS StrListaCiclos,  \n" +
                        "  0 AS IntDiasEnServicio, \n" +
                        "  0 AS NumPorcentajeDescuento,  \n" +
                        "  0 AS NumValorMonedaTrans,  \n" +
                        "  @IntIdMovimientoInv AS IntIdMovimientoInv,  \n" +
                        "  Ld.NumValorFacturacion AS NumValorFacturacionDigitado,  \n" +
                        "  @NumIdTerceroVendedor AS NumIdTerceroVendedor, \n" +
                        "  @IntIdConceptoTransaccional AS IntIdConceptoTransaccional  \n" +
                        "FROM Merlin_ConceptosFacturacion AS I INNER JOIN merlin_ListaPreciosDetalle_Activa AS L ON I.NumIdConcepto = L.NumIdConcepto  \n" +
                        "  INNER JOIN Merlin_ListaPreciosdetalle AS Ld ON L.NumIdPrecio = Ld.NumIdPrecio  \n" +
                        $"WHERE(I.NumIdConcepto in ({((idItems.Select(s => s.IdItem).ToList()).NumberListToString())})) AND(L.IntIdLista = {idListaPrecios}) ";
                    // The SQL sets quantity to 1; it is replaced here by the Cantidad of the first
                    // idItems entry with the same concept id. Because rows are selected by that
                    // same id list, a match always exists. With duplicate ids, only the first
                    // entry's quantity is used.
                    mov = (await dpCx.QueryAsync<Merlin_Movimientos>(command, auxiliar)).ToList();
                    mov.ForEach(m => {
                        m.NumCantidad = idItems.Where(x => x.IdItem == m.NumIdConcepto).FirstOrDefault().Cantidad;
                    });
                }
                catch (Exception ex)
                {
                    // Any failure in building the query, running it or assigning quantities is
                    // rethrown wrapped, with the method name as the message and the original
                    // exception inside.
                    EstadoProceso estado = new EstadoProceso();
                    estado.AddInconsistencia("", "", ex, TipoInconsistencia.ErrorCritico);
                    throw new Exception("DocumentsRepository.GetBaseFacturacionItemAsync()", ex);
                }
                return mov;
            }
        }

        /// <summary>
        /// Prepares a WHERE clause over the given document ids and delegates to the private
        /// overload. An empty list returns null without touching the database. Each id has its
        /// single quotes doubled so it can sit inside a SQL string literal; a null id stays null.
        /// </summary>
        public static async Task<List<Merlin_Movimientos>> GetBaseFacturacionFromDocsAsync(List<string> docIds, OrigenDelMovimiento origen, AuxiliarBaseConsultaFacturacion auxiliar, DapperContext context)
        {
            if (docIds.Count() == 0) return null;
            string tmpDocIds = docIds.Select(d => d?.Replace("'", "''")).ToList().StringListToString( true, "'");
            string whereClause = $"   where StrIdDocumento in ({tmpDocIds}) \n";
            return await GetBaseFacturacionFromDocsAsync(whereClause, origen, auxiliar, context);
        }

        /// <summary>
        /// Copies every line of the selected source documents, and their taxes, into new
        /// Merlin_Movimientos objects for the document in auxiliar.StrIdDocumento. Each source
        /// document id and transaction id is kept in the reference fields. Any failure is recorded
        /// in auxiliar.EstadoValidar and the method returns null instead of throwing.
        /// </summary>
        private static async Task<List<Merlin_Movimientos>> GetBaseFacturacionFromDocsAsync(string whereClause, OrigenDelMovimiento origen, AuxiliarBaseConsultaFacturacion auxiliar, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                try
                {
                    string tblOrigen = string.Empty;
                    string tblOrigenImp = string.Empty;
                    // Chooses the line table and its tax table by origin. For SinEstablecer both
                    // stay empty, the generated "from" clause is invalid, and the call ends in the
                    // catch block with a null result.
                    switch (origen)
                    {
                        case OrigenDelMovimiento.Pedidos: tblOrigen = "Merlin_Movimientos_Pedidos"; tblOrigenImp = "Merlin_Movimientos_Pedidos_Impuestos"; break;
                        case OrigenDelMovimiento.ComprasVentas: tblOrigen = "Merlin_Movimientos"; tblOrigenImp = "Merlin_Movimientos_Impuestos"; break;
                        case OrigenDelMovimiento.Novedades: tblOrigen = "Merlin_Movimientos_Novedades"; tblOrigenImp = "Merlin_Movimientos_Novedades_Impuestos"; break;
                    }
                    string command = "   select \n" +
                        "         cast(dbo.gep('IntIdEmpresa') as int ) as IntIdEmpresa\n" +
                        "       , @NumIdContrato as NumIdContrato \n" +
                        "       , @StrIdDocumento as StrIdDocumento \n" +
                        "       , @StrIdDocumento as StrIdDocumentoCruce \n" +
                        "        , NumIdPrecio \n" +
                        "       , NumValorFacturacion \n" +
                        "       , NumIdConcepto \n" +
                        "        , NumCantidad \n" +
                        "       , NumCantidadObsequio \n" +
                        "       , IntIdLista \n" +
                        "       , NumValor \n" +
                        "       , 'C' as StrIdCr_Db \n" +
                        "        , StrObservacionConcepto   \n" +
                        "        , @IntIdModulo IntIdModulo \n" +
                        "       , 0 as IntTipoRegistro \n" +
                        "       , @StrUsuarioGenera as StrUsuarioGenera \n" +
                        "       , @DatFechaGenera DatFechaGenera \n" +
                        "       , StrIdDocumento as StrIdDocumentoReferencia \n" +
                        "       , NumIdTransaccion as NumIdTransaccionReferencia \n" +
                        "       , IntIdUM \n" +
                        "       , '' StrListaCiclos \n" +
                        "       , 0 IntDiasEnServicio \n" +
                        "       , NumPorcentajeDescuento \n" +
                        "        , NumValorDescuentoComercial \n" +
                        "        , NumValorMonedaTrans \n" +
                        "       , @NumCostoUnitaro as NumCostoUnitaro \n" +
                        "       , @NumCostoTotal as NumCostoTotal \n" +
                        "       , @IntIdBodega as IntIdBodega \n" +
                        "       , @IntIdMovimientoInv as IntIdMovimientoInv \n" +
                        "       , NumValorFacturacionDigitado \n" +
                        "       , NumIdTerceroVendedor \n" +
                        "       , @IntIdConceptoTransaccional as IntIdConceptoTransaccional \n" +
                        "       , IdProduccion as IdProduccionComanda \n" +
                        "       , RegistroConfirmado" +
                        $"    from {tblOrigen} \n" +
                        $"   {whereClause} \n";
                    // Fills the @ placeholders of the line query from the matching properties of
                    // auxiliar.
                    List<Merlin_Movimientos> mov = (await dpCx.QueryAsync<Merlin_Movimientos>(command, auxiliar)).ToList();
                    // The tax query reuses the same WHERE clause, so it returns the taxes of
                    // exactly the same documents as the line query.
                    command = " select" +
                        "        NumIdTransaccion ," +
                        "        @StrIdDocumento StrIdDocumento ," +
                        "        NumIdConcepto ," +
                        "        NumIdConcepto_Impuesto ," +
                        "        NumValor ," +
                        "        NumTasa ," +
                        "        NumValorImpuesto  ," +
                        "        ValorImpuestoMonedaLocal ," +
                        "        BaseImpuestoMonedaLocal" +
                       $"   from {tblOrigenImp}" +
                       $"   {whereClause} \n";
                    List<Merlin_Movimientos_Impuestos> imp = (await dpCx.QueryAsync<Merlin_Movimientos_Impuestos>(command, auxiliar)).ToList();
                    // Lines that come from Novedades have their production, inventory movement and
                    // warehouse ids cleared. The other origins keep the values from the query: the
                    // inventory and warehouse ids come from auxiliar, and the production id comes
                    // from the source row.
                    if(origen == OrigenDelMovimiento.Novedades)
                    {
                        mov.ToList().ForEach(m =>
                        {
                            m.IdProduccionComanda = null;
                            m.IntIdMovimientoInv = null;
                            m.IntIdBodega = null;
                        });
                    }
                    // Attaches each tax to the copied line whose NumIdtransaccionreferencia equals
                    // the tax's source transaction id, creating the collection on the first tax.
                    // The tax's own id is zeroed only after this match, because the match needs
                    // it.
                    foreach (Merlin_Movimientos_Impuestos i in imp)
                    {
                        Merlin_Movimientos tmpMov = mov.Where(x => x.NumIdtransaccionreferencia == i.NumIdTransaccion).FirstOrDefault();
                        if (tmpMov.Merlin_Movimientos_Impuestos == null) tmpMov.Merlin_Movimientos_Impuestos = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Impuestos>();
                        tmpMov.Merlin_Movimientos_Impuestos.Add(i);
                        i.NumIdTransaccion = (decimal)0.0;
                    }
                    // Zeroes NumIdTransaccion on every line, so neither lines nor taxes carry
                    // source ids; the link back survives only in NumIdTransaccionReferencia.
                    mov.ForEach(m => {
                        m.NumIdTransaccion = (decimal)0.0;
                    });
                    return mov;
                }
                catch (Exception ex)
                {
                   auxiliar.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.ErrorCritico);
                }
                return null;
            }

        }

        /// <summary>
        /// Returns all document types ordered by name when idTipoDoc is 0, otherwise only the
        /// matching type. The parameter is always passed, but it is used only when the WHERE part
        /// is present.
        /// </summary>
        public static async Task<List<Merlin_TiposDocumentos>> GetTiposDocAsync(int idTipoDoc, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                string cmd = "select * from Merlin_TiposDocumentos    " +
                    ((idTipoDoc != 0) ? " where IntIdDocumento = @IntIdDocumento " : "") +
                    "    order by StrNombreDocumento ";
                var docs = (await dpCx.QueryAsync<Merlin_TiposDocumentos>(cmd, new { IntIdDocumento = idTipoDoc })).ToList();
                return docs;
            }
        }

        /// <summary>
        /// Checks whether a document type can be deleted and, unless preview is set, deletes it.
        /// There are two blocking checks: headers that use the type, and a module configured with
        /// it. Both may add an ErrorCritico, and the module check names the first module found. In
        /// preview, a clean type gets an Info message saying it can be deleted, and nothing is
        /// deleted. Otherwise the delete runs only when no inconsistency was added, and a failing
        /// delete is recorded instead of thrown.
        /// </summary>
        public static async Task<EstadoProceso> EliminarTipoDocumentoAsync(int idTipoDocumento, bool preview, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (var dpCx = context.Clone())
            {
                string cmd = "select count(*) as CantidadDocumentos " +
                    "   from Merlin_MovimientoDocumentosFacturacion_Enc " +
                    "   where IntIdDocumento = @IntIdDocumento ";
                // count(*) always returns one row, so First() is safe; the value is read as a
                // decimal.
                decimal cantidad = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdDocumento = idTipoDocumento })).First();
                if (cantidad > 0) estado.AddInconsistencia("", $"{Errores.DOCUMENTO_NoSePuedeEliminar}, {Errores.DOCUMENTO_MovimientoRelacionado}", TipoInconsistencia.ErrorCritico);
                cmd = "SELECT M.StrDescripcion " +
                    "   FROM Merlin_ParametrosEmpresa_x_Modulo AS E INNER JOIN " +
                    "       Merlin_Modulos AS M ON E.IntIdModulo = M.IntIdModulo " +
                    "   WHERE(E.IntIdDocumento = @IntIdDocumento) ";
                string modulo = (await dpCx.QueryAsync<string>(cmd, new { IntIdDocumento = idTipoDocumento })).FirstOrDefault();
                if (modulo != null) estado.AddInconsistencia("", $"{Errores.DOCUMENTO_NoSePuedeEliminar}, {string.Format(Errores.DOCUMENTO_AsociadoAUnModulo, modulo)}", TipoInconsistencia.ErrorCritico);
                if (preview)
                {
                    if (!estado.TieneInconsistencias) estado.AddInconsistencia("", Labels.DOCUMENTO_PuedesEliminarElTipoDeDocumento, TipoInconsistencia.Info);
                }
                else
                {
                    if (!estado.TieneInconsistencias)
                    {
                        try
                        {
                            cmd = "delete from Merlin_TiposDocumentos " +
                            "   where IntIdDocumento = @IntIdDocumento ";
                            await dpCx.ExecuteAsync(cmd, new { IntIdDocumento = idTipoDocumento });    
                        }
                        catch (Exception ex) { estado.AddInconsistencia("", $"DocumentsRepository.EliminarTipoDocumentoAsync()", ex, TipoInconsistencia.ErrorCritico); }
                    }
                }
            }
            return estado;
        }       

    }

    /// <summary>
    /// Parameter object for the billing-base queries. Dapper binds each @ placeholder to the
    /// property with the same name, and the private billing query reports its errors into
    /// EstadoValidar. StrIdDocumento is not set by either constructor and must be assigned before a
    /// query runs.
    /// </summary>
    public class AuxiliarBaseConsultaFacturacion
    {
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
        public AuxiliarBaseConsultaFacturacion()
        {

        }

        /// <summary>
        /// Copies the arguments to the matching properties, turning the module enum into its
        /// integer id. IdTerceroAlias falls back to the contract id when 0 is passed: for example,
        /// (numIdContrato 500, idTerceroAlias 0) gives IdTerceroAlias 500.
        /// </summary>
        public AuxiliarBaseConsultaFacturacion(decimal numIdContrato, Modules intIdModulo, string strUsuarioGenera, DateTime datFechaGenera, int intIdMovimientoInv, int intIdBodega, int intIdConceptoTransaccional, decimal idTerceroAlias = 0, decimal? numIdTerceroVendedor = null, decimal numCostoUnitaro = 0, decimal numCostoTotal = 0)
        {
            if (idTerceroAlias == 0) IdTerceroAlias = numIdContrato; else IdTerceroAlias = idTerceroAlias;
            NumIdContrato = numIdContrato;
            IntIdModulo = (int)intIdModulo;
            StrUsuarioGenera = strUsuarioGenera;
            DatFechaGenera = datFechaGenera;
            IntIdMovimientoInv = intIdMovimientoInv;
            IntIdBodega = intIdBodega;
            NumCostoUnitaro = numCostoUnitaro;
            NumCostoTotal = numCostoTotal;
            IntIdConceptoTransaccional = intIdConceptoTransaccional;
            NumIdTerceroVendedor = numIdTerceroVendedor;
        }

        public string StrIdDocumento { get; set; }
        public decimal NumIdContrato { get; set; }
        public decimal IdTerceroAlias { get; set; }
        public int IntIdModulo { get; set; }
        public string StrUsuarioGenera { get; set; }
        public DateTime DatFechaGenera { get; set; }
        public decimal NumCostoUnitaro { get; set; }
        public decimal NumCostoTotal { get; set; }
        public decimal? NumIdTerceroVendedor { get; set; }
        public int IntIdMovimientoInv { get; set; }
        public int IntIdConceptoTransaccional { get; set; }
        public int IntIdBodega { get; set; }
    }
}
