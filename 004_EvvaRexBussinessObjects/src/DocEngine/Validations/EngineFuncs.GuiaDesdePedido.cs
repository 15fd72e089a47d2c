using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects.DocEngine.Validations;

public static partial class EngineFuncs
{
    /// <summary>
    /// Encuentra la remisión que se causó según el número de pedido enviado y completa el detalle base de la Guía.
    /// Esta es una función esencial en ciertos casos, principalmente en caso de que se conoce únicamente el número de pedido.
    /// </summary>
    /// <param name="pedido">Número del pedido que ha sido enviado para ser atendido. Se buscará la remisión que se causó con ese pedido</param>
    /// <param name="modo">Modo de procesamiento; en modo interactivo se escuchan los cambios del detalle de la Guía</param>
    /// <returns></returns>
    public static async Task CompletarDetalleBaseGuiaDesdePedido(EngineDocument doc, string pedido, ModoProcesamiento modo)
    {
        using var dpCx = Cx.Clone(doc.Context);
        var documentosCausacion = await GetDocumentosCausacionPedidos([pedido], dpCx);

        // Only the first document raised from the order is used. If there is none, the remission
        // is null and both lookups below are likely to return nothing.
        string remision = documentosCausacion.FirstOrDefault();

        var encPedido = await dpCx.Select<Merlin_MovimientoDocumentos_Pedidos_Enc>().Where(x => x.StrIdDocumentoRemision == remision).FirstOrDefaultAsync();

        var detalleGuia = await dpCx.Select<Merlin_Movimientos_GuiaTpte>().Where(x => x.StrIdDocumentoRemision == remision).FirstOrDefaultAsync();

        //Detalle de la GUia base en caso de que no tenga
        var detalleReferencia = doc.DetailGuiaEmpaque.FirstOrDefault();
        // This runs before the guide detail is created, so the copy only happens when a guide
        // detail already existed.
        await CompletarDetalleReferencia();
        if (detalleGuia == null)
        {
            await CrearDetalleGuia();
        }

        //Otras causas que aplican para el documento de guía
        if (doc.DetalleBaseGuiaTpte == null) doc.DetalleBaseGuiaTpte = detalleGuia;
        // The refresh runs after the base detail is set, because interactive listening and
        // validation both depend on it.
        await RefreshDatosDetalleGuia(doc);

        // In the editor, every change of the guide re-validates it (ValidarUpdateGuiaTransporteTpte).
        if (modo == ModoProcesamiento.Interactivo)
            ((BaseModelPrimario)doc.DetalleBaseGuiaTpte).PropertyChanged += async (s, e) => await ValidarUpdateGuiaTransporteTpte(doc);

        //Validaciones específicas que aplican para los Documentos de Guía
        await ValidarDetalleComunGuiaTransporte(doc);

        async Task CompletarDetalleReferencia()
        {
            // Only a reference detail that has no guide yet is filled, which keeps an assigned
            // guide from being overwritten.
            if (detalleReferencia != null && string.IsNullOrEmpty(detalleReferencia.StrIdDocumentoGuiaTpte) && detalleGuia != null)
            {
                await detalleGuia.CopyPropTo(doc.DetalleBaseGuiaTpte, "PropiedadesParaAuto");
                await FillDetalleReferencia(detalleGuia);//para Guardar causal en la Guía
            }
        }

        async Task CrearDetalleGuia()
        {
            if (detalleReferencia != null && string.IsNullOrEmpty(detalleReferencia.StrIdDocumentoGuiaTpte))
            {
                await CrearDetalleGuiaAPartirDePedido(doc, encPedido, detalleReferencia);
            }
        }

        // The reference line takes this guide and the remission the order caused, so saving the
        // guide stores the cause on it.
        Task FillDetalleReferencia(Merlin_Movimientos_GuiaTpte guia)
        {
            detalleReferencia.StrIdDocumentoGuiaTpte = doc.Header.StrIdDocumento;
            detalleReferencia.StrIdDocumentoRemision = guia.StrIdDocumentoRemision;
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Aplica un pedido al documento que lo causa. Si el pedido ya fue aplicado a un documento de otro módulo,
    /// o el documento no está confirmado, se registra la inconsistencia en el documento.
    /// </summary>
    /// <param name="module">Módulo en el que se está aplicando el pedido</param>
    /// <param name="idPedido">Id del pedido que se aplica</param>
    /// <returns>Documento al que se aplicó el pedido</returns>
    public static async Task<EngineDocument> CargarPedidoEnDocumentoAsync(Modules module, string idPedido, DapperContext context, IProgreso progreso)
    {
        progreso.IniciarProgreso(0m, idPedido);
        DocumentBased docBase = await CreateDocumentBased(new List<string> { idPedido }, module, 0, context, false);

        if (((BaseModel)docBase.DocumentoGenerado.Header).EstadoValidar.TieneInconsistencias)
        {
            ((BaseModel)docBase.DocumentoGenerado.Header).EstadoValidar.Join(docBase);
            return docBase.DocumentoGenerado;
        }

        // The progress total is the package count of the first base document plus ten. It has the
        // form of a margin for the steps that are not per package, so an order of 40 packages
        // gives 50.
        progreso.IniciarProgreso(docBase.DocumentosBase.First().Detail.Sum(s => ((Merlin_Movimientos)s).NumCantidadEmpaques) + 10, string.Empty);

        // This returns null when no document was raised from the order, and the generated document
        // is then used in its place.
        EngineDocument docDestino = await GetDocumentoCausacionDePedido(idPedido, context);

        if (docDestino != null)
        {
            ((BaseModel)docDestino.Header).EstadoValidar.HandleError(docDestino.Config.Module != module,
                Errors.DESPACHOS_YaSeAplicoElPedidoAOtroDocumento, new object[] { docDestino.Header.StrIdDocumento });

            await QuitarMarcaDeImpresion(docDestino);

            var estadoValidar = ((BaseModel)docDestino.Header).EstadoValidar;
            // An order that is still a dummy is flagged as unconfirmed on the existing document.
            estadoValidar.HandleError(await DocEsDummieByIdAsync(idPedido, context), Errors.DOCUMENTOS_DocumentoSinConfirmar, null);
        }

        docDestino ??= docBase.DocumentoGenerado;

        // The detail is rebuilt only for a modifiable document of the same module whose order is
        // confirmed. Otherwise the document is returned unchanged with its recorded
        // inconsistencies.
        if (docDestino.CanBeModified && docDestino.Config.Module == module && !await DocEsDummieByIdAsync(idPedido, context))
        {
            // The existing detail is removed before the orders are added, so repeated loads do not
            // duplicate lines.
            await EliminarDetalleRemisionFactura(docDestino);
            await AgregarPedidosADocumento(docDestino, docBase.DocumentosBase, progreso);
            return docDestino;
        }

        return docDestino;
    }
}
