using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.ESP;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.ServicisoPublicosBO.Helpers;
using ParametrosConsultaEstadoContrato = EvvaRex.BussinessObjects.DataRepository.ParametrosConsultaEstadoContrato;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;

namespace EvvaRex.ServiciosPublicosBO.ViewModels
{
    /// <summary>
    /// Modelo de búsqueda para el informe reglamentario de ANTV
    /// </summary>
    public class InformeAntvVM : EvvaRexViewModelBase
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public InformeAntvVM()
        {
            // Progreso is created before Fecha is set, because setting Fecha raises
            // PropertyChanged and the refresh path calls Progreso.IniciarProgreso.
            Progreso = new ProgresoTarea();
            DelegateCommands();

            // Fecha is assigned before the handler is attached, so the initial date does not
            // trigger a refresh or a reprocess warning on construction.
            Fecha = DateTime.Now;
            this.PropertyChanged += InformeAntvVM_PropertyChanged;

            // The parameters object is created before its handler is attached, so building it does
            // not start a query; later edits to any of its properties each clear the warnings and
            // reload.
            ParametrosConsulta = new ParametrosConsultaEstadoContrato();
            ParametrosConsulta.PropertyChanged += ParametrosConsulta_PropertyChanged;
        }

        /// <summary>
        /// Notify the change in the parametro de consulta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ParametrosConsulta_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Old warnings are cleared first so that only the result of this reload stays visible.
            EstadoValidar.Clean();
            await RefreshInfo();
        }

        /// <summary>
        /// Notify the change in the model
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void InformeAntvVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Fecha triggers a reload; changes to Datos or Progreso raised by the reload
            // itself must not loop back into another reload.
            switch (e.PropertyName)
            {
                case "Fecha":
                    EstadoValidar.Clean();
                    await RefreshInfo();
                    break;
            }
        }

        /// <summary>
        /// Progreso de la extracción de información
        /// </summary>
        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value, "Progreso"); }
        } ProgresoTarea _Progreso;

        /// <summary>
        /// Parámetros de búsqueda por estado o contrato
        /// </summary>
        public ParametrosConsultaEstadoContrato ParametrosConsulta
        {
            get { return _ParametrosConsulta; }
            set { SetProperty(ref _ParametrosConsulta, value, "ParametrosConsulta"); }
        } ParametrosConsultaEstadoContrato _ParametrosConsulta;

        /// <summary>
        /// Fecha del informe de ANTV pedida
        /// </summary>
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { SetProperty(ref _Fecha, value, "Fecha"); }
        } DateTime _Fecha;

        /// <summary>
        /// Indica si los datos fueron procesados o no
        /// </summary>
        private bool InfoProcesada { get; set; }

        /// <summary>
        /// Datos del informe de ANTV
        /// </summary>
        public ObservableCollection<InformeAntvStruct> Datos
        {
            get { return _Datos; }
            set { SetProperty(ref _Datos, value, "Datos"); }
        } ObservableCollection<InformeAntvStruct> _Datos;

        #region Metodos

        /// <summary>
        /// Define los delegatecommans
        /// </summary>
        private void DelegateCommands()
        {
            RefreshCommand = new DelegateCommand(ExecuteRefresh, CanExecuteRefresh, Key.Escape);
        }

        /// <summary>
        /// Dispara el evento de actualización del comando        
        /// </summary>
        private void RefreshCommands()
        {
            RefreshCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Comandos

        /// <summary>
        /// Comando para refrescar el informe de ANTV
        /// </summary> 
        public DelegateCommand RefreshCommand { get; set; }

        /// <summary>
        /// Verifica que se pueda o no ejecutar el comando de RefreshCommand
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool CanExecuteRefresh(object p)
        {
            return true;
        }

        /// <summary>
        /// Refresca el informe de ANTV
        /// </summary>
        /// <param name="p"></param>
        public async void ExecuteRefresh(object p)
        {
            // Progress is started before consolidation because InformeANTV reports its steps
            // through this same Progreso instance.
            Progreso.IniciarProgreso(10,1);

            var informe = new InformeANTV(Progreso);
            // Events are consolidated before InfoProcesada is set, so the report is only read once
            // the data has been reprocessed.
            await informe.ConsolidarEventos(true);
            // After the first reprocess, this flag stays true for the life of the view model, so
            // later date or filter changes query directly.
            InfoProcesada = true;
            await RefreshInfo();
        }

        /// <summary>
        /// Busca la info del informe de ANTV
        /// </summary>
        /// <returns></returns>
        private async Task RefreshInfo()
        {
            // Every reload, including the one that only adds a warning, goes through
            // IniciarProgreso and FinalizarProgreso as a pair.
            Progreso.IniciarProgreso(10, 1);

            // Datos is emptied first, so until data has been reprocessed the grid shows no rows
            // and never keeps the previous result.
            Datos = new ObservableCollection<InformeAntvStruct>();
            try
            {
                if(InfoProcesada)
                    Datos = new ObservableCollection<InformeAntvStruct>(await ESPRepository.GetInformeAntvInfoAsync(Fecha, ParametrosConsulta, Credentials.Db));
                else
                    EstadoValidar.AddInconsistencia("", Errores.SERVICIOSPUBLICOS_ANTV_NecesrioReprocesar, TipoInconsistencia.Bloqueante, GrupoInconsistencias.ANTV);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", ex.Message, TipoInconsistencia.Bloqueante, GrupoInconsistencias.ANTV);
            }
            finally
            {
                // The progress is closed whether or not the repository call succeeds.
                Progreso.FinalizarProgreso();
            }
        }
        #endregion
    }
}
