using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using Documento = EvvaRex.Modelos.DataRepository.Documento;
using DocumentsRepository = EvvaRex.Modelos.DataRepository.DocumentsRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps CreateDocument and LoadDocument run on a document: its header, the movement table
    /// its lines live in, whether it may still be changed, and its commands.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The engine keeps no clock of its own: each step that dates something asks the server
        /// (SrvFuncs.NowOnServerAsync), so there is nothing to prepare before a document is made.
        /// </summary>
        static Task SetTimeInfo() => Task.CompletedTask;

        /// <summary>
        /// Taxes are read per line from the item's concept (GetImpuestosPorItemAsync), not from the
        /// station, so the station brings no tax setting of its own to the document.
        /// </summary>
        static Task SetTaxes(Merlin_ParametrosEmpresa_Estaciones estacion) => Task.CompletedTask;

        /// <summary>
        /// A credit or debit note module asks for the document the note is based on.
        /// </summary>
        static Task<bool> CapturaDocumentoBaseNota(EngineDocument doc)
            => Task.FromResult(doc.Config.Modulo?.BitEsNotaDbCr ?? false);

        /// <summary>
        /// Reserves the next number of a document type (the counter is raised and read in one
        /// statement, so two callers never get the same number) and builds its document id.
        /// </summary>
        public static async Task<Documento> GetNextDocumentIdAsync(int idTipoDocumento, DapperContext context)
        {
            const string cmd = "UPDATE Merlin_TiposDocumentos SET NumConsecutivoActual = NumConsecutivoActual + 1 " +
                "OUTPUT inserted.NumConsecutivoActual, inserted.StrPrefijoDocumento WHERE IntIdDocumento = @IntIdDocumento";
            var tipo = (await context.QueryAsync<Merlin_TiposDocumentos>(cmd, new { IntIdDocumento = idTipoDocumento })).FirstOrDefault()
                ?? throw new EvvaRexException($"EngineFuncs.GetNextDocumentIdAsync({idTipoDocumento})", new Exception(Errors.DOCUMENTO_NoSePudoCrear.Descripcion));
            int idEmpresa = await Cache.GetParmAsync<int>("IntIdEmpresa", context);
            return new Documento
            {
                IntIdDocumento = idTipoDocumento,
                NumDocumento = tipo.NumConsecutivoActual,
                StrIdDocumento = DocumentsRepository.DocId(idEmpresa, tipo.StrPrefijoDocumento, tipo.NumConsecutivoActual)
            };
        }

        /// <summary>
        /// Makes and stores the header of a new document. Documents are born as drafts: under the
        /// type the config names or, without one, the draft type (StrDummieDoc), and they are
        /// confirmed later into the type the station, branch or module selects. Dates come from the
        /// server; the due date adds the third party's payment term. Purchase modules take the third
        /// party's purchase price list.
        /// </summary>
        static async Task SetHeader(EngineDocument document, decimal? idTerceroVendedor)
        {
            var cfg = document.Config;
            var tercero = cfg.Tercero ?? new Merlin_Contratos();
            using (var dpCx = Cx.Clone(document.Context))
            {
                int idTipoDoc = cfg.IdTipoDocumento != 0 ? cfg.IdTipoDocumento : await Cache.GetParmAsync<int>("StrDummieDoc", dpCx);
                Documento id = await GetNextDocumentIdAsync(idTipoDoc, dpCx);
                DateTime fecha = await dpCx.NowOnServerAsync();
                bool compras = cfg.Modulo != null && (cfg.Modulo.BitAplicaCompras || cfg.Modulo.BitRemisionesCompras);
                var header = new Merlin_MovimientoDocumentosFacturacion_Enc
                {
                    StrIdDocumento = id.StrIdDocumento,
                    IntIdDocumento = id.IntIdDocumento,
                    NumDocumentonumero = id.NumDocumento,
                    IntIdDocumentoConfirmar = await DocumentTypeSelectorAsync(cfg.Module, cfg.Estacion?.IdSede, dpCx) ?? id.IntIdDocumento,
                    IntIdModulo = (int)cfg.Module,
                    IntIdEmpresa = tercero.IntIdempresa,
                    NumIdContrato = cfg.IdTercero,
                    NumIdTerceroVendedor = idTerceroVendedor ?? tercero.NumIdTerceroVendedor,
                    IdCustomization = cfg.CustomizationID,
                    IdSede = cfg.Estacion?.IdSede,
                    DatFechaDocumento = fecha,
                    DatFechaGenera = fecha,
                    DatFechaVencimiento = fecha.AddDays(tercero.IntPlazoPagodias),
                    IntIdListaPrecios = compras ? tercero.IntIdListaPreciosCompras : tercero.IntIdListaPrecios,
                    CompatibilidadCartera = cfg.Modulo != null && (cfg.Modulo.BitAfectaCuentasPorPagar || cfg.Modulo.BitAfectaCuentasxCobrar) ? 2 : 0
                };
                await dpCx.InsertAsync(header);
                header.Merlin_Contratos = cfg.Tercero;
                header.Merlin_Modulos = cfg.Modulo;
                header.Merlin_TiposDocumentos = await Cache.GetAsync<Merlin_TiposDocumentos>(id.IntIdDocumento, dpCx);
                header.PlazoPago = tercero.IntPlazoPagodias;
                header.PlazoPagoAsignado = true;
                document.Header = header;
            }
        }

        /// <summary>
        /// Notes the movement table the module keeps its lines in ("Mov", "Ped" or "Nov").
        /// </summary>
        static void SetTipoTablaMovimientos(EngineDocument doc)
        {
            var modulo = doc.Header?.Merlin_Modulos ?? doc.Config.Modulo;
            doc.Config.OrigenMov = modulo?.DocMgr_TablaMovimiento?.Trim() switch
            {
                "Mov" => OrigenDelMovimiento.ComprasVentas,
                "Ped" => OrigenDelMovimiento.Pedidos,
                "Nov" => OrigenDelMovimiento.Novedades,
                _ => OrigenDelMovimiento.SinEstablecer
            };
        }

        /// <summary>
        /// The table that holds the document's lines (remisiones and novedades share one).
        /// </summary>
        static string GetNombreTablaMovimientos(EngineDocument doc) => doc.Config.OrigenMov switch
        {
            OrigenDelMovimiento.Pedidos => "Merlin_Movimientos_Pedidos",
            OrigenDelMovimiento.Novedades or OrigenDelMovimiento.Remisiones => "Merlin_Movimientos_Novedades",
            _ => "Merlin_Movimientos"
        };

        /// <summary>
        /// A document may be changed while it is a draft that is neither annulled nor just
        /// confirmed. The header records why it may not (annulled, confirmed, printed, posted to
        /// accounting); all but annulment are warnings.
        /// </summary>
        static async Task<bool> PuedoModificarElDocumento(EngineDocument doc, bool recienConfirmado = false)
        {
            var header = doc.Header;
            bool esBorrador = await doc.DocEsDummieAsync();
            header.EstadoValidar.HandleError(header.BitEstadoAnulado, Errors.DOCUMENTO_Anulado, new object[] { header.StrIdDocumento, header.StrUsuarioModifica }, removeByCode: true);
            header.EstadoValidar.HandleError(!esBorrador, Errors.DOCUMENTO_YaConfirmado, null, TipoInconsistencia.Advertencia);
            header.EstadoValidar.HandleError(header.BitEstadoImpreso, Errors.DOCUMENTO_YaFueImpreso, null, TipoInconsistencia.Advertencia);
            header.EstadoValidar.HandleError(header.Contabilizado, Errors.DOCUMENTO_YaSeContabilizo, null, TipoInconsistencia.Advertencia);
            return esBorrador && !recienConfirmado && !header.BitEstadoAnulado;
        }

        /// <summary>
        /// Builds the document's commands from its config.
        /// </summary>
        static Task GetCommandsByDoc(EngineDocument doc) => doc.RefreshCommands();

        /// <summary>
        /// Once a new header stands: the order auxiliary header and the authorisation tickets are
        /// read for it, as LoadDocument does for a stored one.
        /// </summary>
        static async Task AfterHeaderLoaded(EngineDocument doc)
        {
            await doc.EncabezadoAuxiliarPedido();
            await doc.LoadTikets();
        }

        /// <summary>
        /// A new document starts with no lines, cash movements or other movements.
        /// </summary>
        static void AfterDocumentCreated(EngineDocument doc)
        {
            doc.Detail ??= new AsyncObservableCollection<MovimientoBase>();
            doc.MovimientoCaja ??= new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            doc.OtrosMov ??= new AsyncObservableCollection<Merlin_Movimientos_Otros>();
        }

        /// <summary>
        /// After the lines are read: the cash movements of the document.
        /// </summary>
        static async Task AfterDocumentLoaded(EngineDocument doc)
        {
            doc.MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>(await GetDetalleCajaByDocId(doc.Header.StrIdDocumento, doc.Context) ?? new List<Merlin_Movimientos_Caja>());
            doc.OtrosMov ??= new AsyncObservableCollection<Merlin_Movimientos_Otros>();
        }

        /// <summary>
        /// Last step of a load: the changes the load itself made to the header are not pending.
        /// </summary>
        static Task BeforeDocumentReturned(EngineDocument doc)
        {
            doc.FieldsToUpdateHeader.Clear();
            doc.FieldsToUpdateDetail.Clear();
            return Task.CompletedTask;
        }

        /// <summary>
        /// A note that captures its base document needs one, stored, of the note's third party.
        /// </summary>
        public static async Task ValidarDocumentoBaseNota(EngineDocument doc)
        {
            var header = doc.Header;
            string idBase = header.StrIdDocumentoBaseNota?.Trim();
            bool requerido = doc.Config.CapturarDocumentoBaseNota;
            header.EstadoValidar.HandleError(requerido && string.IsNullOrEmpty(idBase), Errors.DOCUMENTO_DocumentoBaseNotaRequerido);
            decimal? terceroBase = null;
            if (requerido && !string.IsNullOrEmpty(idBase))
                using (var dpCx = Cx.CloneOrDefault(doc.Context))
                    terceroBase = (await dpCx.QueryAsync<decimal?>("SELECT NumIdContrato FROM Merlin_MovimientoDocumentosFacturacion_Enc WITH (NOLOCK) WHERE StrIdDocumento = @idBase",
                        new { idBase })).FirstOrDefault();
            bool consultado = requerido && !string.IsNullOrEmpty(idBase);
            header.EstadoValidar.HandleError(consultado && terceroBase == null, Errors.DOCUMENTO_DocumentoNoExiste, removeByCode: true);
            header.EstadoValidar.HandleError(consultado && terceroBase != null && terceroBase != header.NumIdContrato, Errors.DOCUMENTO_DocumentoBaseNotaNoPerteneceAlTercero,
                new object[] { idBase, header.Merlin_Contratos?.StrNombreUsuario ?? header.NumIdContrato.ToString() }, removeByCode: true);
        }

        /// <summary>
        /// A credit note only takes a credit sale as its base document.
        /// </summary>
        public static async Task DocumentoBaseNotaDebeSerCredito(EngineDocument doc)
        {
            string idBase = doc.Header.StrIdDocumentoBaseNota?.Trim();
            bool? credito = null;
            if (!string.IsNullOrEmpty(idBase))
                using (var dpCx = Cx.CloneOrDefault(doc.Context))
                    credito = (await dpCx.QueryAsync<bool?>("SELECT ct.BitTransaccionCredito FROM Merlin_MovimientoDocumentosFacturacion_Enc e WITH (NOLOCK) " +
                        "INNER JOIN Merlin_ConceptosTransaccionales ct WITH (NOLOCK) ON ct.IntIdConceptoTransaccional = e.IntIdConceptoTransaccional WHERE e.StrIdDocumento = @idBase",
                        new { idBase })).FirstOrDefault();
            doc.Header.EstadoValidar.HandleError(credito == false, Errors.DOCUMENTO_NotaCreditoNoAdmiteDocumentosContado);
        }
    }
}
