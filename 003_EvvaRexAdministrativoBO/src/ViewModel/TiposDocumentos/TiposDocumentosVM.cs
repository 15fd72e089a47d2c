/*
 * Lists document types and lets the user add, delete, reload or import electronic-invoicing
 * numbering ranges, gated by security permissions. The constructor sets the private Cargar flag,
 * whose change notification loads the list and then fetches the create and delete permissions that
 * the add and delete commands' CanExecute return. Additions stay in memory in the collection,
 * while deletions and imports go to the repository or the API service. Each reload replaces the
 * collection and selects its first item.
 */
using EvvaRex.Modelos.Shared.Security;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using EvvaRex.BussinessObjects;
using EvvaRex.Common.API;
using EvvaRex.Common.API.AppClient;
using EvvaRex.Common.Interfaces;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.SearchHelper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Search;
using SecurityModules = EvvaRex.Modelos.Transaccional.Attributes.SecurityModules;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.BussinessObjects.Search;
using Funcs = EvvaRex.BussinessObjects.Funcs;
using static EvvaRex.Tools.Dapper.Cx;

namespace EvvaRex.Administrativo.BO.ViewModel.TiposDocumentos
{
    [Modelos.Transaccional.Attributes.IsSecured("TiposDocumentosVM", SecurityModules.Administracion,"Tipos de Documentos * Administra los tipos de documentos")]
    [Modelos.Transaccional.Attributes.SecurityFlag("TiposDocumentosVM", "Agregar documentos * ", SecurityFlags.Crear)]
    [Modelos.Transaccional.Attributes.SecurityFlag("TiposDocumentosVM", "Eliminar documentos * " , SecurityFlags.Eliminar)]
    public class TiposDocumentosVM : EvvaRexViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Cargar is set after the handler is attached, so its change from false starts the first
        /// load.
        /// </summary>
        public TiposDocumentosVM()
        {
            DelegateCommands();
            PropertyChanged += TiposDocumentosVM_PropertyChanged;
            Cargar = true;
        }

        /// <summary>
        /// Permissions are read only after LoadDocs, so until then both are false and the add and
        /// delete commands stay disabled. RefreshCommands at the end lets bound controls pick up
        /// the new values.
        /// </summary>
        private async void TiposDocumentosVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Cargar")
            {
                await LoadDocs();
                PuedoCrearDocumentos = await BussinessObjects.Seguridad.SeguFuncs.IsPermissionAllowedAsync(SecurityFlags.Crear, CloneOrDefault(null));
                PuedoEliminarDocumentos = await BussinessObjects.Seguridad.SeguFuncs.IsPermissionAllowedAsync(SecurityFlags.Eliminar, CloneOrDefault(null));

            }
            RefreshCommands();
        }
        #endregion

        #region Properties


        /// <summary>
        /// Plain auto-properties without change notification; command state is refreshed explicitly
        /// through RefreshCommands instead.
        /// </summary>
        public bool PuedoCrearDocumentos { get; set; }
        public bool PuedoEliminarDocumentos { get; set; }

        IEasySearchParms _BusqDoc;
        public IEasySearchParms BusqDoc
        {
            // Until a value is assigned, each get builds a fresh search setup with its own Dapper
            // context; its callback selects the matching loaded document.
            get { return _BusqDoc ?? SearchFuncs.GetSearchTipoDocumentoParms(DapperContextFromEfFactory(Credentials.Db.Database.Connection.ConnectionString), (q,cx)=> SearchDoc(q, cx as Tools.Dapper.DapperContext), null); }
            set { SetProperty<IEasySearchParms>(ref _BusqDoc, value, "BusqDoc"); }
        }

        /// <summary>
        /// The result key is the document Id. A key not in the loaded list leaves the selection
        /// null, and the method reports true either way.
        /// </summary>
        private bool SearchDoc(SearchResults arg, Tools.Dapper.DapperContext context)
        {
            TipoDocSeleccionado = TiposDocumentos.Where((x) => x.IntIdDocumento == (int)arg.Key).FirstOrDefault();
            return true;

        }

        /// <summary>
        /// Numbers the placeholder names of added documents, e.g. (1), (2); it is not reset when
        /// the list reloads.
        /// </summary>
        private int ContadorDocsNuevos { get; set; }
        private bool _Cargar;
        /// <summary>
        /// Private trigger only: its change notification runs the initial load and permission
        /// fetch.
        /// </summary>
        private bool Cargar
        {
            get { return _Cargar; }
            set { SetProperty<bool>(ref _Cargar, value, "Cargar"); }
        }

        private ObservableCollection<Merlin_TiposDocumentos> _TiposDocumentos;
        public ObservableCollection<Merlin_TiposDocumentos> TiposDocumentos
        {
            get { return _TiposDocumentos; }
            set { SetProperty<ObservableCollection<Merlin_TiposDocumentos>>(ref _TiposDocumentos, value, "TiposDocumentos"); }
        }

        private Merlin_TiposDocumentos _TipoDocSeleccionado;
        public Merlin_TiposDocumentos TipoDocSeleccionado
        {
            get { return _TipoDocSeleccionado; }
            set { SetProperty<Merlin_TiposDocumentos>(ref _TipoDocSeleccionado, value, "TipoDocSeleccionado"); }
        }
        #endregion

        #region Commands
        void DelegateCommands()
        {
            AgregarDocumentoCommand = new Modelos.Base.DelegateCommand(ExecuteAgregarDocumento,
                                                                CanExecuteAgregarDocumento, System.Windows.Input.Key.Escape);
            EliminarDocumentoCommand = new Modelos.Base.DelegateCommand(ExecuteEliminarDocumento,
                                                              CanExecuteEliminarDocumento, System.Windows.Input.Key.Escape);
            CancelarCommand = new Modelos.Base.DelegateCommand(ExecuteCancelar,
                                                                CanExecuteCancelar, System.Windows.Input.Key.Escape);
            ImportReolucionesFaceCommand = new Modelos.Base.DelegateCommand(ExecuteImportReolucionesFace,
                                                                CanExecuteImportReolucionesFace,System.Windows.Input.Key.Escape);

        }

        void RefreshCommands()
        {

            AgregarDocumentoCommand.RaiseCanExecuteChanged();
            EliminarDocumentoCommand.RaiseCanExecuteChanged();
        }


        #region Agregar documento
        public Modelos.Base.DelegateCommand AgregarDocumentoCommand { get; set; }

        public bool CanExecuteAgregarDocumento(object p)
        {
            return PuedoCrearDocumentos;
        }

        /// <summary>
        /// Rechecks the permission because the command can be invoked directly. The new document is
        /// only added to the collection and selected; nothing is written to the database here.
        /// </summary>
        public async void ExecuteAgregarDocumento(object p)
        {
            if (!PuedoCrearDocumentos) return;

            ContadorDocsNuevos++;
            var tipoDoc = new Merlin_TiposDocumentos
            {
                StrNombreDocumento = $"{Labels.DOCUMENTO_DocumentoNuevo} ({ContadorDocsNuevos})",
                StrPiePagina = string.Empty,
                DatFechaCrea = FechasHelper.SrvDate(),
                StrUsuarioCrea= Credentials.usuario.Trim(),
                IntIdEmpresa = await ParametrosEmpresa.GetParamAsync<int>("IntIdEmpresa", Credentials.DbNoDetectChanges)
            };

            TiposDocumentos.Add(tipoDoc);
            TipoDocSeleccionado = tipoDoc;
        }
        #endregion


        #region Eliminar
        public Modelos.Base.DelegateCommand EliminarDocumentoCommand { get; set; }

        public bool CanExecuteEliminarDocumento(object p)
        {
            return PuedoEliminarDocumentos;
        }

        /// <summary>
        /// The command parameter is the document to delete, and any other value is ignored. The
        /// document leaves the list only when the repository reports no inconsistencies, and its
        /// messages are merged into EstadoValidar either way.
        /// </summary>
        public async void ExecuteEliminarDocumento(object p)
        {
            if (!PuedoEliminarDocumentos) return;

            var doc = p as Merlin_TiposDocumentos;
            if (!(doc is null))
            {
                var estado = await DocumentsRepository.EliminarTipoDocumentoAsync(doc.IntIdDocumento, false, Credentials.Db);
                if (!estado.TieneInconsistencias) TiposDocumentos.Remove(doc);
                EstadoValidar.JoinSimple(estado, GrupoInconsistencias.Aplicacion);

            }
        }
        #endregion

        #region Cancelar
        public Modelos.Base.DelegateCommand CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        /// <summary>
        /// Reloads from the database, replacing the collection so in-memory additions are dropped,
        /// and clears messages.
        /// </summary>
        public async void ExecuteCancelar(object p)
        {
            await LoadDocs();
        }

        #endregion

        #endregion


        #region ImportReolucionesFace
        public Modelos.Base.DelegateCommand ImportReolucionesFaceCommand { get; set; }

        public bool CanExecuteImportReolucionesFace(object p)
        {
            return true;
        }

        /// <summary>
        /// Ocupado marks the view busy for the whole call. The service reply is a base64 zipped
        /// JSON EvvaRexSoaResult whose validation state is merged into EstadoValidar, and any
        /// exception becomes an inconsistency. The list is then reloaded with clean set to false so
        /// those messages survive the reload.
        /// </summary>
        public async void ExecuteImportReolucionesFace(object p)
        {
            Ocupado = true;
            var localResultObject = false;
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                var svc = new FactE(svcClient);
                try
                {
                    var respuesta = await svc.ImportarRangosNumeracionAsync(UserCredentials.Serialized,
                                                             System.Threading.CancellationToken.None);


                    var result = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    EstadoValidar.JoinSimple(result.EstadoValidar, Modelos.Shared.Base.GrupoInconsistencias.Aplicacion);

                    var resultS = result.Result as string;
                    if (resultS != null)
                        localResultObject = Newtonsoft.Json.JsonConvert.DeserializeObject<bool>(resultS);
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("",
                                                        $"ObjectName.ObjectProcces()", ex);
                }
                await LoadDocs(false);
            }
            Ocupado = false;
        }


        #endregion

        #region Private Methods


        /// <summary>
        /// The selection falls back to null on an empty list. The import passes clean as false to
        /// keep its messages.
        /// </summary>
        private async Task LoadDocs(bool clean=true)
        {
            TiposDocumentos = new ObservableCollection<Merlin_TiposDocumentos>
                                     (await DocumentsRepository.GetTiposDocAsync(0, Credentials.DbNoDetectChanges));
            TipoDocSeleccionado = TiposDocumentos.FirstOrDefault();
            if (clean) EstadoValidar.Clean();

        }
        #endregion
    }
}
