/*
 * Runs document searches through the shared search base. The constructor stores the modules to
 * search and runs Init, which turns off tool tips and code search and sets the title. Search
 * passes the filter and those modules to ApiFuncs.SearchDocument.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    public class SearchDocument : SearchBase
    {
        public SearchDocument(Modules[] modulos)
               : base()
        {
            Modulos = modulos;
            Init();
        }

        #region Public Properties
        public Modules[] Modulos { get; private set; }
        #endregion

        #region Private Methods

        private void Init()
        {
            ToolTipInfo = null;
            Asset = null;
            AllowSearchByCode = false;
            SearchByCode = null;
            Title = "Buscando documentos";
        }

        private Task<ObservableCollection<ToolTipLine>> GetDocToolTipInfo(SearchResults arg)
        {
            return null;
        }

        #endregion

        public override async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            ObservableCollection<SearchResults> res = new ObservableCollection<SearchResults>();
            // When CanSendSerachRequest rejects the filter, the empty collection made above is
            // returned and no request is sent.
            if (CanSendSerachRequest(filter))
            {
                res = new ObservableCollection<SearchResults>(await ApiFuncs.SearchDocument(this, filter, Modulos));
            }
            return res;
        }
    }
}
