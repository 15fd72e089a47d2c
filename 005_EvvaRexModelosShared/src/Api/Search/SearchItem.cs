/*
 * Searches items in two ways. Search sends the filter and the chosen item types to QuickSearch and
 * returns the JSON list. BuscarPorCodigo, which Init sets as SearchByCode, looks up one item by
 * its code and places it in SelectedItem. Both constructors set the code regex and the item types
 * before they call Init, which reads the regex. Tool tips load basic item info through ApiFuncs.
 */
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Items;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Api.Search
{
    public class SearchItem : SearchBase
    {
        /// <summary>
        /// This regex is passed on as RegexTemplate. When the caller gives null, it defaults to one
        /// or more ASCII letters or digits.
        /// </summary>
        private string _regexCodeSearchTemplate;

        public SearchItem(Enums.TipoDeItem[] tipoDeItems, string regexCodeSearchTemplate)
            : base()
        {
            _regexCodeSearchTemplate = regexCodeSearchTemplate ?? "^[a-zA-Z0-9]+$";
            TiposItem = tipoDeItems;
            Init();
        }

        private async Task<ObservableCollection<ToolTipLine>> GetItemToolTipInfo(SearchResults arg)
        {
            Ocupado = true;
            // The result Key is converted to decimal, so it must hold a numeric item id. A null
            // argument gives a null tool tip and sends no request.
            InfoBasicaItem info = arg == null ? null : await ApiFuncs.GetInfoBasicaItemByItemIdAsync(this, Convert.ToDecimal(arg.Key));
            Ocupado = false;
            return info == null ? null : new ObservableCollection<ToolTipLine>(info.ToolTip);
        }

        public SearchItem(string regexCodeSearchTemplate)
            : base()
        {
            _regexCodeSearchTemplate = regexCodeSearchTemplate ?? "^[a-zA-Z0-9]+$";
            // The array has one slot holding the enum's zero value, so the only type sent to the
            // service is that zero value.
            TiposItem = new Enums.TipoDeItem[1];
            Init();
        }

        private void Init()
        {
            ToolTipInfo = GetItemToolTipInfo;
            Asset = null;
            AllowSearchByCode = true;
            SearchByCode = BuscarPorCodigo;
            Title = "Encuentra un item";
            // This must run after _regexCodeSearchTemplate is set, as both constructors do.
            RegexTemplate = _regexCodeSearchTemplate;
        }

        private async Task BuscarPorCodigo(string obj)
        {
            using (var svcClient = await ServicesFactory.GetAPIService())
            {
                QuickSearch svc = new QuickSearch(svcClient);
                try
                {
                    // SelectedItem is cleared first, so a lookup that fails or returns a
                    // non-string Result leaves no earlier item selected.
                    SelectedItem = null;
                    // The item types are sent as their integer values, joined into one string by
                    // ListHelper.
                    string lstTiposItem = ListHelper.NumberListToString(TiposItem.Cast<int>().ToList(), false);
                    string respuesta = await svc.SearchItemByCodeAsync(UserCredentials.Serialized, obj, lstTiposItem, CancellSearchToken);
                    // The response is zipped base64 text wrapping a EvvaRexSoaResult whose Result
                    // holds the JSON item.
                    EvvaRexSoaResult result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(Zipper.UnzipBase64String(respuesta));
                    if (result.Result is string resultS)
                    {
                        var itemResult = JsonConvert.DeserializeObject<SearchResults>(resultS);
                        // If the returned item has no Key, SelectedItem becomes a placeholder with
                        // a null Key and a message holding the code. The caller then still gets a
                        // visible result.
                        if (itemResult.Key != null)
                            SelectedItem = JsonConvert.DeserializeObject<SearchResults>(resultS);
                        else
                            SelectedItem = new SearchResults { Key = null, DisplayField = $"({obj}) No existe o no se pudo procesar!!!" };
                    }
                }
                catch (Exception ex)
                {
                    EstadoValidar.AddInconsistencia("", $"{nameof(SearchItem)}.{nameof(BuscarPorCodigo)}()", ex, TipoInconsistencia.Inconsistencia, GrupoInconsistencias.Todas);
                }
            }
        }

        public Enums.TipoDeItem[] TiposItem { get; set; }


        public override async Task<ObservableCollection<SearchResults>> Search(string filter)
        {
            ObservableCollection<SearchResults> res = new ObservableCollection<SearchResults>();
            if (CanSendSerachRequest(filter))
            {
                using (var svcClient = await ServicesFactory.GetAPIService())
                {
                    string lstTiposItem = ListHelper.NumberListToString(TiposItem.Cast<int>().ToList(), false);
                    QuickSearch svc = new QuickSearch(svcClient);
                    string resS = await svc.SearchItemAsync(UserCredentials.Serialized, lstTiposItem, filter, AditionalFieldName ?? string.Empty, WhereAdicional ?? string.Empty );
                    // This path has no catch, unlike the code lookup, so service and JSON errors
                    // reach the caller.
                    res = new ObservableCollection<SearchResults>(JsonConvert.DeserializeObject<List<SearchResults>>(resS));
                }
            }
            return res;
        }
    }
}
