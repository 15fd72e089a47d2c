/*
 * Drives a production-order screen. Init builds an InteractiveDocumentsBO for the Produccion
 * module with production header and detail validation behaviors, creates a new document and hooks
 * its detail-changed and item-deleted events. Those handlers route each change through
 * ProduccionObj, which works on the production order itself. Setting DocumentoAModificar loads an
 * existing document into both objects instead, but only while the interactive detail is still
 * empty. Save and cancel hand off to DocumentoProduccion and then set ShutDown, and exit cancels a
 * document that is still a dummy.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DelegateCommand = EvvaRex.Modelos.Base.DelegateCommand;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    /// <summary>
    /// View model de orden de producción
    /// </summary>
    public class OrdenDeProduccionVM : EvvaRexBaseCommands
    {
        #region Propiedades
        private ProduccionBO _ProduccionObj;
        private InteractiveDocumentsBO _DocumentoProduccion;
        private string _DocumentoAModificar;
        private Modules _ModuloProduccion;

        /// <summary>
        /// Context taken from Credentials.Db in Init and shared by the document manager and by the
        /// lookup that loads an existing order.
        /// </summary>
        public EvvaRexEntities db { get; set; }

        /// <summary>
        /// Objeto de la orden de producción
        /// </summary>
        public ProduccionBO ProduccionObj { get => _ProduccionObj; set => SetProperty(ref _ProduccionObj, value); }

        /// <summary>
        /// Manejador de la orden de producción
        /// </summary>
        public InteractiveDocumentsBO DocumentoProduccion { get => _DocumentoProduccion; set => SetProperty(ref _DocumentoProduccion, value); }

        /// <summary>
        /// Documento para modificación de la orden
        /// </summary>
        public string DocumentoAModificar { get => _DocumentoAModificar; set => SetProperty(ref _DocumentoAModificar, value); }

        /// <summary>
        /// Módulo que est[a ejecutando este manejador de la orden
        /// </summary>
        public Modules ModuloProduccion { get => _ModuloProduccion; set => SetProperty(ref _ModuloProduccion, value); }

        /// <summary>
        /// Re-entrancy flag for DocumentoProduccion_DocumentDetailChanged: while one item is being
        /// produced, further detail-change events are ignored rather than queued.
        /// </summary>
        public bool Produciendo { get; set; }

        #endregion

        /// <summary>
        /// Contructor
        /// </summary>
        public OrdenDeProduccionVM() : base()
        {
            // The handler is attached in the constructor, so a later assignment of
            // DocumentoAModificar triggers the load of an existing order.
            this.PropertyChanged += OrdenDeProduccionVM_PropertyChanged;
            DelegateCommands();
            // ProduccionObj starts in Nuevo mode, while DocumentoProduccion stays null until Init
            // runs; CanExecuteSave returns false until then.
            ProduccionObj = new ProduccionBO(ModoDelDocumento.Nuevo, Credentials.Db);
        }

        /// <summary>
        /// Inicialización
        /// </summary>
        /// <returns></returns>
        public async Task Init()
        {
            db = Credentials.Db;
            // Each call builds a fresh document manager with production-specific header and detail
            // behaviors, and ExecuteNuevaOrden calls Init again to start a new order.
            var cfg = new InteractiveDocumentsBOConfig(Modules.Produccion)
            {
                HeaderBehavior = new ValidarOrdenProduccionEncabezadoBehavior(),
                DetailBehavior = new ValidarOrdenProduccionDetalleBehavior(),
                ForzarConservarDummies = true
            };
            DocumentoProduccion = new InteractiveDocumentsBO(db, cfg);
            await DocumentoProduccion.CreateDocument(RolDelTercero.C);
            // Handlers are attached only after CreateDocument has finished, so events raised while
            // the new document is being created do not reach them.
            DocumentoProduccion.DocumentDetailChanged += DocumentoProduccion_DocumentDetailChanged;
            DocumentoProduccion.ItemDeleted += DocumentoProduccion_ItemDeleted;
            ModuloProduccion = Modules.Produccion;
            Ocupado = false;
        }

        #region Eventos

        private async void OrdenDeProduccionVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Loading happens only when the interactive detail is empty, so assigning
            // DocumentoAModificar on a screen that already has rows has no effect.
            if (e.PropertyName == nameof(DocumentoAModificar))
            {
                if (DocumentoProduccion.DetalleInteractivo.Count() == 0)
                {
                    // Ocupado is set through the main dispatcher's Invoke before the asynchronous
                    // lookup begins.
                    Credentials.MainDispatcher.Invoke((Action)(() =>
                    {
                        Ocupado = true;
                    }));

                    var Doc = await DocumentsRepository.GetByIDAsync(DocumentoAModificar, context: db);
                    // The document is loaded only if the repository returns the requested id; on a
                    // mismatch Ocupado is simply reset.
                    if (Doc.StrIdDocumento == DocumentoAModificar)
                    {
                        await DocumentoProduccion.LoadDocument(Doc);
                        await ProduccionObj.LoadOPDetail(DocumentoAModificar);
                    }
                    Ocupado = false;
                }
            }
        }

        /// <summary>
        /// Evento para actualizar los campos que dependen del ítem
        /// </summary>
        private async void DocumentoProduccion_DocumentDetailChanged(object sender, DocumentDetailChangedEventArgs e)
        {
            if (!Produciendo)
            {
                Produciendo = true;
                IDetalleMovimiento detalle = (IDetalleMovimiento)e.Idetalle;
                // ProducirActualizarItem and Totalizar both run inside the try. Any exception is
                // recorded as an inconsistency on the detail under the production title instead of
                // escaping the async void handler.
                try
                {
                    await ProduccionObj.ProducirActualizarItem(detalle);
                    DocumentoProduccion.Totalizar(detalle.OrigenMov);
                    RefreshCommands();
                }
                catch (Modelos.Shared.EvvaRexException ex)
                {
                    detalle.EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.PRODUCCION_Titulo, ex.Message);
                }
                catch (Exception ex)
                {
                    detalle.EstadoValidar.AddInconsistencia(Recursos.Lenguaje.Labels.PRODUCCION_Titulo, ex.Message);
                }
                // The flag is reset after both success and failure, so the next detail change is
                // processed.
                Produciendo = false;
            }
        }

        /// <summary>
        /// Evento para eliminar una fila
        /// </summary>
        private async void DocumentoProduccion_ItemDeleted(object sender, ItemDeletedEventArgs e)
        {
            // After the row is deleted from the production order, the detail is reloaded from the
            // current document id so that ProduccionObj matches what remains.
            await ProduccionObj.EliminarDetalle(e.IDetalle);
            await ProduccionObj.LoadOPDetail(DocumentoProduccion.DocManager.Doc.StrIdDocumento);
        }
        #endregion

        #region Commands

        /// <summary>
        /// Inicia delegados,
        /// cancela y nueva orden
        /// </summary>
        public override void DelegateCommands()
        {
            base.DelegateCommands();
            CancelCommand = new DelegateCommand(ExecuteCancel, CanExecuteCancel, Key.Escape);
            NuevaOrdenCommand = new DelegateCommand(ExecuteNuevaOrden, CanExecuteNuevaOrden, Key.Escape);
        }

        /// <summary>
        /// Indica que deben refrescarse los delegados
        /// </summary>
        private void RefreshCommands()
        {
            // Re-evaluates new-order, cancel and save availability after each produced item; the
            // save check reads DocumentoProduccion.IsValid.
            NuevaOrdenCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
            ((DelegateCommand)this.SaveCommand).RaiseCanExecuteChanged();
        }

        #region NuevaOrden
        public DelegateCommand NuevaOrdenCommand { get; set; }

        public bool CanExecuteNuevaOrden(object p)
        {
            return true;
        }

        public async void ExecuteNuevaOrden(object p)
        {
            await Init();
        }
        #endregion

        #region Save
        public override bool CanExecuteSave(object parameter)
        {
            if (DocumentoProduccion is null) return false;
            else return DocumentoProduccion.IsValid;
        }

        public override void ExecuteSave(object p)
        {
            // ShutDown is set whether or not the save condition held.
            if (CanExecuteSave(p)) DocumentoProduccion.ExecuteSave(p);
            ShutDown = true;
        }
        #endregion

        #region Cancel
        public DelegateCommand CancelCommand { get; set; }

        public bool CanExecuteCancel(object p)
        {
            return true;
        }

        public void ExecuteCancel(object p)
        {
            // The screen closes only if the document manager accepts the cancel.
            if (DocumentoProduccion.CanExecuteCancelar(p))
            {
                DocumentoProduccion.ExecuteCancelar(p);
                ShutDown = true;
            }
        }
        #endregion

        /// <summary>
        /// Al salir cancela el documento si aún es dummie
        /// </summary>
        public override void EvvaRexExit(object p)
        {
            if (DocumentoProduccion is not null)
            {
                // A document that is still a dummy is cancelled on exit; a saved one is left as it
                // is.
                if (DocumentoProduccion.DocManager.DocEsDummie()) DocumentoProduccion.ExecuteCancelar(p);
            }
            ShutDown = true;
        }

        #endregion
    }
}
