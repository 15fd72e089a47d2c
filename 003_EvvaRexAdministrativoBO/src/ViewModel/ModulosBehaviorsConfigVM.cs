/*
 * Backs a panel that turns a sales order into a recurring fixed order. It loads or creates the
 * order's EvvaRex_Pedidos_OrdenesFijas record through a DapperContext and inserts, updates or
 * deletes it. Init loads the frequency catalogue, then the Doc constructor finds the fixed order
 * by the pedido's StrIdDocumento or builds a new one and shows the panel. Property changes on both
 * the view model and the order record route to Validar, which rebuilds EstadoValidar and refreshes
 * the Guardar and Eliminar commands, so Save follows the current inconsistencies. Setup is wrapped
 * in LockChanges/UnLockChanges and validated once at the end; ModulosBehaviorsConfigVM is an empty
 * BaseModel subclass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects;
using System.Windows.Input;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using System.Data.Common;
using EvvaRex.Tools.Dapper;
using System.Xml.Serialization;
using EvvaRex.Tools;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using System.Data;
using System.Windows.Controls;
using System.Data.Entity;
using System.Windows;
using EvvaRex.BussinessObjects.FilesBO;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class ModulosBehaviorsConfigVM : BaseModel
    {

        public ModulosBehaviorsConfigVM() { }

    }

    //ORDENES FIJAS

    public class OrdenesFijasControlVM : EvvaRexBase
    {

        #region
        

        /// <summary>
        /// Order header the fixed order belongs to; its StrIdDocumento is the key used to find an
        /// existing fixed order and is copied into every new one built here.
        /// </summary>
        EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentos_Pedidos_Enc _Pedido;
        public EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentos_Pedidos_Enc Pedido
        {
            get { return _Pedido; }
            set
            {
                SetProperty(ref _Pedido, value);
            }
        }

        #endregion


        #region










        /// <summary>
        /// Frequency picked in the UI; the Doc constructor fills it from an existing order's
        /// attached frequency, and ExecuteEliminar copies its IdTipoFrecuencia into the replacement
        /// order.
        /// </summary>
        EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia _FrecuenciaSeleccionada;
        public EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia FrecuenciaSeleccionada
        {
            get { return _FrecuenciaSeleccionada; }
            set
            {
                SetProperty(ref _FrecuenciaSeleccionada, value);
            }
        }

        #endregion



        #region



        /// <summary>
        /// Full frequency catalogue, read from the database in Init for every constructor.
        /// </summary>
        List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia> _Frecuencias;
        public List<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia> Frecuencias
        {
            get { return _Frecuencias; }
            set
            {
                SetProperty(ref _Frecuencias, value);
            }
        }

        #endregion



        #region



        /// <summary>
        /// Fixed order being edited. Its PropertyChanged goes to the same handler as the view
        /// model's, so editing days, frequency or detail re-runs Validar.
        /// </summary>
        EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas _Orden;
        public EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas Orden
        {
            get { return _Orden; }
            set
            {
                SetProperty(ref _Orden, value);
            }
        }

        #endregion


        #region



        /// <summary>
        /// Set true only when the Doc constructor had to create a new order; saving, deleting and
        /// leaving all set it false.
        /// </summary>
        bool _Visible;
        public bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                SetProperty(ref _Visible, value);
            }
        }

        #endregion






        #region Constructor



        /// <summary>
        /// Leaves Pedido and Orden null, so the next validation run reports the order as not
        /// created.
        /// </summary>
        public OrdenesFijasControlVM()
        {
            Init();
        }




        /// <summary>
        /// Takes the first fixed order whose StrIdDocumento matches the pedido. When none exists, a
        /// new order with IdOrdenFija 0 and today's start date is prepared and the panel is shown;
        /// otherwise the selected frequency comes from the stored order.
        /// </summary>
        public OrdenesFijasControlVM(EvvaRex.Modelos.Shared.Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc Doc)
        {
            Init();
            LockChanges();

            Pedido = Doc.Merlin_MovimientoDocumentos_Pedidos_Enc;
            Orden = Context.Select<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas>().Where(x => x.StrIdDocumento == Pedido.StrIdDocumento).FirstOrDefault();
           
            if (Orden == null)
            {
                Orden = new EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas();
                Orden.StrIdDocumento = Pedido.StrIdDocumento;
                Orden.FechaInicial = DateTime.Now;
                Visible = true;
            }
            else
                FrecuenciaSeleccionada = Orden.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia;

            // Subscribed once Orden is final, so edits to the record itself, not only to the view
            // model, trigger validation.
            Orden.PropertyChanged += OrdenesFijasControlVM_PropertyChanged;
            
            UnLockChanges();
            // One validation after unlocking, so the Save button matches the loaded or new order
            // from the start.
            Validar();
        }




        /// <summary>
        /// Reloads the order from the database by IdOrdenFija instead of keeping the passed
        /// instance, and reaches Pedido through the passed order's invoice document. Unlike the Doc
        /// constructor it neither locks, shows the panel nor validates.
        /// </summary>
        public OrdenesFijasControlVM(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas orden)
        {
            Init();
           
            Orden = Context.Select<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas>().Where(x => x.IdOrdenFija == orden.IdOrdenFija).FirstOrDefault();
            Pedido = orden.Merlin_MovimientoDocumentosFacturacion_Enc.Merlin_MovimientoDocumentos_Pedidos_Enc;
            Orden.PropertyChanged += OrdenesFijasControlVM_PropertyChanged;

        }




        #endregion



        /// <summary>
        /// Shared setup for every constructor: opens the default Dapper context, loads the
        /// frequencies, creates the commands and routes the view model's own property changes to
        /// Validar.
        /// </summary>
        void Init()
        {
            Context = Cx.Default();
            Frecuencias = Context.Select<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia>().ToList();
         
            DelegateCommands();
            PropertyChanged += OrdenesFijasControlVM_PropertyChanged;
        }


        void OrdenesFijasControlVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Validar();
        }


        /// <summary>
        /// Runs the checks only when LockPropertyChanged is false, between LockChanges and
        /// UnLockChanges, clearing EstadoValidar first. Each failed rule adds one inconsistency, so
        /// a new order with no day, no frequency and no detail yields three. RefreshCommands runs
        /// even when the checks are skipped.
        /// </summary>
        private EvvaRex.Modelos.Shared.Base.EstadoProceso Validar()
        {
            if (LockPropertyChanged == false)
            {
                LockChanges();
                base.EstadoValidar.Clean();

                if (Orden == null)
                {
                    base.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_ConvertirEnOrdenFija, Errores.LOGISTICA_OrdenFijaSinCrear);
                }
                else
                {
                    // Fails only when all seven flags are false; with just Lunes true the rule
                    // passes. The & operators evaluate all seven comparisons.
                    if ((Orden.Lunes == false) & (Orden.Martes == false) & (Orden.Miercoles == false) & (Orden.Jueves == false) & (Orden.Viernes == false) & (Orden.Sabado == false) & (Orden.Domingo == false))
                    {
                        base.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_ConvertirEnOrdenFija, Errores.LOGISTICA_OrdenFijaNoHaSeleccionadoDia);
                    }

                    if (Orden.IdTipofrecuencia == 0)
                        base.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_ConvertirEnOrdenFija, Errores.LOGISTICA_OrdenFijaSinFrecuencia);

                    if (string.IsNullOrEmpty(Orden.Detalle))
                        base.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_ConvertirEnOrdenFija, Errores.LOGISTICA_OrdenFijaSinDetalle);

                    // Copies the id from the attached frequency record when the id field is still
                    // zero.
                    if (Orden.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia != null && Orden.IdTipofrecuencia == 0)
                        Orden.IdTipofrecuencia = Orden.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia.IdTipoFrecuencia;

                }

                UnLockChanges();
            }
            RefreshCommands();
            return base.EstadoValidar;
        }


        public DapperContext Context { get; set; }
      



        #region Delegados y Comandos
        /// <summary>
        /// Guardar and Eliminar get CanExecute rules tied to validation and the stored id; Salir
        /// and SeleccionarFrecuencia are always enabled.
        /// </summary>
        public override void DelegateCommands()
        {
            base.DelegateCommands();

            GuardarOrdenCommand = new DelegateCommandBase(ExecuteGuardarOrden, CanExecuteGuardarOrden);
            SalirCommand = new DelegateCommandBase(ExecuteSalir, CanExecuteSalir);
            EliminarCommand = new DelegateCommandBase(ExecuteEliminar, CanExecuteEliminar);
            SeleccionarFrecuenciaCommand = new DelegateCommandBase(ExecuteSeleccionarFrecuencia, CanExecuteSeleccionarFrecuencia);

        }

        /// <summary>
        /// Only these two commands have a CanExecute that can change.
        /// </summary>
        void RefreshCommands()
        {
            ((DelegateCommandBase)EliminarCommand).RaiseCanExecuteChanged();
            ((DelegateCommandBase)GuardarOrdenCommand).RaiseCanExecuteChanged();
        }


        #region GuardarOrdenCommand
        public ICommand GuardarOrdenCommand { get; set; }
        public bool CanExecuteGuardarOrden(object p)
        {
            return !EstadoValidar.TieneInconsistencias;
        }


        /// <summary>
        /// Validates again before writing, so a stale button state cannot store an incomplete
        /// order. An order already stored (IdOrdenFija not zero) is updated, a new one inserted.
        /// The panel closes even when nothing was saved.
        /// </summary>
        public void ExecuteGuardarOrden(object p)
        {
            // Insert or Update is chosen by IdOrdenFija, which is zero for an order created by the
            // Doc constructor or by ExecuteEliminar.
            if (Validar().TieneInconsistencias == false)
            {
                if (Orden.IdOrdenFija == 0)
                    Context.Insert<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas>(Orden);
                else
                    Context.Update<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas>(Orden);
            }

            Visible = false;
        }
        #endregion


        #region EliminarCommand
        public ICommand EliminarCommand { get; set; }

        /// <summary>
        /// Delete is offered only for an order with a non-zero IdOrdenFija, such as one loaded from
        /// the database.
        /// </summary>
        public bool CanExecuteEliminar(Object p)
        {
            return (Orden.IdOrdenFija!=0);
        }


        /// <summary>
        /// Deletes the stored record, then replaces Orden with a fresh order for the same pedido
        /// that keeps the selected frequency. The replacement is built inside the lock, validated
        /// once, and the panel is hidden.
        /// </summary>
        public void ExecuteEliminar(Object p)
        {
            Context.Delete<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas>(Orden);
            LockChanges();
                Orden = new EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas();
            Orden.StrIdDocumento = Pedido.StrIdDocumento;
            Orden.FechaInicial = DateTime.Now;
                  
            // The new record needs its own subscription; the handler was attached to the previous
            // instance.
            Orden.PropertyChanged += OrdenesFijasControlVM_PropertyChanged;
            Orden.IdTipofrecuencia = FrecuenciaSeleccionada.IdTipoFrecuencia;
            UnLockChanges();
            Validar();

            Visible = false;
        }
        #endregion



        #region SalirCommand
        public ICommand SalirCommand { get; set; }

        public bool CanExecuteSalir(Object p)
        {
            return true;
        }


        /// <summary>
        /// Closes the panel without saving pending edits.
        /// </summary>
        public void ExecuteSalir(Object p)
        {
            Visible = false;
        }
        #endregion


        #region AyudaCommand
        public ICommand AyudaCommand { get; set; }

        public bool CanExecuteAyuda(Object p)
        {
            return false; //mientras no esté hecha la ayuda, se devolverá false
        }


        /// <summary>
        /// Throws NotImplementedException on every call.
        /// </summary>
        public void ExecuteAyuda(Object p)
        {
            throw new NotImplementedException("AyudaCommand");
        }
        #endregion


        #region SeleccionarFrecuenciaCommand
        public ICommand SeleccionarFrecuenciaCommand { get; set; }

        public bool CanExecuteSeleccionarFrecuencia(Object p)
        {
            return true; 
        }


        /// <summary>
        /// The parameter must be a frequency record; any other type makes the cast throw
        /// InvalidCastException. Setting FrecuenciaSeleccionada and the order's IdTipofrecuencia
        /// raises change notifications that re-run Validar, clearing the missing-frequency
        /// inconsistency once the id is non-zero.
        /// </summary>
        public void ExecuteSeleccionarFrecuencia(Object p)
        {
            FrecuenciaSeleccionada = (EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Pedidos_OrdenesFijas_TipoFrecuencia)p;
            Orden.IdTipofrecuencia = FrecuenciaSeleccionada.IdTipoFrecuencia; 
        }
        #endregion




        #endregion


    }
}
