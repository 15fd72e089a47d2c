/*
 * Edits the withholding and deduction lines tied to one cross-reference document, inside a larger
 * document held by the connector's GestorDocumento. When the connector's IdDocumentoCruce changes,
 * FiltrarRegistrosDocCruce rebuilds the visible list from the document's interactive detail and
 * hooks each line's PropertyChanged. If no line matches, it adds a blank one. Picking a concept in
 * the item search fills the selected line; for a withholding it also awaits RetencionesBO to
 * compute base, rate and value. Edits to a deduction line (IntTipoEspecialItem 3) recalculate
 * through DescuentosBO. The CalculandoRetencion and CalculandoDeduccion flags keep these handlers
 * from starting new calculations while they write results back into the line.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.ComponentModel;
using System.Linq;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class RetencionesDeduccionesControlVM : EvvaRexViewModelBase
    {
        public RetencionesDeduccionesControlVM()
        {
            // Commands are created before anything else because RefreshCommands, run from the
            // search and line handlers, calls RaiseCanExecuteChanged on them.
            DelegateCommands();
            // The search offers only withholding/discount items and general items.
            BusqItems =new BusquedaItems(Credentials.Db, new[] { TipoDeItem.RetencionesDescuentos, TipoDeItem.General });
            BusqItems.SelectedItemChanged += BusqItems_SelectedItemChanged;
            // The connector is assigned after construction, so the view model listens to its own
            // PropertyChanged to subscribe to the connector once it is set.
            this.PropertyChanged += RetencionesDeuccionesControlVM_PropertyChanged;
        }
        RetencionesConnector _ConectorRetenciones;
        BusquedaItems _BusqItems;
        AsyncObservableCollection<IDetalleMovimiento> _RetencionesDeduccionesDocCruce;
        IDetalleMovimiento _DetalleSeleccionado;
        /// <summary>
        /// True while a withholding is computed and written back; during that time
        /// Det_PropertyChanged skips deduction recalculation for the line being changed.
        /// </summary>
        public bool CalculandoRetencion { get; set; }
        /// <summary>
        /// Nothing happens unless a line is selected and the picked item is a concept. The concept,
        /// the debit/credit nature derived from the portfolio state's RubroCartera, the cross
        /// document and the transactional concept are always copied. The amount is computed only
        /// when the concept is a withholding.
        /// </summary>
        public async void BusqItems_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            RefreshCommands();
            if (DetalleSeleccionado != null)
            {
                object eSelectedItem = e.SelectedItem;
                var _item = eSelectedItem as Merlin_ConceptosFacturacion;
                if (_item != null)
                {
                    DetalleSeleccionado.NumIdConcepto = _item?.NumIdConcepto ?? default;
                    DetalleSeleccionado.StrIdCr_Db = RetencionesBO.NaturalezaRetencion((RubroCartera)ConectorRetenciones.EstadoCartera.RubroCartera);
                    DetalleSeleccionado.StrIdDocumentoCruce = ConectorRetenciones.EstadoCartera.StrIdDocumento;
                    DetalleSeleccionado.IntIdConceptoTransaccional = ConectorRetenciones.EstadoCartera.IntIdConceptoTransaccional;
                    if (_item.BitEsretencion == true)
                    {
                        CalculandoRetencion = true;
                        RetencionesBO ReteClass = new RetencionesBO(Credentials.Db);
                        ResultadoRetencionManual res = new ResultadoRetencionManual();
                        // In sale mode the calculation uses the portfolio state; in other modes it
                        // uses every line of the document's interactive detail.
                        if (ConectorRetenciones.ModoProcesar == ModoProcesarRetencDesctos.Venta)
                            res = await ReteClass.CalcularRetenciones(ConectorRetenciones.EstadoCartera, DetalleSeleccionado);
                        else
                            res = await ReteClass.CalcularRetenciones(ConectorRetenciones.GestorDocumento.DetalleInteractivo.Cast<IDetalleMovimiento>().ToList(), DetalleSeleccionado);
                        // The document manager's change handling is locked while base and rate are
                        // written, then unlocked before NumValor is set, so only the final value
                        // reaches the document as a change.
                        ConectorRetenciones.GestorDocumento.LockPropertyChanged = true;
                        if (ConectorRetenciones.ModoProcesar == ModoProcesarRetencDesctos.Venta)
                            DetalleSeleccionado.StrIdDocumentoCruce = ConectorRetenciones.EstadoCartera.StrIdDocumento;
                        else DetalleSeleccionado.StrIdDocumentoCruce = ConectorRetenciones.IdDocumentoCruce;
                        DetalleSeleccionado.NumCantidad = res.Base;
                        DetalleSeleccionado.NumValorFacturacionDigitado = res.PorcentajeOValorFijo;
                        ConectorRetenciones.GestorDocumento.LockPropertyChanged = false;
                        DetalleSeleccionado.NumValor = res.Resultado;
                        // A line is marked confirmed automatically only if it has no validation
                        // inconsistencies.
                        if (!DetalleSeleccionado.RegistroConfirmado && !DetalleSeleccionado.EstadoValidar.TieneInconsistencias)
                            DetalleSeleccionado.RegistroConfirmado = true;
                        CalculandoRetencion = false;
                    }
                }
            }
        }
        /// <summary>
        /// Set during a deduction recalculation, so the property changes it causes on the same line
        /// do not start another recalculation.
        /// </summary>
        public bool CalculandoDeduccion { get; set; }
        IDetalleMovimiento _DetalleDeduccion;
        /// <summary>
        /// Attached to every listed line. Only lines whose concept has IntTipoEspecialItem 3 are
        /// recalculated, and only when no withholding or deduction calculation is already running.
        /// </summary>
        private void Det_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var _RetencionOrDescuento = (IDetalleMovimiento)sender;
            if (_RetencionOrDescuento.Merlin_ConceptosFacturacion?.IntTipoEspecialItem == 3
                && !CalculandoRetencion
                && !CalculandoDeduccion)
            {
                CalculandoDeduccion = true;
                // When the company parameter ModoCompatibilidadCarteraMerlin is on, the mode is
                // purchase and the module is not payments/collections, deductions are refused and
                // an inconsistency is recorded on the line instead.
                if((bool)ParametrosEmpresa.ParametroEmpresa("ModoCompatibilidadCarteraMerlin")
                    && ConectorRetenciones.ModoProcesar == ModoProcesarRetencDesctos.Compra
                    && ConectorRetenciones.GestorDocumento.Config.Module != Modules.PGCobrosRecaudos)
                {
                    _RetencionOrDescuento.EstadoValidar.AddInconsistencia(Labels.TESORERIA_RetencionesYDescuentos, Errores.DOCUMENTO_NoPermiteDeduccionesDebidoACompatibilidadCartera);
                }
                else
                {
                    DescuentosBO _BoDescuento = new DescuentosBO();
                    // The line is kept in a field because the calculation helpers read it from
                    // there rather than from a parameter.
                    _DetalleDeduccion = _RetencionOrDescuento;
                    if (ConectorRetenciones.ModoProcesar == ModoProcesarRetencDesctos.Venta)
                        CalcularDeduccionEnPagoseRecaudos(e.PropertyName, _BoDescuento);
                    else CalcularDeduccionEnComprasVentas(e.PropertyName, _BoDescuento);
                }
                CalculandoDeduccion = false;
            }
            // Runs on every change of any line, so the availability of Confirmar and Agregar
            // follows line validity.
            RefreshCommands();
        }

        private void CalcularDeduccionEnComprasVentas(string propertyName, DescuentosBO descuentos)
        {
        }
        /// <summary>
        /// Works in two directions. When the value is typed, rate and base are derived from it with
        /// line notifications locked. When the rate is typed, base and value are derived from it
        /// with the document manager locked.
        /// </summary>
        private void CalcularDeduccionEnPagoseRecaudos(string propertyName, DescuentosBO Descuentos)
        {
            if (propertyName == "NumValor")
            {
                //Buscamos el porcentaje a aplicar de acuerdo al valor
                _DetalleDeduccion.LockINPC_Propagation();
                var _Porcentaje = Descuentos.CalcularPorcentaje(ConectorRetenciones.EstadoCartera, _DetalleDeduccion);
                _DetalleDeduccion.NumValorFacturacionDigitado = _Porcentaje.PorcentajeOValorFijo;
                _DetalleDeduccion.NumCantidad = _Porcentaje.Base;
                _DetalleDeduccion.UnLockINPC_Propagation();
            }
            if (propertyName == "NumValorFacturacionDigitado")
            {
                var _Porcentaje = Descuentos.CalcularDeduccion(ConectorRetenciones.EstadoCartera, _DetalleDeduccion);
                ConectorRetenciones.GestorDocumento.LockPropertyChanged = true;
                _DetalleDeduccion.NumCantidad = _Porcentaje.Base;
                _DetalleDeduccion.NumValor = _Porcentaje.Resultado;
                ConectorRetenciones.GestorDocumento.LockPropertyChanged = false;
            }
        }

        public RetencionesConnector ConectorRetenciones
        {
            get { return _ConectorRetenciones; }
            set { SetProperty(ref _ConectorRetenciones, value, "ConectorRetenciones"); }
        }
        public BusquedaItems BusqItems
        {
            get { return _BusqItems; }
            set { SetProperty(ref _BusqItems, value, "BusqItems"); }
        }
        public AsyncObservableCollection<IDetalleMovimiento> RetencionesDeduccionesDocCruce
        {
            get { return _RetencionesDeduccionesDocCruce; }
            set { SetProperty(ref _RetencionesDeduccionesDocCruce, value, "RetencionesDeduccionesDocCruce"); }
        }
        public IDetalleMovimiento DetalleSeleccionado
        {
            get { return _DetalleSeleccionado; }
            set { SetProperty(ref _DetalleSeleccionado, value, "DetalleSeleccionado"); }
        }

        /// <summary>
        /// The connector is only subscribed when it is assigned through the ConectorRetenciones
        /// property.
        /// </summary>
        private void RetencionesDeuccionesControlVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConectorRetenciones")
            {
                ConectorRetenciones.PropertyChanged += ConectorRetenciones_PropertyChanged;
            }
        }
        /// <summary>
        /// A change of cross document refilters the list.
        /// </summary>
        private void ConectorRetenciones_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IdDocumentoCruce")
                FiltrarRegistrosDocCruce();
        }

        #region DelegateCommands

        private void DelegateCommands()
        {
            ConfirmarCommand = new DelegateCommand(ExecuteConfirmar, CanExecuteConfirmar);
            AgregarCommand = new DelegateCommand(ExecuteAgregar, CanExecuteAgregar);
            DeleteCommand = new DelegateCommand(ExecuteDelete, CanExecuteDelete);
        }

        /// <summary>
        /// Para refrescar los DelegateCommand
        /// </summary>
        private void RefreshCommands()
        {
            ConfirmarCommand.RaiseCanExecuteChanged();
            AgregarCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand ConfirmarCommand { get; set; }

        /// <summary>
        /// Returns true only when the list exists and holds no invalid line; with a null list, null
        /// == 0 gives false.
        /// </summary>
        public bool CanExecuteConfirmar(object p)
        {
            return RetencionesDeduccionesDocCruce?.Where(x => !x.IsValid).Count() == 0;
        }

        public void ExecuteConfirmar(object p)
        {
            Confirmar();
        }

        /// <summary>
        /// Hides the GUI. In sale mode it also stores the sum of NumValor over the listed lines on
        /// the portfolio state; for example, lines of 100 and 50 store 150.
        /// </summary>
        public void Confirmar()
        {
            ConectorRetenciones.ShowGui = false;
            if (ConectorRetenciones.ModoProcesar == ModoProcesarRetencDesctos.Venta)
                ConectorRetenciones.EstadoCartera.ValorRetencionesDeduccionesEstaTransaccion = RetencionesDeduccionesDocCruce.Sum(s => s.NumValor);
        }

        public DelegateCommand AgregarCommand { get; set; }

        /// <summary>
        /// Same rule as Confirmar: a new line can be added only when no current line is invalid.
        /// </summary>
        public bool CanExecuteAgregar(object p)
        {
            return RetencionesDeduccionesDocCruce?.Where(x => !x.IsValid).Count() == 0;
        }

        public void ExecuteAgregar(object p)
        {
            AgregarRetencionDescuento();
        }

        public DelegateCommand DeleteCommand { get; set; }

        public bool CanExecuteDelete(object p)
        {
            return true;
        }

        /// <summary>
        /// Removes the line both from the filtered list and, through the document manager, from the
        /// document itself.
        /// </summary>
        public void ExecuteDelete(object p)
        {
            RetencionesDeduccionesDocCruce.Remove(p as IDetalleMovimiento);
            ConectorRetenciones.GestorDocumento.ExecuteDeleteItem(p);
        }
        #endregion DelegateCommand

        /// <summary>
        /// Does nothing until the connector has a document manager. It keeps lines whose cross
        /// document equals IdDocumentoCruce and whose concept is a withholding or has
        /// IntTipoEspecialItem 3.
        /// </summary>
        public void FiltrarRegistrosDocCruce()
        {
            if (ConectorRetenciones.GestorDocumento != null)
            {
                RetencionesDeduccionesDocCruce = new AsyncObservableCollection<IDetalleMovimiento>
                    (
                        ConectorRetenciones.GestorDocumento.DetalleInteractivo.Where(x => x.StrIdDocumentoCruce == ConectorRetenciones.IdDocumentoCruce &&
                        (x.Merlin_ConceptosFacturacion.BitEsretencion == true || x.Merlin_ConceptosFacturacion.IntTipoEspecialItem ==3 )).ToList()
                    );
                // An empty result gets a blank line at once. AgregarRetencionDescuento hooks that
                // line's handler itself, so the loop hooks only the lines that already existed.
                if (RetencionesDeduccionesDocCruce.Count == 0)
                    AgregarRetencionDescuento();
                else
                {
                    foreach (var item in RetencionesDeduccionesDocCruce)
                    {
                        item.PropertyChanged += Det_PropertyChanged;
                    }
                }
                RefreshCommands();
            }
        }

        /// <summary>
        /// The line is created by the document manager so it belongs to the document. It is then
        /// listed and selected, so the item search fills it, and its recalculation handler is
        /// hooked.
        /// </summary>
        public void AgregarRetencionDescuento()
        {
            var _newRetencion = ConectorRetenciones.GestorDocumento.AddNewDetail();
           RetencionesDeduccionesDocCruce.Add(_newRetencion);
            DetalleSeleccionado = _newRetencion;
            _newRetencion.PropertyChanged += Det_PropertyChanged;
        }

    }
}
