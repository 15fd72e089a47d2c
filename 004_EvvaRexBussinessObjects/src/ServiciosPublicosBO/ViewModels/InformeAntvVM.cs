using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.ESP;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ViewModels
{
    /// <summary>
    /// View model for the contract-status report on a date. Changing the date or any query
    /// parameter reruns it.
    /// </summary>
    public class InformeAntvVM : BaseModel
    {
        public InformeAntvVM()
        {
            Context = Tools.Dapper.Cx.Default();
            Progreso = new ProgresoTarea();
            DelegateCommands();
            Fecha = DateTime.Now;
            PropertyChanged += InformeAntvVM_PropertyChanged;
            // The handler is attached to this instance only. If a new ParametrosConsulta is
            // assigned later, it will not trigger a refresh.
            ParametrosConsulta = new ParametrosConsultaEstadoContrato();
            ParametrosConsulta.PropertyChanged += ParametrosConsulta_PropertyChanged;
        }

        /// <summary>
        /// Any change to any query parameter clears the old messages and requeries, so the user
        /// sees only messages for the current criteria.
        /// </summary>
        private async void ParametrosConsulta_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            EstadoValidar.Clean();
            await RefreshInfo();
        }

        private async void InformeAntvVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the date triggers a requery here. Other properties of this view model, such as
            // Datos or Progreso, do not.
            if (e.PropertyName== "Fecha")
            {
                EstadoValidar.Clean();
                await RefreshInfo();

            }
        }

        #region Propiedades
        public Tools.Dapper.DapperContext Context { get; set; }
        /// <summary>
        /// Información del progreso de la operación del reprocesamiento
        /// </summary>
        public ProgresoTarea Progreso
        {
            get => _Progreso; set
            {
                SetProperty(ref _Progreso, value);
            }
        }
        public ParametrosConsultaEstadoContrato ParametrosConsulta
        {
            get => _ParametrosConsulta;
            set
            {
                SetProperty(ref _ParametrosConsulta, value);
            }
        }
        /// <summary>
        /// Fecha con la que se realizar{a el informe
        /// </summary>
        /// <returns></returns>
        public DateTime Fecha
        {
            get => _Fecha; set
            {
                SetProperty(ref _Fecha, value);
            }
        }
        /// <summary>
        /// Se determina la información fue o no procesada
        /// </summary>
        private bool InfoProcesada { get; set; }
 
        /// <summary>
        /// Expone la información del resumen
        /// </summary>
        public ObservableCollection<InformeAntvStruct> Datos
        {
            get => _Datos; set
            {
                SetProperty(ref _Datos, value);
            }
        }

        #endregion 
        private ProgresoTarea _Progreso;
        private ParametrosConsultaEstadoContrato _ParametrosConsulta;
        private DateTime _Fecha;
        private ObservableCollection<InformeAntvStruct> _Datos;

        #region Comandos
        /// <summary>
        /// Método que permite Inicializar los comandos
        /// </summary>
        private void DelegateCommands()
        {
            RefreshCommand = new DelegateCommandBase(ExecuteRefresh, CanExecuteRefresh);
        }
        /// <summary>
        /// Actualiza los comandos asociados a esta vista
        /// </summary>
        private void RefreshCommands()
        {
            RefreshCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Comando que permite consultar el listado
        /// </summary>
        public DelegateCommandBase RefreshCommand { get; set; }

        /// <summary>
        /// Permite determinar si el comando se puede ejecutar o no
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool CanExecuteRefresh(object p)
        {
            return true;
        }

        /// <summary>
        /// Ejecuta el comando
        /// </summary>
        /// <param name="p"></param>
        public async void ExecuteRefresh(object p)
        {
            // Once the user asks for the report, later date or filter changes query directly.
            InfoProcesada = true;
            await RefreshInfo();
        }
        
        /// <summary>
        /// Obtener la información correspondiente a los criterios de busqueda specificados para el informe
        /// </summary>
        /// <returns></returns>
        private async Task RefreshInfo()
        {
      
                //Reseteo de la propiedad de progreso
                Progreso.IniciarProgreso(10, 1);
                try
                {
                //Información de datos
                Datos = new ObservableCollection<InformeAntvStruct>();
                // The data is only requested once the information is marked as processed.
                // Otherwise the list stays empty and a message asks the user to reprocess.
                if (InfoProcesada)
                {
                    //obtencion de la informacion
                    Datos = new ObservableCollection<InformeAntvStruct>(await ESPRepository.GetInformeAntvInfoAsync(Fecha, ParametrosConsulta,Context));
                }
                else
                    EstadoValidar.AddInconsistencia("", Errors.SERVICIOSPUBLICOS_ANTV_NecesrioReprocesar.Descripcion);
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", ex.Message);
                }
                finally
                {
                // The progress is always finished after a query, whether or not
                // data was loaded.
                Progreso.FinalizarProgreso();
                }
            
        }


        #endregion
    }
}
