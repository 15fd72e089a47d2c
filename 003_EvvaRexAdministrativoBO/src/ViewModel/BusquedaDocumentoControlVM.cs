/*
 * View model for a document search control. The constructor gets search parameters for a fixed
 * module and registers DocumentoSeleccionadoSync as the selection callback. A picked result's key
 * is stored in IdDocumentoSeleccionado and broadcast as a Search message addressed by HolderGuid.
 * The callback sends a message itself and also sets IdDocumentoSeleccionado, whose change handler
 * can send the same message again. Setting ModuloAFiltrar switches the search to that module.
 * HolderGuid must be set before a selection, or nothing is sent.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using GenericMessage = EvvaRex.Modelos.Shared.Base.Messaging.GenericMessage;
using MessageType = EvvaRex.Modelos.Shared.Enums.MessageType;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class BusquedaDocumentoControlVM: EvvaRexBase
    {
        private string _HolderGuid;
        private EvvaRex.Modelos.Shared.Search.IEasySearchParms _BusquedaDoc;
        private string _IdDocumentoSeleccionado;
        private EvvaRex.Modelos.Shared.Enums.Modules _ModuloAFiltrar;

        public BusquedaDocumentoControlVM()
        {
            var dbContext = Cx.Default();
            // The search starts on PNCoreAdminPOS and stays there until ModuloAFiltrar is changed.
            BusquedaDoc = EvvaRex.BussinessObjects.Search.SearchFuncs
                .GetSearchDocumentByModuleParms(dbContext, Modules.PNCoreAdminPOS, DocumentoSeleccionadoSync, null);
            // The handler is attached after BusquedaDoc is assigned, so that initial assignment
            // runs none of the handler's logic.
            PropertyChanged += BusquedaDocumentoControlVM_PropertyChanged;
        }

        /// <summary>
        /// Runs when a search result is chosen; a null result or key stores null. It always returns
        /// true.
        /// </summary>
        private bool DocumentoSeleccionadoSync(SearchResults arg1, object arg2)
        {
            IdDocumentoSeleccionado = arg1?.Key?.ToString();
            // Without a holder the selection is only stored and no message is sent.
            if (HolderGuid != null)
            {
                Messenger.Default.Send(new GenericMessage(MessageType.Search, HolderGuid, IdDocumentoSeleccionado, null), MessageType.Search);
            }
            return true;
        }

        private void BusquedaDocumentoControlVM_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ModuloAFiltrar")
            {
                // Passes the new module to the search parameters as a one-element list.
                EvvaRex.BussinessObjects.Search.SearchFuncs
                    .AsignarModuloABusquedaDocumentos(BusquedaDoc, new List<Modules> { ModuloAFiltrar });
            }
            // Null ids are skipped, so clearing the selection sends nothing.
            if (e.PropertyName == "IdDocumentoSeleccionado" && IdDocumentoSeleccionado != null)
            {
                if (HolderGuid != null)
                {
                    Messenger.Default.Send(new GenericMessage(MessageType.Search, HolderGuid, IdDocumentoSeleccionado, null), MessageType.Search);
                }
            }
        }

        public string HolderGuid
        {
            get { return _HolderGuid; }
            set { SetProperty(ref _HolderGuid, value, () => HolderGuid); }
        }

        public EvvaRex.Modelos.Shared.Search.IEasySearchParms BusquedaDoc
        {
            get { return _BusquedaDoc; }
            set { SetProperty(ref _BusquedaDoc, value, () => BusquedaDoc); }
        }

        public string IdDocumentoSeleccionado
        {
            get { return _IdDocumentoSeleccionado; }
            set { SetProperty(ref _IdDocumentoSeleccionado, value, () => IdDocumentoSeleccionado); }
        }

        public EvvaRex.Modelos.Shared.Enums.Modules ModuloAFiltrar
        {
            get { return _ModuloAFiltrar; }
            set { SetProperty(ref _ModuloAFiltrar, value, () => ModuloAFiltrar); }
        }
    }
}
