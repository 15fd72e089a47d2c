using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine
{
    /// <summary>
    /// The state of a document screen of the engine (025's EngineDocumentView and its header, detail, totals and cash
    /// parts, 003's TesoreriaVM): the configuration the documents are made with, the engine document on screen and its
    /// extra captures. A screen starts with no document: it comes from LoadById (an existing or draft document) or from
    /// SetTercero (a new document for the third party chosen).
    /// </summary>
    public class EngineGuiHelper : BaseModel
    {
        private EngineConfig _Config;
        private EngineDocument _Document;
        private AsyncObservableCollection<ICapturaAdicionalEngineDoc> _CapturasAdicionales;
        private IntEnumList _ModoTesoreriaSeleccionado;

        public EngineGuiHelper(EngineConfig config) : this(config, false)
        {
        }

        /// <param name="modoTesoreria">the screen works in the treasury modes (Causados, OtrosIngresos ...) that
        /// SeleccionarModoTesoreria chooses</param>
        public EngineGuiHelper(EngineConfig config, bool modoTesoreria)
        {
            Config = config;
            ModoTesoreria = modoTesoreria;
            CapturasAdicionales = new AsyncObservableCollection<ICapturaAdicionalEngineDoc>();
        }

        /// <summary>Raised when LoadById has put a stored document on screen.</summary>
        public event EventHandler<DocumentLoadedEventArgs> DocumentLoaded;

        public EngineConfig Config { get => _Config; private set => SetProperty(ref _Config, value); }
        public EngineDocument Document { get => _Document; set => SetProperty(ref _Document, value); }
        public AsyncObservableCollection<ICapturaAdicionalEngineDoc> CapturasAdicionales { get => _CapturasAdicionales; set => SetProperty(ref _CapturasAdicionales, value); }
        public bool ModoTesoreria { get; }
        public IntEnumList ModoTesoreriaSeleccionado { get => _ModoTesoreriaSeleccionado; set => SetProperty(ref _ModoTesoreriaSeleccionado, value); }

        public void SeleccionarModoTesoreria(ModosTesoreriaEnum modo)
        {
            ModoTesoreriaSeleccionado = new IntEnumList((int)modo, modo.ToString());
        }

        /// <summary>Puts the stored document idDocumento on screen, in the processing mode of the configuration.</summary>
        public async Task LoadById(string idDocumento)
        {
            var context = Cx.Default();
            var doc = await EngineFuncs.LoadDocument(idDocumento, Config.ModoProcesamiento, context, Config);
            if (doc == null)
                return;
            Config = doc.Config;
            Document = doc;
            DocumentLoaded?.Invoke(this, new DocumentLoadedEventArgs(doc));
        }

        /// <summary>Starts a new document for the third party found (its Key is the contract id).</summary>
        public async Task SetTercero(SearchResults tercero, DapperContext context)
        {
            if (tercero?.Key == null)
                return;
            Config.IdTercero = Convert.ToDecimal(tercero.Key);
            Document = await EngineFuncs.CreateDocument(Config, context);
        }

        /// <summary>Takes another configuration: the document on screen was made with the old one and is dropped.</summary>
        public Task ChangeConfig(EngineConfig config)
        {
            Config = config;
            Document = null;
            CapturasAdicionales = new AsyncObservableCollection<ICapturaAdicionalEngineDoc>();
            return Task.CompletedTask;
        }
    }
}
