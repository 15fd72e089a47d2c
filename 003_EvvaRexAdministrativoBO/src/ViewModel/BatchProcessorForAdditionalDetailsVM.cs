using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Data.Entity;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Enums;
using EvvaRex.Tools;
using EvvaRex.Administrativo.BO.ViewModel;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    /// <summary>
    /// ViewModel encargado de procesar detalles adicionales en lote dentro de un documento.
    /// Permite consolidar registros similares (por ejemplo, múltiples líneas de un mismo
    /// concepto en subcentros distintos) y distribuir información como lotes o campos
    /// complementarios en toda la estructura asociada del documento.
    /// </summary>

    public partial class BatchProcessorForAdditionalDetailsVM : EvvaRexViewModelBase
    {
        #region Constructores

        /// <summary>
        /// Inicializa una nueva instancia del ViewModel usado para procesamiento por lote
        /// de detalles adicionales asociados a documentos.
        /// </summary>
        public BatchProcessorForAdditionalDetailsVM()
        {
            Init();
        }
        void Init()
        {
            DelegateCommands();
            RefreshCommands();
            // The handler is attached after the commands exist, because it calls RefreshCommands.
            PropertyChanged += BatchProcessorForAdditionalDetailsVM_PropertyChanged;

        }
        private async void BatchProcessorForAdditionalDetailsVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Activar")
            {
                // Only switching on does work. Each activation replaces the grouped list and the
                // lot manager before consolidating, and switching off keeps them as they are.
                if (Activar)
                {
                    ListaItemsAgupada = new AsyncObservableCollection<IDetalleMovimiento>();
                    GestorLotes = new LotesInventarioControlVM(ModoOperacion.Dependiente);
                    await ConsolidarRegistros();
                }
            }
            if (e.PropertyName == "Registro")
            {
                // GestorLotes exists only after Activar has been set to true, so the selection
                // is passed to it only once it exists.
                if (GestorLotes != null)
                    GestorLotes.Registro = Registro;
                if (Registro != null && Registro.EvvaRex_inv_MovimientoLote != null)
                {
                }
            }



            RefreshCommands();
        }

        private void item_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Registro")
            {
                GestorLotes.Registro = Registro;
            }
        }

        #endregion

        #region Propiedades principales del proceso

        private string _IdDocumentoConfirmado;

        /// <summary>
        /// Identificador del documento confirmado sobre el cual se aplicarán
        /// operaciones de consolidación y distribución de información adicional.
        /// </summary>
        public string IdDocumentoConfirmado
        {
            get { return _IdDocumentoConfirmado; }
            set { SetProperty(ref _IdDocumentoConfirmado, value); }
        }

        bool _Activar;

        /// <summary>
        /// Indica si el procesamiento por lote debe ejecutarse.
        /// Su valor controla el disparo de la consolidación y distribución de registros.
        /// </summary>
        public bool Activar
        {
            get { return _Activar; }
            set { SetProperty(ref _Activar, value); }
        }

        EngineDocument _GestorDocumento;

        /// <summary>
        /// Motor encargado de operar sobre el documento actual,
        /// proporcionando acceso a detalles, encabezados y relaciones relevantes.
        /// </summary>
        public EngineDocument GestorDocumento
        {
            get { return _GestorDocumento; }
            set { SetProperty(ref _GestorDocumento, value); }
        }

        string _IdDocumento;
        /// <summary>
        /// Identificador del documento activo en proceso.
        /// </summary>
        public string IdDocumento
        {
            get { return _IdDocumento; }
            set { SetProperty(ref _IdDocumento, value); }
        }

        EngineDocument _GestorDocumentoVirtual;

        /// <summary>
        /// Motor que opera sobre una versión virtual del documento,
        /// usada como referencia para comparar consolidaciones antes de persistir cambios.
        /// </summary>
        public EngineDocument GestorDocumentoVirtual
        {
            get { return _GestorDocumentoVirtual; }
            set { SetProperty(ref _GestorDocumentoVirtual, value); }
        }
        EvvaRexEntities Db { get; set; }

        #endregion

        #region Propiedades de Consolidado de items

        AsyncObservableCollection<IDetalleMovimiento> _ListaItemsAgupada;
        /// <summary>
        /// Lista de detalles del documento que han sido consolidados bajo criterios similares,
        /// como mismo concepto y producto en distintos subcentros, para facilitar su gestión grupal.
        /// </summary>
        public AsyncObservableCollection<IDetalleMovimiento> ListaItemsAgupada
        {
            get { return _ListaItemsAgupada; }
            set { SetProperty(ref _ListaItemsAgupada, value); }
        }
        #endregion

        #region Propiedades para solo UI
        LotesInventarioControlVM _GestorLotes;
        /// <summary>
        /// Control de gestión de lotes asociado al registro actual,
        /// usado por la interfaz para manejar agrupaciones, selección y distribución de lotes en matrices POS.
        /// </summary>
        public LotesInventarioControlVM GestorLotes
        {
            get { return _GestorLotes; }
            set { SetProperty(ref _GestorLotes, value); }
        }

        IDetalleMovimiento _Registro;

        /// <summary>
        /// Detalle del documento actualmente seleccionado en la interfaz,
        /// utilizado como referencia para operaciones adicionales y visualización.
        /// </summary>
        public IDetalleMovimiento Registro
        {
            get { return _Registro; }
            set { SetProperty(ref _Registro, value); }
        }
        #endregion
        #region Metodos del Command
        void DelegateCommands()
        {
            CancelCommand = new DelegateCommandBase(ExecuteCancel, CanExecuteCancel);
            SaveCommand = new DelegateCommandBase(ExecuteSave, CanExecuteSave);
        }

        void RefreshCommands()
        {
            SaveCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region SaveCommand

        /// <summary>
        /// Comando para guardar el documento
        /// </summary>
        public DelegateCommandBase SaveCommand { get; set; }

        /// <summary>
        /// Comando para Volver a la pantalla inicial de documentos
        /// </summary>
        public DelegateCommandBase CancelCommand { get; set; }
        /// <summary>
        /// Permite habilitar/deshabilitar el boton de Cancelar
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool CanExecuteCancel(object p)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Distribuye las cantidades de los movimientos de lote virtuales sobre las líneas reales
        /// del documento que requieren lote, creando los movimientos de lote reales correspondientes.
        /// </summary>
        /// <param name="tmpContext">Contexto donde se registran los cambios.</param>
        /// <param name="MovLoteVirtual">Movimientos de lote del documento virtual.</param>
        /// <param name="MovLoteReal">Movimientos de lote reales ya existentes; recibe los nuevos.</param>
        /// <param name="DetalleDocReal">Líneas reales del documento.</param>
        static void DistribuirMovLote(EvvaRexEntities tmpContext, List<EvvaRex_inv_MovimientoLote> MovLoteVirtual, List<EvvaRex_inv_MovimientoLote> MovLoteReal, List<IDetalleMovimiento> DetalleDocReal)
        {

            #region Actualizar Movimiento de lotes
            // Example: a virtual lot of 10 units and lines A (6 units) and B (8 units) with no
            // lots yet. A gets 6 and becomes Almacenada; B gets the remaining 4 and stays Nuevo. A
            // second virtual lot of 5 for the same concept skips A, gives B its pending 4, and
            // leaves 1 on the virtual movement.
            foreach (var RegistroVirtual in MovLoteVirtual)
            {
                if (RegistroVirtual.Merlin_ConceptosFacturacion.RequiereLote)
                {
                    // Candidates are lines in state Nuevo or Ninguno with the same concept. Lines
                    // already filled (Almacenada) in an earlier pass are excluded. Candidates are
                    // taken in DetalleDocReal order.
                    List<IDetalleMovimiento> _ListaDocDetalleCandidatos = DetalleDocReal.Where(x => (x.EstadoControl == EstadoControlable.Nuevo || x.EstadoControl == EstadoControlable.Ninguno) && x.NumIdConcepto == RegistroVirtual.NumIdConcepto).ToList();
                    decimal _RestoCantidadVirtual = RegistroVirtual.Cantidad;
                    decimal _RestoPorDistribuir = 0;
                    foreach (var RegistroCandidato in _ListaDocDetalleCandidatos)
                    {
                        // The pending amount is the line quantity minus every lot movement already
                        // tied to its IdProduccion. This includes the movements added earlier in
                        // this call, since they go into MovLoteReal.
                        _RestoPorDistribuir = RegistroCandidato.NumCantidad - MovLoteReal.Where(x => x.IdProduccion == RegistroCandidato.IdProduccion).Sum(x => x.Cantidad);
                        // Once the virtual quantity is used up, the remaining candidates get
                        // nothing from this lot.
                        if (_RestoCantidadVirtual > 0)
                        {
                            // Lot, inventory movement, warehouse and concept come from the virtual
                            // movement; the line id and document come from the real line.
                            EvvaRex_inv_MovimientoLote _MovLoteClon = new EvvaRex_inv_MovimientoLote
                            {
                                IdLote = RegistroVirtual.IdLote,
                                IdProduccion = RegistroCandidato.IdProduccion,
                                IntIdMovimientoInv = RegistroVirtual.IntIdMovimientoInv,
                                IntIdbodega = RegistroVirtual.IntIdbodega,
                                NumIdConcepto = RegistroVirtual.NumIdConcepto,
                                StrIdDocumento = RegistroCandidato.StrIdDocumento
                            };

                            // The line can be completed: it receives exactly its pending amount,
                            // is confirmed, and is marked Modified.
                            if (_RestoPorDistribuir <= _RestoCantidadVirtual)
                            {
                                _MovLoteClon.Cantidad = _RestoPorDistribuir;
                                RegistroCandidato.EstadoControl = EstadoControlable.Almacenada;
                                _RestoCantidadVirtual -= _RestoPorDistribuir;
                                RegistroCandidato.RegistroConfirmado = true;
                                tmpContext.SetEntityState(RegistroCandidato, EntityState.Modified);
                            }
                            else
                            {
                                // The line is only partly covered. It takes the rest of the
                                // virtual quantity and stays Nuevo, so the next virtual lot of the
                                // same concept can finish it.
                                _MovLoteClon.Cantidad = _RestoCantidadVirtual;
                                RegistroCandidato.EstadoControl = EstadoControlable.Nuevo;
                                _RestoCantidadVirtual = 0;
                            }
                            // This changes the caller's virtual movement. After the loop its
                            // Cantidad holds the undistributed remainder, which is 0 when
                            // everything was placed.
                            RegistroVirtual.Cantidad -= _MovLoteClon.Cantidad;
                            // The new movement is only tracked as Added; nothing is written until
                            // the caller saves tmpContext.
                            tmpContext.Entry(_MovLoteClon).State = EntityState.Added;
                            // Adding the movement here makes later pending calculations for the
                            // same line count it.
                            MovLoteReal.Add(_MovLoteClon);
                        }
                    }

                }

            }
            #endregion
        }

        /// <summary>
        /// Marca como confirmados los registros reales del documento
        /// </summary>
        /// <param name="tmpContext"></param>
        /// <param name="DetalleDocReal"></param>
        static void MarcarRegistroRealConfirmado(EvvaRexEntities tmpContext, List<IDetalleMovimiento> DetalleDocReal)
        {
            foreach (var item in DetalleDocReal)
            {
                item.RegistroConfirmado = true;
                // Flagging only this property means a later SaveChanges updates just
                // RegistroConfirmado for lines that were otherwise unchanged.
                tmpContext.Entry(item).Property(p => p.RegistroConfirmado).IsModified = true;
            }
        }
    }
}
