/*
 * Base header behavior for billing documents: it holds the GUI flags, the allowed third-party
 * role, the extra capture panels and the command list a document screen shows, and it validates
 * headers. Setting DocManager raises PropertyChanged, which the parameterless constructor routes
 * to LoadCommands, so commands are rebuilt for each new manager. Derived behaviors override
 * LoadCommands, call the base first and append their own commands. Validar checks the mandatory
 * tag groups and then the common header rules, and ShowCaptsHolder folds the visibility of all
 * extra captures into one flag.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.Modelos.Transaccional;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Common.Enums;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.Modelos.Base;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Common.Interfaces;
using System.Xml.Serialization;
using System.ServiceModel;
using EvvaRex.Tools.Dapper;
using Dapper;
using WooCommerceNET.WooCommerce.v3;
using System.Data;
using System.Windows.Input;
using EvvaRex.Common;
using EvvaRex.BussinessObjects.Inventario;
using Task = System.Threading.Tasks.Task;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.BussinessObjects.DataRepository.Tags;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Esta implenentación debería ser usada antes de cargar el documento.  No hay cambios en datos de negocio que deban ser disparados por qué se ejecute
    /// </summary>
    public class ValidarEncabezadoBehaviorBase : BaseModel, DocsInterfaces.IValidarEncabezadoBehavior
    {
        //Flags
        private RolDelTercero _RolTerceroPermitido;
        /// <summary>
        /// Runs for every derived class whose constructor names no base constructor. Within this
        /// class it is the only constructor that creates the capture list, the printer and the tag
        /// groups and that hooks this object's own PropertyChanged.
        /// </summary>
        public ValidarEncabezadoBehaviorBase()
        {
            CapturasAdicionales = new List<ICapturaAdicional>();
            Print = new PrintDocumentBase();
            GruposEtiquetasObligatorias = new List<EvvaRexTagsGroups>();
            this.PropertyChanged += new PropertyChangedEventHandler(ValidarEncabezadoBehaviorBase_PropertyChanged);
        }
        /// <summary>
        /// Used by the module constructor and by derived behaviors to rebuild both flag objects for
        /// a module.
        /// </summary>
        public void LoadFlags(Modules module)
        {
            TotGuiFlags = new DocsInterfaces.TotalesFlags(module);
            EncGuiFlags = new DocsInterfaces.EncabezadoFlags(module);
        }
        public ValidarEncabezadoBehaviorBase(Modules module) 
        {
            LoadFlags(module);
            RolTerceroPermitido = RolDelTercero.Todos;
        }
        /// <summary>
        /// Same as the module constructor, but with flags built for a customization id.
        /// </summary>
        public ValidarEncabezadoBehaviorBase(Modules module ,int idCustomization) 
        {
            TotGuiFlags = new DocsInterfaces.TotalesFlags(module, idCustomization);
            EncGuiFlags = new DocsInterfaces.EncabezadoFlags(module, idCustomization);
            RolTerceroPermitido = RolDelTercero.Todos;
        }

        /// <summary>
        /// Virtual so derived behaviors can react to the same notifications; they call this first
        /// so that the command list exists.
        /// </summary>
        public virtual void ValidarEncabezadoBehaviorBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(DocManager))
                LoadCommands();
        }

        public IPrintDocument Print { get; set; }
        public List<EvvaRexTagsGroups> GruposEtiquetasObligatorias { get; set; }
       
        /// <summary>
        /// Tag findings are joined into the document's own EstadoValidar, not into this behavior's;
        /// this overload passes a null context to Cx.CloneOrDefault.
        /// </summary>
        public virtual async Task ValidateTags(Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            doc.EstadoValidar.JoinSimple(await doc.ValidarEtiquetas(Cx.CloneOrDefault(null), GruposEtiquetasObligatorias));
        }
        public virtual async Task ValidateTags(Merlin_MovimientoDocumentosFacturacion_Enc doc,DapperContext context)
        {
            doc.EstadoValidar.JoinSimple(await doc.ValidarEtiquetas(Cx.CloneOrDefault(context),GruposEtiquetasObligatorias));
        }
        public virtual void LoadCommands()
        {
            if (DocManager != null)
            {
                // Shared by the cancel and exit commands: it sends a ModelNotification carrying
                // the manager's tab guid and this behavior's TabGuid through the default
                // messenger.
                Action<object> Salir = new Action<object>(p =>
                {

                    DefaultMessenger.Messenger.Send(new GenericMessage(MsgEventTypes.ModelNotification, DocManager.TabGuid.ToString(), string.Empty, TabGuid.ToString()), MsgEventTypes.ModelNotification);

                });
                // Indexes 0 and 1 for save and cancel, 98 for exit and 99 for help leave 2 and 3
                // for the commands that derived behaviors add.
                DocManager.SaveCommand.Index = 0;
                DocManager.SaveCommand.ImageSource = Imagenes.IMG_Confirmar;
                DocManager.SaveCommand.Caption = Labels.BOTON_Guardar;

                DocManager.CancelarCommand.Index = 1;
                DocManager.CancelarCommand.ImageSource = Imagenes.IMG_BorrarEliminarDescartar;
                DocManager.CancelarCommand.Caption = Labels.BOTON_Cancelar;
                DocManager.CancelarCommand.OtherExecuteAction = Salir;

                DocManager._ICommandEvvaRexHelp.Index = 99;
                DocManager._ICommandEvvaRexHelp.ImageSource = Imagenes.IMG_Ayuda;
                DocManager._ICommandEvvaRexHelp.Caption = Labels.BOTON_Ayuda;


                DelegateCommand salirComm = new DelegateCommand(Salir, p => { return true; }, null, Labels.BOTON_Salir, Imagenes.IMG_Salir, 98, System.Windows.Input.Key.Escape);

                // The help command of the manager's base is a DelegateCommandBase; the list holds it as a DelegateCommand.
                var help = DocManager._ICommandEvvaRexHelp;
                DelegateCommand helpComm = new DelegateCommand(help.Execute, help.CanExecute, null, help.Caption, help.ImageSource, help.Index);

                // The list is replaced rather than appended to, so each DocManager change starts
                // again from these four commands before derived additions.
                Commands = new List<DelegateCommand>() { DocManager.CancelarCommand, DocManager.SaveCommand, helpComm, salirComm };

            }
        }
        
        public RolDelTercero RolTerceroPermitido { get { return _RolTerceroPermitido; } set { _RolTerceroPermitido = value; } }

        #region Flags
        private DocsInterfaces.TotalesFlags _TotGuiFlags;
        private DocsInterfaces.EncabezadoFlags _EncGuiFlags;
        private bool _CapturaIncoterms;
        public DocsInterfaces.TotalesFlags TotGuiFlags { get { return _TotGuiFlags; } set { _TotGuiFlags = value; } }
        public DocsInterfaces.EncabezadoFlags EncGuiFlags { get { return _EncGuiFlags; } set { _EncGuiFlags = value; } }
        public bool CapturaIncoterms { get { return _CapturaIncoterms; } set { SetProperty(ref _CapturaIncoterms, value); } }

        #endregion

        #region IValidarEncabezado

      
		/// <summary>
		/// Tags are checked with a Dapper context built from the EF connection string. The common
		/// header validations are then joined into this behavior's EstadoValidar, which is
		/// returned, while tag findings stay on the document.
		/// </summary>
		public virtual async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc, Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString));
            EstadoValidar.Join(await ValidacionesComunesEnc.Validar(doc, dbContext));
           
            return EstadoValidar;
        }

        
        #endregion
        #region IViewModel
 
        private List<DelegateCommand> _Commands;
        public List<DelegateCommand> Commands { get { return _Commands; } set { SetProperty(ref _Commands, value); } }


        #endregion
        #region Managers
        private InteractiveDocumentsBO _DocManager;
        public InteractiveDocumentsBO DocManager { get { return _DocManager; } set { SetProperty(ref _DocManager, value); } }
        private Guid _TabGuid;
        public Guid TabGuid { get { return _TabGuid; } set { SetProperty(ref _TabGuid, value); } }
        #endregion
        #region Connectors

        private List<ICapturaAdicional> _CapturasAdicionales;
        public List<ICapturaAdicional> CapturasAdicionales { get { return _CapturasAdicionales; } set { SetProperty(ref _CapturasAdicionales, value); } }
        private bool _ShowCapturasHolder;
        public bool ShowCapturasHolder { get { return _ShowCapturasHolder; } set { SetProperty(ref _ShowCapturasHolder, value); } }
        /// <summary>
        /// True when at least one capture's connector has ShowGui set; a null or empty list gives
        /// false.
        /// </summary>
        public void ShowCaptsHolder()
        {
            bool show = false;
            if (CapturasAdicionales != null)
            {
                if (CapturasAdicionales.Where(x => x.Connector.ShowGui).Count() > 0)
                    show = true;
            }

            ShowCapturasHolder = show;
        }
        #endregion
    }
}
