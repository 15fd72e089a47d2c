/*
 * Carries the arguments for adding one line to a document and checks them before the line is used.
 * The caller fills the properties and then calls ValidarArgumentos. That method takes defaults
 * from Documento for the cross document, the transactional concept and the inventory movement. It
 * collects every problem into an EstadoProceso rather than stopping at the first one, and records
 * the outcome in IsValid. Assigning Item or calling ResetIsValid clears IsValid, so the arguments
 * must be validated again after the item changes.
 */
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects
{
  public class AddItemArgs
  {
    #region "Propiedades"
    /// <summary>
    /// Only ValidarArgumentos sets this to true, and only when its run finds no inconsistencies;
    /// otherwise it stays false.
    /// </summary>
    private bool _IsValid;
    public bool IsValid
    {
      get { return _IsValid; }
    }

    public void ResetIsValid()
    {
      _IsValid = false;
    }

    public IEvvaRex_vw_Documento_AddItemArgs Documento { get; set; }

    private Merlin_ConceptosFacturacion _Item;
    public Merlin_ConceptosFacturacion Item
    {
      get { return _Item; }
      set
      {
        _Item = value;
        // Any assignment invalidates the previous validation, even if it is the same object,
        // because the inventory checks depend on the item's own flags.
        _IsValid = false;
      }
    }
    
    public decimal Cantidad { get; set; }
    public decimal PrecioDigitado { get; set; }
    public decimal ValorDescuento { get; set; }
    public decimal PorcentajeDescuento { get; set; }
    public decimal CantidadObsequio { get; set; }
    public decimal? IdServicio { get; set; }
    public int? CentroDeCostos { get; set; }
    public int? IdVehiculo { get; set; }
    public int? IdBodega { get; set; }
    public int? IdBodegaDestino { get; set; }
    public int? IdMovimientoInventario { get; set; }

    public decimal ValorTotal { get; set; }
    public decimal ValorTotalMonedaLocal { get; set; }
    public decimal ValorUnitario { get; set; }
    public TipoCreditoDebito DbCr { get; set; }

    private bool _NoreQuiereCalculoImpuestos = false;
    public bool NoreQuiereCalculoImpuestos
    {
      get => _NoreQuiereCalculoImpuestos;
      set => _NoreQuiereCalculoImpuestos = value;
    }

    private bool _PermitirValorTotalCero;
    public bool PermitirValorTotalCero
    {
      get => _PermitirValorTotalCero;
      set => _PermitirValorTotalCero = value;
    }

    private int _Cuotas;
    public int Cuotas
    {
      get => _Cuotas;
      set 
      {
        _Cuotas = value;
        // Zero installments means no cycle list. ValidarArgumentos blanks it again because
        // ListaCiclos can still be set after Cuotas.
        if (value == 0) ListaCiclos = "";
      }
    }

    public string ListaCiclos { get; set; }

    private TipoObservacionAutomaticaItem _TipoObservacionAutomaticaItem = TipoObservacionAutomaticaItem.Item;
    public TipoObservacionAutomaticaItem TipoObservacionAutomaticaItem
    {
      get => _TipoObservacionAutomaticaItem;
      set => _TipoObservacionAutomaticaItem = value;
    }

    private TipoDeRegistro _TipoDeRegistro = TipoDeRegistro.Estandar;
    public TipoDeRegistro TipoDeRegistro
    {
      get => _TipoDeRegistro;
      set => _TipoDeRegistro = value;
    }

    /// <summary>
    /// Required when TipoDeRegistro is Virtual; if it is still null at validation, an inconsistency
    /// is reported.
    /// </summary>
    private string _IdDocumentoCruceOriginal = null;
    public string IdDocumentoCruceOriginal
    {
      get => _IdDocumentoCruceOriginal;
      set => _IdDocumentoCruceOriginal = value;
    }

    public decimal? IdproyectoCliente { get; set; }

    public string DocumentoReferencia { get; set; }
    public decimal IdTransaccionReferencia { get; set; }
    public string IdDocumentoCruce { get; set; }
    public string ObservacionItem { get; set; }
    public int? ConceptoTransaccional { get; set; }
    public bool RegistroConfirmado { get; set; }
    #endregion

    /// <summary>
    /// Documento must not be null: ValidarArgumentos reads its identifier, concept and inventory
    /// settings without checking.
    /// </summary>
    public AddItemArgs(IEvvaRex_vw_Documento_AddItemArgs documento)
    {
      Documento = documento;
    }

    public EstadoProceso ValidarArgumentos()
    {
      EstadoProceso estado = new EstadoProceso(this);

      // An IdServicio of 0 is treated as no service.
      if (IdServicio ==0) IdServicio = null;
      if (Cuotas == 0) ListaCiclos = "";

      // ErrorBase heads every inconsistency. It holds the item description trimmed and
      // upper-cased, so " widget " becomes "WIDGET", or N/A when no item is set.
      string ErrorBase = "";
      if (Item != null)
         ErrorBase = string.Format(Errores.DOCUMENTO_ArgumentosItemNoValido, Item.StrDescripcionConcepto.Trim().ToUpper());
      else
         ErrorBase = string.Format(Errores.DOCUMENTO_ArgumentosItemNoValido, "N/A");

      if (Item == null)
        estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_ItemNoEspecificadoEnAddItemArgs, TipoInconsistencia.UnaModal);

      if (TipoDeRegistro == TipoDeRegistro.Virtual && IdDocumentoCruceOriginal == null)
        estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_SeRequiereDocumentoCruceOriginal, TipoInconsistencia.UnaModal);

      // Any project id makes validation fail with the general not-implemented message.
      if (IdproyectoCliente != null) estado.AddInconsistencia(Errores.GENERAL_SinImplementar, new System.NotImplementedException().Message, TipoInconsistencia.UnaModal);
      // With no cross document given, the line crosses against the document itself, which lets the
      // next block inherit the document's concept.
      if (IdDocumentoCruce == null) IdDocumentoCruce = Documento.StrIdDocumento;

      // Outside Pagos documents every line needs a transactional concept. It is inherited from the
      // document only when none was given and the line crosses its own document; a line crossing
      // another document must bring its own.
      if (Documento.DocMgr_TipoConceptoTransaccional.TipoConceptoTransToEnum() != Modelos.Shared.Enums.TipoConceptoTransaccional.Pagos)
      {
        if (ConceptoTransaccional == null && IdDocumentoCruce == Documento.StrIdDocumento)
          ConceptoTransaccional = Documento.IntIdConceptoTransaccional;
        else
        {
          if (ConceptoTransaccional == null)
            estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_ConceptoTransaccionalDetalleNoValido, TipoInconsistencia.UnaModal);
        }
      }

      if (Item != null)
      {
        // Inventory checks apply only when the document affects inventory and the item is
        // inventory-controlled. The movement defaults to the document's, and a Transferencia also
        // needs a destination warehouse.
        if (Documento.BitAfectaInventario && Item.BitControlInventario)
        {
          if (IdMovimientoInventario == null) IdMovimientoInventario = Documento.IntIdMovimientoInv;
          // A still-null movement id maps straight to NULL, so it produces both the invalid-type
          // and the missing-id inconsistencies.
          var TipoMov = IdMovimientoInventario == null ? EvvaRex.Modelos.Shared.Enums.TipoMovimientoInventario.NULL : Inventario.ValidarInventario.TipoMovimiento(IdMovimientoInventario.Value);
          if (TipoMov == EvvaRex.Modelos.Shared.Enums.TipoMovimientoInventario.NULL) estado.AddInconsistencia(ErrorBase, Errores.INVENTARIOS_TipoDeMovimientoNoEsValido, TipoInconsistencia.UnaModal);
          if (IdBodega == null) estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_BodegaRequerida, TipoInconsistencia.UnaModal);
          if (IdMovimientoInventario == null)
            estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_DetalleRequiereIdMovInventario, TipoInconsistencia.UnaModal);
          else
          {
            if (TipoMov == EvvaRex.Modelos.Shared.Enums.TipoMovimientoInventario.Transferencia && IdBodegaDestino == null)
              estado.AddInconsistencia(ErrorBase, Errores.DOCUMENTO_BodegaDestinoRequerida, TipoInconsistencia.UnaModal);
          }
        }
      }

      // True only when this run collected no inconsistencies.
      _IsValid = !estado.TieneInconsistencias;
      return estado;
    }

  }
}
