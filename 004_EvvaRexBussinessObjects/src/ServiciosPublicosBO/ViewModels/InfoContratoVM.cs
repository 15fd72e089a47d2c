/*
 * A view model that finds service contracts by a searched address or by a chosen person, then
 * shows the selected contract's history and CBC items and can export the contract list to an Excel
 * sheet. Init creates a shared DapperContext, builds the export command and wires two
 * search-parameter objects: one callback sets IdTercero and the other changes a CBC item. Most of
 * the work runs in the PropertyChanged handler. Changes to DireccionBuscada, IdTercero and
 * ContratoSeleccionado start async queries that fill Contratos, Tercero, Historial and
 * CBCContrato. Ocupado is set around those queries so the handler ignores the property changes
 * they raise instead of re-entering.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ViewModels
{
    public class InfoContratoVM : BaseModel
    {
        /// <summary>
        /// Init runs first, so the handler is already attached when IdTercero is set; a non-zero id
        /// then loads the party, its contracts and its history.
        /// </summary>
        public InfoContratoVM(decimal idTercero)
        {
            Init();
            IdTercero = idTercero;
        }
        public InfoContratoVM()
        {
            Init();
            
        }

        #region Propiedades



        public ObservableCollection<HistorialContratos> Historial
        {
            get => _Historial; set
            {
                SetProperty(ref _Historial, value);
            }
        }
        /// <summary>
        /// Created once in Init and passed to most queries; a few calls below open their own
        /// Cx.Default() instead.
        /// </summary>
        private DapperContext Context { get; set; }
        public decimal IdTercero
        {
            get => _IdTercero;
            set
            {
                SetProperty(ref _IdTercero, value);
            }
        }

        
        public Merlin_Contratos Tercero
        {
            get => _Tercero;
            set
            {
                SetProperty(ref _Tercero, value);
            }
        }
        /// <summary>
        /// Parámetros para buscar clientes
        /// </summary>
        public IEasySearchParms BusqTercero
        {
            get => _BusqTercero;
            set
            {
                SetProperty(ref _BusqTercero, value);
            }
        }

        public ObservableCollection<IInfoContratosBasica> Contratos
        {
            get => _Contratos; set
            {
                SetProperty(ref _Contratos, value);
            }
        }

        public IInfoContratosBasica ContratoSeleccionado
        {
            get => _ContratoSeleccionado; set
            {
                SetProperty(ref _ContratoSeleccionado, value);
            }
        }

        public string DireccionBuscada
        {
            get => _DireccionBuscada; set
            {
                SetProperty(ref _DireccionBuscada, value);
            }
        }


        /// <summary>
        /// Listado con los contratos del Tercero.
        /// </summary>
        public ObservableCollection<Merlin_CBC_Contrato> CBCContrato
        {
            get => _CBCContrato; set
            {
                SetProperty(ref _CBCContrato, value);
            }
        }
        public IEasySearchParms BusqItemsCBC
        {
            get => _BusqItemsCBC;
            set
            {
                SetProperty(ref _BusqItemsCBC, value);
            }
        }
        #endregion 
        private ObservableCollection<HistorialContratos> _Historial;
        private decimal _IdTercero;
        private Merlin_Contratos _Tercero;
        private IEasySearchParms _BusqTercero;
        private ObservableCollection<IInfoContratosBasica> _Contratos;
        private IInfoContratosBasica _ContratoSeleccionado;
        private string _DireccionBuscada;
        private ObservableCollection<Merlin_CBC_Contrato> _CBCContrato;
        private IEasySearchParms _BusqItemsCBC;

        /// <summary>
        /// The context must exist before the search parameters are built, because both use it. The
        /// handler is attached last, so assigning BusqTercero and BusqItemsCBC here does not run
        /// it.
        /// </summary>
        private void Init()
        {
            Context = Tools.Dapper.Cx.Default();
            DelegateCommands();
            BusqTercero = SearchFuncs.GetSearchPersonParms(Context,
                RolDelTercero.RolParticular,
                null, OnSelectedPersonChanged) ;
            BusqItemsCBC = SearchFuncs.GetSearchItemParms(Context, TipoDeItem.TipoObligacionContratista, null, OnSelectedItemChanged);
            PropertyChanged += InfoContratoVM_PropertyChanged;
        }

        /// <summary>
        /// Acts only when there is a search result, a loaded Tercero and at least one CBC row. It
        /// changes the item of the first row's NumRubro to the selected key, merges the outcome
        /// into EstadoValidar and reloads history and CBC rows. It returns true in every case.
        /// </summary>
        private async Task<bool> OnSelectedItemChanged(SearchResults arg1, object arg2)
        {
            if (arg1!=null && Tercero != null && CBCContrato?.FirstOrDefault() != null)
            {
                Ocupado = true;
                var val = EstadoValidar;
                //Hay que cambiar el item.
                var res = await EspFuncs.CambiarItemCBC(Tercero, CBCContrato.FirstOrDefault().NumRubro, Convert.ToDecimal(arg1.Key), Tools.Dapper.Cx.Default());
                val.Join(res);
                await ConsultarHistorial(Tercero.NumIdContrato); 
                Ocupado = false;
            }
            return true;    
        }

        /// <summary>
        /// Skips changes of Ocupado itself and everything raised while a load is running, since
        /// those changes come from this handler's own work.
        /// </summary>
        private async void InfoContratoVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!Ocupado && e.PropertyName != "Ocupado")
            {
                // A null selection only empties the history; otherwise the party is reloaded from
                // the contract id.
                if (e.PropertyName == "ContratoSeleccionado")
                {
                    Ocupado = true;
                    if (ContratoSeleccionado == null)
                        Historial = new ObservableCollection<HistorialContratos>();
                    else
                    {
                        Tercero = await BussinessObjects.Tercero.TerceroFuncs.GetByIdAsync(ContratoSeleccionado.NumIdContrato, Context);
                        // The CBC item search is narrowed to the party's IntTipoAsociado before
                        // history is loaded.
                        SearchFuncs.AplicarFiltroTipoDeContrato(BusqItemsCBC, Tercero.IntTipoAsociado);
                        await ConsultarHistorial(ContratoSeleccionado.NumIdContrato);    
                    }
                    Ocupado = false;
                }

                if (e.PropertyName == "DireccionBuscada")
                {
                    // Only trimmed text longer than 4 characters is searched: "Cl 5 " trims to 4
                    // and clears the list, while "Cra 10" (6) runs the query.
                    if (DireccionBuscada.Trim().Length > 4)
                    {
                        Ocupado = true;
                        var norm = new NormalizarDireccion();
                        // The typed address is normalized for search, and only its structured form
                        // is sent to the query.
                        var resultado = norm.TransformarDireccion(DireccionBuscada, PropositoNormalizarDireccion.Busqueda);
                        Contratos = new ObservableCollection<IInfoContratosBasica>(
                                            await EspFuncs.GetInfoBasicaContratosByAddress(resultado.DireccionEstructurada,
                                                                                           Context));
                        //Finalizar campos
                        Ocupado = false;
                    }
                    else
                    {
                        // Short input clears the contract list, and the empty-list check below
                        // then clears the history too.
                        Contratos = new ObservableCollection<IInfoContratosBasica>();
                    }
                }
                // Zero is skipped because OnSelectedPersonChanged sets IdTercero to 0 when the
                // person search is cleared.
                if (e.PropertyName == "IdTercero" && IdTercero != 0)
                {
                    EstadoValidar.Clean();
                    Ocupado = true;
                    Tercero = await BussinessObjects.Tercero.TerceroFuncs.GetByIdAsync(IdTercero, Context);
                    //Obtener contratos a los q está asociado.
                    Contratos = new ObservableCollection<IInfoContratosBasica>(
                                                await EspFuncs.GetInfoBasicaContratosByIdentification(Tercero.StrNitUsuario, Context));
                    //Consultar historial.
                    ContratoSeleccionado = Contratos.Where(x => x.NumIdContrato == IdTercero).FirstOrDefault();
                    // The ContratoSeleccionado assignment above happens while Ocupado is true, so
                    // its branch does not run and history is loaded here directly. IdTercero is
                    // used as a contract id, matched against NumIdContrato.
                    await ConsultarHistorial(IdTercero);
                    Ocupado = false;
                }
                //Validar si no hay info contratos
                if (Contratos?.Count==0 || Contratos==null)
                {
                    // Runs after any handled change. Without Ocupado, the new Historial would
                    // raise a change, reach this block again and keep replacing the collection.
                    Ocupado = true;
                    Historial = new ObservableCollection<HistorialContratos>();
                    Ocupado = false;
                }
            }
        }

        /// <summary>
        /// Shared by all three load paths. It replaces history and CBC rows for the given id, then
        /// reapplies the contract-type filter when a party is loaded.
        /// </summary>
        private async Task ConsultarHistorial(decimal idTercero)
        {
            Historial = new ObservableCollection<HistorialContratos>(await ESPRepository.GetHistorialContratosByIdTerceroAsync(idTercero, Context));
            //obtener Items CBC del tercero.
            CBCContrato = new ObservableCollection<Merlin_CBC_Contrato>(await EspFuncs.GetCbcContratoAsync(idTercero, Tools.Dapper.Cx.Default()));
            if (Tercero != null) SearchFuncs.AplicarFiltroTipoDeContrato(BusqItemsCBC, Tercero.IntTipoAsociado);
        }

        /// <summary>
        /// A result loads the party and sets IdTercero from its NumIdContrato, which makes the
        /// handler reload the party, contracts and history. No result clears all lists and resets
        /// IdTercero to 0. It returns true in both cases.
        /// </summary>
        private async Task<bool> OnSelectedPersonChanged(SearchResults arg1, object arg2)
        {
            if (arg1 != null)
            {
                Tercero = await BussinessObjects.Tercero.TerceroFuncs.GetByIdAsync(Convert.ToDecimal(arg1.Key), Context);
                IdTercero = Tercero.NumIdContrato;
            }
            else
            {
                Contratos = new ObservableCollection<IInfoContratosBasica>();
                Historial = new ObservableCollection<HistorialContratos>();
                CBCContrato = new ObservableCollection<Merlin_CBC_Contrato>();
                IdTercero = 0;
            }
            return true;
        }
        #region Comandos
        /// <summary>
        /// Inicializar los comandos
        /// </summary>
        public void DelegateCommands()
        {
            // The only command of this view model; it is built on each Init call.
            InformeTercerosCommand = new DelegateCommandBase(ExecuteInformeTerceros, CanExecuteInformeTerceros);
            
        }

        /// <summary>
        /// Comando que permite generar el informe de terceros
        /// </summary>
        public DelegateCommandBase InformeTercerosCommand { get; set; }


        /// <summary>
        /// Permite determinar si el comando se puede ejecutar o no
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public bool CanExecuteInformeTerceros(object p)
        {
            // The command is always enabled; the null check happens inside the execute method.
            return true;
        }

        /// <summary>
        /// Ejecuta el comando que genera el archivo plano con los terceros basados en los parámetros indicados
        /// </summary>
        /// <param name="p"></param>
        public async void ExecuteInformeTerceros(object p)
        {
            
                // A null list exports nothing, while an empty list still produces a sheet with
                // headers only.
                if (Contratos != null)
                {
                    var conf = new FieldsToExportConfiguration();

                    // The searched address, stripped of characters invalid in file names, becomes
                    // both the sheet name and the temporary .xlsx file name.
                    var sheetName = FileHelper.RemoveSpecialFilenameChars(DireccionBuscada, true);
                    var destino = FileHelper.TemporalFile(sheetName, "xlsx").LocalPath;
                    var document = FileHelper.CreateExcelSheetPath(sheetName, destino);
                    // Nothing is written or opened when the sheet cannot be created.
                    if (document != null)
                    {
                        FileGenerator engine = new FileGenerator(conf);
                        conf.QuoteAllTextFields = true;
                        conf.RemoveCLRF = true;
                        conf.Trim = true;
                        conf.IncludeHeaders = true;
                        // Columns are written in this order and are picked by property name from
                        // the exported contract rows.
                        conf.FieldsList.Add(new Field("NumContratoNumero"));
                        conf.FieldsList.Add(new Field("StrNombreUsuario"));
                        conf.FieldsList.Add(new Field("StrDireccion"));
                        conf.FieldsList.Add(new Field("BitEstadoContrato"));
                        conf.FieldsList.Add(new Field("BitEstadoSuspendido"));
                        conf.FieldsList.Add(new Field("BitEstadoInstalacion"));
                        conf.FieldsList.Add(new Field("BitEstadoTerminado"));
                        conf.FieldsList.Add(new Field("StrTelefono"));
                        conf.FieldsList.Add(new Field("StrTeleFonoMoviltercero"));
                  
                    try
                    {
                        // The folder is opened only after the export has been awaited.
                        await engine.EntityToExcel<IInfoContratosBasica>(Contratos.ToList(), document, false);
                    }
                    finally
                    {
                    }

                        //Abrimos la carpeta para usuario
                        FileHelper.OpenFileFolder(destino);
                    }

                }
            
        }

        #endregion
    }
}
