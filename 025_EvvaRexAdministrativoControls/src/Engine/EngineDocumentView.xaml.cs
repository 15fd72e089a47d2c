/*
 * Shows an engine document inside a tab. Init finds the document definition whose GUID is in
 * Parms[0], builds an EngineGuiHelper from its config and sets the tab header. Assigning GuiHelper
 * runs OnGuiHelperChanged, which copies the helper's GUID to TabGuid, loads the document when a
 * second parameter was given, and subscribes to the helper's PropertyChanged. When the helper's
 * Document becomes non-null, LoadCaptures creates the extra capture objects by reflection. The
 * Loaded handler can also load by id, and GotFocus flags cash handling on the loaded document.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos.Controles.Controls;
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Helpers;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para EngineDocumentView.xaml
    /// </summary>
    public partial class EngineDocumentView : ItabControlBase
    {
        #region CTOR INIT
        private enum Origen
        {
            Binding = 0,
            Interactivo = 1
        }
        public EngineDocumentView()
        {
            InitializeComponent();
        }

        private Origen OrigenDocumento { get; set; }
        /// <summary>
        /// Defaults to an empty array so the Length check in OnGuiHelperChanged does not throw when
        /// GuiHelper is set before Init runs.
        /// </summary>
        private object[] UserParms { get; set; } = new object[0];
        public string IdDocumento { get; set; }
        public override async Task Init(object[] Parms)
        {
            OrigenDocumento = Origen.Interactivo;
            this.UserParms = Parms;
            // Parms[0] must be the GUID of an existing definition; otherwise def is null and
            // reading def.Config on the next line throws.
            var def = BussinessObjects.DocEngine.Validations.EngineFuncs.GetDocDefinitions().Where(x => x.MyGuid == (string)Parms[0]).FirstOrDefault();
            // UserParms is already assigned at this point, so the OnGuiHelperChanged callback
            // raised by this assignment can see the optional document id.
            GuiHelper = new EngineGuiHelper(def.Config);

            Header = def.Caption;
            // For example, Parms = { guid, "123" } sets IdDocumento to "123", which the Loaded
            // handler then loads.
            if (Parms.Length == 2)
                IdDocumento = (string)Parms[1];
        }
        #endregion

        #region PROPIEDADES AdiciÓn DE DEPENDENCY PROPERTIES --------------------
        // Using a DependencyProperty as the backing store for ShowToolBar.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ShowToolBarProperty =
            DependencyProperty.Register("ShowToolBar", typeof(bool), typeof(EngineDocumentView), new PropertyMetadata(true));
        public bool ShowToolBar
        {
            get => (bool)GetValue(ShowToolBarProperty);
            set => SetValue(ShowToolBarProperty, value);
        }

        // Using a DependencyProperty as the backing store for GuiHelper.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty GuiHelperProperty =
            DependencyProperty.Register("GuiHelper", typeof(EngineGuiHelper), typeof(EngineDocumentView), new PropertyMetadata(null, new PropertyChangedCallback(OnGuiHelperChanged)));

        /// <summary>
        /// Only a change to "Document" with a non-null value rebuilds the captures.
        /// </summary>
        private void GuiHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Document")
            {
                if (GuiHelper.Document != null)
                    LoadCaptures();
            }
        }

        public EngineGuiHelper GuiHelper
        {
            get => (EngineGuiHelper)GetValue(GuiHelperProperty);
            set => SetValue(GuiHelperProperty, value);
        }
        /// <summary>
        /// Handles changes to the GuiHelper DependencyProperty.
        /// </summary>
        private static async void OnGuiHelperChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EngineDocumentView _this = d as EngineDocumentView;
            if (_this != null)
            {
                // Ties the tab's identity to the helper, so each new helper gives the tab a new
                // TabGuid.
                _this.TabGuid = _this.GuiHelper.MyGuid;
                if (_this.UserParms.Length == 2)
                    await _this.GuiHelper.LoadById((string)_this.UserParms[1]);
                // The subscription comes after the awaited load, so Document changes raised during
                // that load happen before this handler is attached.
                _this.GuiHelper.PropertyChanged += _this.GuiHelper_PropertyChanged;
            }
        }

        #endregion

        private async void ThisEngineDocumentView_Loaded(object sender, RoutedEventArgs e)
        {
            if (IdDocumento != null)
                await GuiHelper.LoadById(IdDocumento);
            // Focusable is set before Focus, because Focus does nothing on a non-focusable
            // element.
            QsrTercero.Focusable = true;
            QsrTercero.Focus();
        }

        private void LoadCaptures()
        {
            if (GuiHelper.Document.Config.CapturasAdicionales != null)
            {
                // Each enum value's name selects a class in
                // EvvaRex.Administrativo.Controls.Engine.Captures; for example, a value named X
                // resolves to "EvvaRex.Administrativo.Controls.Engine.Captures.X". The class must
                // have a constructor that takes the document.
                var assName = "EvvaRex.Administrativo.Controls";
                Assembly asm = Assembly.Load(assName);
                var nameSpace = assName + $".Engine.Captures";
                // The collection is replaced, not cleared, so every Document change produces a new
                // set of capture instances.
                GuiHelper.CapturasAdicionales = new Modelos.Shared.Base.AsyncObservableCollection<ICapturaAdicionalEngineDoc>();
                foreach (EngineCapturesEnum capt in GuiHelper.Document.Config.CapturasAdicionales)
                {
                    var rs = asm.GetType(nameSpace + "." + capt.ToString());
                    GuiHelper.CapturasAdicionales.Add((ICapturaAdicionalEngineDoc)Activator.CreateInstance(rs, new object[] { GuiHelper.Document }));
                }
            }
        }

        /// <summary>
        /// GotFocus is a routed event, so focus moving into any child also runs this. The mark is
        /// applied only when a document is loaded and it does not already require a cash box.
        /// </summary>
        private async void ThisEngineDocumentView_GotFocus(object sender, RoutedEventArgs e)
        {
            if (GuiHelper != null)
                if(GuiHelper.Document != null)
                    if(!GuiHelper.Document.RequiereCaja)
                        await EngineFuncs.MarcarManejoCajEnDocAsync(GuiHelper.Document);
        }
    }
}
