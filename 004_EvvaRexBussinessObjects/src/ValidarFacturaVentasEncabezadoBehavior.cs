/*
 * Configures header validation and commands for sales invoices. PrepararVenta, run by both
 * constructors, wires an installments connector and a withholdings connector into two extra
 * capture panels, restricts the third party to Cliente and loads flags for the module,
 * CuentasXCobrar by default. When a DocManager arrives, the behavior also follows the loaded
 * document so the installments connector keeps its document id. LoadCommands adds commands that
 * open or close each panel, and Validar adds a required-salesperson rule to the base checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.Modelos.Transaccional;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Security;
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
using System.Windows.Input;
using EvvaRex.Common;
using EvvaRex.BussinessObjects.Inventario;
using EvvaRex.Helpers;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.BussinessObjects.DataRepository.Tags;

using Cache = EvvaRex.BussinessObjects.CacheInfo.Cache;
namespace EvvaRex.BussinessObjects
{
    public class ValidarFacturaVentasEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        #region CUOTAS
        private CuentaCorrienteCuotasConnector _CuotasConnector;
        #endregion

        #region RETENCIONES
        private RetencionesConnector _RetencConnector;

        #endregion
        public ValidarFacturaVentasEncabezadoBehavior()
        {
            PrepararVenta(Modules.CuentasXCobrar);
        }
        private void PrepararVenta(Modules module)
        {
            #region CUOTAS
            CuotasConnector = new CuentaCorrienteCuotasConnector(ModoGuiCuentaCorriente.Documento);
            CuotasConnector.PropertyChanged += new PropertyChangedEventHandler(CuotasConnector_PropertyChanged);
            #endregion

            #region RETENCIONES
            RetencConnector = new RetencionesConnector(ModoProcesarRetencDesctos.ComprasVentas);
            // The withholdings connector reuses the installments handler.
            // nameof(CuotasConnector.ShowGui) is just the text ShowGui, so it matches a ShowGui
            // change from either connector.
            RetencConnector.PropertyChanged += new PropertyChangedEventHandler(CuotasConnector_PropertyChanged);
            #endregion

            // These replace the empty list from the base constructor. The installments panel takes
            // 25* of the height and the withholdings panel 6*.
            CapturasAdicionales = new List<ICapturaAdicional>() 
            {
                new DocsInterfaces.ICapturaAdicionalBase() { TopMargin = "1*", BottomMargin = "1*", Heigth = "25*", LeftMargin = "3*", RigthMargin = "3*", Width = "8*", Control = "CuentaCorrienteCuotasControlView", Connector = CuotasConnector },
                new DocsInterfaces.ICapturaAdicionalBase() { TopMargin = "2*", BottomMargin = "2*", Heigth = "6*", LeftMargin = "3*", RigthMargin = "3*", Width = "8*", Control = "RetencionesDeuccionesControl", Connector = RetencConnector }
            };

            RolTerceroPermitido = RolDelTercero.Cliente;
            LoadFlags(module);
        }
        /// <summary>
        /// Same setup, but with flags for the given module instead of CuentasXCobrar.
        /// </summary>
        public ValidarFacturaVentasEncabezadoBehavior(Modules module) 
        {
            PrepararVenta(module);
        }
        private void CuotasConnector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(CuotasConnector.ShowGui))
                ShowCaptsHolder();
        }

        /// <summary>
        /// The base call rebuilds the commands first; then, if a document is already loaded, this
        /// behavior subscribes to that document's changes.
        /// </summary>
        public override void ValidarEncabezadoBehaviorBase_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.ValidarEncabezadoBehaviorBase_PropertyChanged(sender,e);
            if (e.PropertyName == nameof(DocManager))
            {
                if (DocManager.DocManager.Doc != null)
                 DocManager.DocManager.Doc.PropertyChanged += new PropertyChangedEventHandler(Doc_PropertyChanged);
            }
        }
        
        /// <summary>
        /// Keeps the installments connector's IdDocumento equal to the document's StrIdDocumento
        /// whenever that property changes.
        /// </summary>
        private void Doc_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumento))
            {
                CuotasConnector.IdDocumento = DocManager.DocManager.Doc.StrIdDocumento;
            }
        }
        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            if ((await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.Shortcut, Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString))).State)
            {
                bool monlocalig = doc.IntIdMonedaLocal == doc.IntIdmoneda;
                if (monlocalig)
                    monlocalig = !(await doc.IsGroupTagged(EvvaRexTagsGroups.BI_ShortcutFacturaNoIncluir, Cx.DapperContextFromEfFactory(dbContext.Database.Connection.ConnectionString)));
            }
            // The salesperson error below is added to the state the base returns, and that same
            // state is returned.
            EstadoProceso EstadoValidar = await base.Validar(doc, dbContext);

            // A missing salesperson, null or zero, is an error reported under the module
            // description.
            if(doc.NumIdTerceroVendedor == 0 || doc.NumIdTerceroVendedor == null)
                EstadoValidar.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, Errores.DOCUMENTO_RequiereVendedor, TipoInconsistencia.Error);


            return EstadoValidar;
        }
        #region Cuotas
        public CuentaCorrienteCuotasConnector CuotasConnector { get { return _CuotasConnector; } set { SetProperty(ref _CuotasConnector, value); } }

        #endregion
        #region Retenciones
        public RetencionesConnector RetencConnector { get { return _RetencConnector; } set { SetProperty(ref _RetencConnector, value); } }
        #endregion
        /// <summary>
        /// The base commands come first because the base creates the list; both commands added here
        /// are enabled only while a document is loaded.
        /// </summary>
        public override void LoadCommands()
        {
            base.LoadCommands();

            // Index 2 toggles the installments panel and refreshes its document id only when
            // opening it.
            Commands.Add(new DelegateCommand(p =>
            {

                if (!CuotasConnector.ShowGui)
                {
                    CuotasConnector.IdDocumento = ((InteractiveDocumentsBO)DocManager).DocManager.Doc.StrIdDocumento;
                }
                CuotasConnector.ShowGui = !CuotasConnector.ShowGui;
                ShowCaptsHolder();

            }, p => { return ((InteractiveDocumentsBO)DocManager).DocManager.Doc != null; }, null, Labels.VENTAS_Financiar, Imagenes.IMG_Payment01, 2, Key.Escape));
            // Index 3 toggles the withholdings panel; on opening, it hands the connector the
            // document manager and the current document id as the crossing document.
            Commands.Add(new DelegateCommand(p =>
            {
                if (!RetencConnector.ShowGui)
                {
                    RetencConnector.GestorDocumento = DocManager;
                    RetencConnector.IdDocumentoCruce = ((InteractiveDocumentsBO)DocManager).DocManager.Doc.StrIdDocumento;
                }
                RetencConnector.ShowGui = !RetencConnector.ShowGui;
                ShowCaptsHolder();
            }, p => { return ((InteractiveDocumentsBO)DocManager).DocManager.Doc != null; }, null, Labels.TESORERIA_RetencionesYDescuentos, Imagenes.IMG_Descuento, 3, Key.Escape));
        }
    }
}
