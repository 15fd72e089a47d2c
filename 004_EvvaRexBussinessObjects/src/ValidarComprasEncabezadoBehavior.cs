/*
 * Configures header validation and commands for purchase documents on top of
 * ValidarEncabezadoBehaviorBase. The constructor wires a withholdings connector into one extra
 * capture panel, builds flags for CuentasXPagar and restricts the third party to the Acreedor
 * role. A ShowGui change on the connector recomputes the holder visibility, and LoadCommands adds
 * a command that opens or closes that panel.
 */
using System;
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
using System.Windows.Input;
using EvvaRex.Common;
using EvvaRex.BussinessObjects.Inventario;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.BussinessObjects
{
    public class ValidarComprasEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        #region RETENCIONES
        private RetencionesConnector _RetencConnector;

        #endregion
        public ValidarComprasEncabezadoBehavior() 
        {

            #region RETENCIONES
            RetencConnector = new RetencionesConnector(ModoProcesarRetencDesctos.ComprasVentas);
            RetencConnector.PropertyChanged += new PropertyChangedEventHandler(CuotasConnector_PropertyChanged);
            
            #endregion

            // The base parameterless constructor has already run, so this list and the flags below
            // replace the defaults it created.
            CapturasAdicionales = new List<ICapturaAdicional>() 
            {
                new DocsInterfaces.ICapturaAdicionalBase() { TopMargin = "2*", BottomMargin = "2*", Heigth = "6*", LeftMargin = "3*", RigthMargin = "3*", Width = "8*", Control = "RetencionesDeuccionesControl", Connector = RetencConnector }
            };
            TotGuiFlags = new DocsInterfaces.TotalesFlags(Modules.CuentasXPagar);

            EncGuiFlags = new DocsInterfaces.EncabezadoFlags(Modules.CuentasXPagar);
            RolTerceroPermitido = RolDelTercero.Acreedor;
        }
         /// <summary>
         /// Only a ShowGui change matters, since that decides whether the holder of extra captures
         /// is shown.
         /// </summary>
         private void CuotasConnector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(RetencConnector.ShowGui))
                ShowCaptsHolder();
        }
        public override void LoadCommands()
        {
            base.LoadCommands();

            // Index 3 follows the base commands. Before opening the panel, the connector gets the
            // document manager and the current document id as the crossing document; closing it
            // skips that step. The command is enabled only while a document is loaded.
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
        /// <summary>
        /// Uses the tag overload without a context and returns the common result directly, instead
        /// of joining it into this behavior's EstadoValidar as the base does.
        /// </summary>
        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            await ValidateTags(doc);
            return await ValidacionesComunesEnc.Validar(doc, dbContext);
        }

        #region Retenciones
        public RetencionesConnector RetencConnector { get { return _RetencConnector; } set { SetProperty(ref _RetencConnector, value); } }
        #endregion
    }
}
