/*
 * Reads billing concepts and their groups, keeps a per-supplier table of equivalent item codes,
 * computes EAN-13 check digits and builds the item editing feature set. Each database method
 * clones the given DapperContext and disposes the clone when it finishes, so the caller's context
 * stays usable. Supplier equivalences flow from SetItemEquivalenteProveedor, which tries exact
 * searches through BusqByExactNameAsync, into ActualizarEquivalenciaAsync, which inserts or
 * updates the row that GetEquivalenteAsync reads back. GetItemStandardFeatureSet wires callbacks
 * that load the selected item, assign an id before insert and decide tab visibility, and it
 * subscribes to messages once a parent id is set.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Data;

using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Options;
using static EvvaRex.Tools.Dapper.Query;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Search;

namespace EvvaRex.BussinessObjects.Items
{
    public static partial class ItemFuncs
    {



        /// <summary>
        /// Returns the groups whose NumIdLineaProducto equals linea, read through a short-lived
        /// clone of the context.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Grupos>> GetGruposAsync(decimal linea, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var grupos = await dpCx
                    .Select<Merlin_ConceptosFacturacion_Grupos>()
                    .Where(linea, "NumIdLineaProducto")
                    .QueryAsync<Merlin_ConceptosFacturacion_Grupos>();
                return grupos;
            }
        }

        /// <summary>
        /// Same query as the overload above but without a filter, so every group row is returned.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion_Grupos>> GetGruposAsync(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var grupos = await dpCx
                    .Select<Merlin_ConceptosFacturacion_Grupos>()
                    .QueryAsync<Merlin_ConceptosFacturacion_Grupos>();
                return grupos;
            }
        }

        /// <summary>
        /// Returns the billing concepts of one group, filtered on NumIdgrupoProducto.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetItemsByGrupoAsync(decimal grupo, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var items = await dpCx
                    .Select<Merlin_ConceptosFacturacion>()
                    .Where(grupo, "NumIdgrupoProducto")
                    .ToListAsync<Merlin_ConceptosFacturacion>();
                return items;
            }
        }

        /// <summary>
        /// Uses raw SQL because the filter spans two tables: a concept is kept when its group
        /// belongs to the line, so a line with groups 3 and 7 returns the concepts of both groups.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetItemsByLineaAsync(decimal linea, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                string cmd =
                @"select *
                   from Merlin_ConceptosFacturacion
                   where NumIdgrupoProducto
                       in (select NumIdgrupoProducto
                               from Merlin_ConceptosFacturacion_Grupos
                               where NumIdLineaProducto = @NumIdLineaProducto ) ";
                // The anonymous object binds linea to @NumIdLineaProducto, so the value is passed
                // as a parameter rather than placed in the SQL text.
                var items = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd, new { NumIdLineaProducto = linea })).ToList();
                return items;
            }

        }

        /// <summary>
        /// Loads every billing concept with no filter.
        /// </summary>
        public static async Task<List<Merlin_ConceptosFacturacion>> GetItemsAsync(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var grupos = await dpCx
                    .Select<Merlin_ConceptosFacturacion>()
                    .QueryAsync<Merlin_ConceptosFacturacion>();
                return grupos;
            }
        }

        /// <summary>
        /// Builds the tax concept in two steps: the concept is read from Cache by id, then its tax
        /// type row is queried by IntIdTipoImpuesto and attached to it.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion> GetImpuestoInfo(decimal idImpuesto, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var impuesto = await Cache.GetAsync<Merlin_ConceptosFacturacion>(idImpuesto, dpCx);
                // IntIdTipoImpuesto.Value throws InvalidOperationException when the concept has no
                // tax type, so callers must pass a concept that has one.
                var result = await dpCx.Select<Merlin_ConceptosFacturacionTipoImpuesto>()
                    .Filter(impuesto.IntIdTipoImpuesto.Value, "IntIdTipoImpuesto").QueryAsync<Merlin_ConceptosFacturacionTipoImpuesto>();
                // FirstOrDefault leaves the property null when no tax type row matches.
                impuesto.Merlin_ConceptosFacturacionTipoImpuesto = result.FirstOrDefault();
                return impuesto;
            }
        }




        /// <summary>
        /// The first 12 characters must be digits: a shorter string throws IndexOutOfRangeException
        /// and a non-digit throws FormatException from int.Parse.
        /// </summary>
        public static string EAN13CheckDigit(string barcode)
        {
            // this function calculates the
            // check digit for EAN13 barcode
            int i; //loop counter
            int sum = 0;
            for (i = 0; i < 12; i++)
            {
                // Even positions from the left weigh 1 and odd positions weigh 3, the EAN-13
                // weighting of the 12 data digits.
                if (i % 2 == 0)
                {
                    sum += int.Parse(barcode[i].ToString());
                }
                else
                {
                    sum += 3 * int.Parse(barcode[i].ToString());
                }
            }
            // Example: 400638133393 gives 4+0+3+1+3+9=20 plus 3*(0+6+8+3+3+3)=69, sum 89,
            // (10-9)%10=1, result 4006381333931; the outer %10 turns a sum ending in 0 into digit
            // 0 rather than 10.
            int checksum = (10 - (sum % 10)) % 10;
            // The digit is appended to the whole input, so any characters after the twelfth stay
            // before it.
            return barcode + checksum;
        }

        /// <summary>
        /// Returns the internal concept id mapped to a supplier's code or EAN, with 0 meaning no
        /// match.
        /// </summary>
        public static async Task<decimal> GetEquivalenteAsync(ItemEquivalenteParms parms, DapperContext context)
        {


            //Código del tercero cuando no existe equivalencia para usar en la sustitución
            if (parms.IdProveedor == 26474)
                return 0;

            // At least one identifier must be present; a FoundKey of "0" counts as empty, so blank
            // codes and description with FoundKey "0" throw.
            if (string.IsNullOrEmpty(parms.CodigoEan) && string.IsNullOrEmpty(parms.Descripcion)
                && string.IsNullOrEmpty(parms.CodigoInterno) &&
                (string.IsNullOrEmpty(parms.FoundKey) || parms.FoundKey == "0"))
                throw new ArgumentNullException("Error en código de ítem o descripción. No pueden ser nulos o espacios en blanco");


            using (DapperContext dpCx = context.Clone())
            {
                // Reads only NumIdConcepto for rows of this supplier whose StrItemCodigoTercero
                // equals FoundKey; the (int) cast drops any fraction of the supplier id.
                var query = dpCx.Select<EvvaRex_ReferenciasEquivalentesPorTercero>(nameof(EvvaRex_ReferenciasEquivalentesPorTercero.NumIdConcepto))
                    .Filter((int)parms.IdProveedor, "NumIdTercero").Where(parms.FoundKey, "StrItemCodigoTercero");

                // When an EAN is given, a row whose UPCCode equals it is also accepted, so an item
                // can be found by barcode when the supplier code differs.
                if (!string.IsNullOrEmpty(parms.CodigoEan))
                    query = query.Or("UPCCode", "=", parms.CodigoEan);

                // Read as string so that no row or a null value reaches TryParse instead of a
                // typed conversion.
                string result = await query.SelectScalarAsync<string>();

                // Null, empty or non-numeric text fails TryParse, and 0 is returned as the
                // not-found answer.
                if (!decimal.TryParse(result, out decimal id))
                    id = 0;

                return id;
            }
        }

        /// <summary>
        /// Inserts or updates the supplier equivalence row for parms, matching rows the same way
        /// GetEquivalenteAsync does.
        /// </summary>
        public static async Task ActualizarEquivalenciaAsync(ItemEquivalenteParms parms, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Local function sharing dpCx and parms; it yields the first matching row, or null
                // when there are no rows or QueryAsync returns null.
                async Task<EvvaRex_ReferenciasEquivalentesPorTercero> GetExistente()
                {
                    var query = dpCx.Select<EvvaRex_ReferenciasEquivalentesPorTercero>()
                        .Filter((int)parms.IdProveedor, "NumIdTercero");
                    query = query.Where(parms.FoundKey, "StrItemCodigoTercero");

                    if (!string.IsNullOrEmpty(parms.CodigoEan))
                        query = query.Or(parms.CodigoEan, "UPCCode");


                    EvvaRex_ReferenciasEquivalentesPorTercero? equilvalente;
                    equilvalente = (await query.QueryAsync())?.FirstOrDefault();
                    return equilvalente;
                }

                var existe = await GetExistente();

                // With no row yet, a new one records concept, supplier code, supplier, EAN,
                // internal quantity, creating user and local time.
                if (existe == null)
                {
                    existe = new EvvaRex_ReferenciasEquivalentesPorTercero();
                    existe.NumIdConcepto = parms.NumIdConcepto;
                    existe.StrItemCodigoTercero = parms.FoundKey;
                    existe.NumIdTercero = parms.IdProveedor;
                    existe.StrUsuarioCrea = dpCx.UserName;
                    existe.DatFechaCrea = DateTime.Now;
                    existe.UPCCode = parms.CodigoEan;
                    existe.CantidadInterna = parms.CantidadInterna;
                    await dpCx.InsertAsync(existe);
                }
                else
                {
                    // A row pointing to a different concept is repointed and its code, EAN and
                    // quantity overwritten; only the listed columns are written, so the creation
                    // fields keep their values.
                    if (existe.NumIdConcepto != parms.NumIdConcepto)
                    {
                        existe.StrItemCodigoTercero = parms.FoundKey;
                        existe.StrUsuarioModifica = dpCx.UserName;
                        existe.DatFechaModifica = DateTime.Now;
                        existe.NumIdConcepto = parms.NumIdConcepto;
                        existe.UPCCode = parms.CodigoEan;
                        existe.CantidadInterna = parms.CantidadInterna;
                        await dpCx.UpdateAsync(existe, existe.GetMemberNames(g => new
                        {
                            g.StrItemCodigoTercero,
                            g.StrUsuarioModifica,
                            g.DatFechaModifica,
                            g.NumIdConcepto,
                            g.UPCCode,
                            g.CantidadInterna
                        }));
                    }
                    // The branch above already copies CantidadInterna, so this update runs only
                    // when the concept matched but the quantity differs, e.g. the same concept
                    // stored with 6 and requested with 12 writes just that column.
                    if (existe.CantidadInterna != parms.CantidadInterna)
                    {
                        existe.CantidadInterna = parms.CantidadInterna;
                        await dpCx.UpdateAsync(existe, existe.GetMemberNames(g => new
                        {
                            g.CantidadInterna
                        }));
                    }

                }

            }
        }


        /// <summary>
        /// Guarda un código equivalente del proveedor sin importar si existen o no en Winpos.
        /// </summary>
        /// <param name="parms"></param>
        /// <param name="context"></param>
        public static async Task SetItemEquivalenteProveedor(IValidable vld, ItemEquivalenteParms parms, DapperContext context)
        {
            // The values are copied into locals and trimmed there; parms is passed unchanged to
            // ActualizarEquivalenciaAsync, so the stored codes are the untrimmed ones.
            decimal idProveedor = parms.IdProveedor;
            var descripcionItem = parms.Descripcion;
            var codigoEan = parms.CodigoEan;
            var codigoInternoProveedor = parms.CodigoInterno;
            using (DapperContext dpCx = context.Clone())
            {
                codigoEan = codigoEan?.Trim();
                // Descripcion is not null-checked, so a null description throws
                // NullReferenceException here.
                descripcionItem = descripcionItem.Trim();
                codigoInternoProveedor = codigoInternoProveedor?.Trim();

                // Search order is description, then EAN when present, then the supplier's internal
                // code; each later search runs only when the earlier ones found no exact match,
                // and the update below runs whether or not any matched.
                var res = await vld.BusqByExactNameAsync(descripcionItem, SearchFuncs.GetSearchAllItemsParms(dpCx, null, null, null), dpCx);
                if (res == null)
                {
                    var resEan = string.IsNullOrEmpty(codigoEan) ? null : await vld.BusqByExactNameAsync(codigoEan, SearchFuncs.GetSearchAllItemsParms(dpCx, null, null, null), dpCx);
                    if (resEan == null && !string.IsNullOrEmpty(codigoInternoProveedor)) resEan = await vld.BusqByExactNameAsync(codigoInternoProveedor, SearchFuncs.GetSearchAllItemsParms(dpCx, null, null, null), dpCx);
                    res = resEan;
                }
                //Actualiza tabla de equivalencias
                await ActualizarEquivalenciaAsync(parms, dpCx);
            }
        }

        /// <summary>
        /// Splits the name into word filters for SearchFuncs.Buscar and returns the first result
        /// whose display text equals the name, ignoring case and outer spaces, or null.
        /// </summary>
        public static async Task<SearchResults> BusqByExactNameAsync(this IValidable vld, string nombre, IEasySearchParms searchParms, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Example: " Arroz Blanco " gives the filters Arroz and Blanco, and a result shown
                // as "arroz blanco" matches; a name with two spaces between words would not,
                // because only the ends are trimmed.
                var filtros = nombre.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                var encontrados = await SearchFuncs.Buscar(searchParms, filtros.ToArray(), null, dpCx);
                // With no results, null is returned without comparing any display text.
                if (encontrados.Count() > 0)
                {
                    // ToLower follows the current culture, and each DisplayField must be non-null
                    // for the comparison.
                    var exacto = encontrados
                        .Where(x => x.DisplayField.Trim().ToLower() == nombre.Trim().ToLower())
                        .FirstOrDefault();
                    return exacto;
                }
                return null;
            }
        }

        /// <summary>
        /// Builds the item editor feature set from a search that loads a full item, a fixed list of
        /// twelve feature tabs and ControlDeOpcionesItem as the tab visibility rule.
        /// </summary>
        public static IFeatureSet<Merlin_ConceptosFacturacion> GetItemStandardFeatureSet(DapperContext context)
        {


            var featureSet = new FeatureSetBase<Merlin_ConceptosFacturacion>()
            {
                Context = context,
                Name = "Items y/o Servicios",
                ItemExists = ItemExists,
                SearchElementParms = SearchFuncs.GetSearchAllItemsParms(context, null, null, null),
                FeaturedElement = null,
                FeaturesControl = ControlDeOpcionesItem,
                Features = new ObservableCollection<IFeature<Merlin_ConceptosFacturacion>>
                {
                    GetAdministrativoFeature(context),
                    GetEtiquetarFeature(context),
                    GetPreciosFeature(context),
                    GetInventarioFeature(context),
                    GetImpuestosFeature(context),
                    GetExportacionesFeature(context),
                    GetProduccionFeatureSet(context),
                    GetABHFeature(context),
                    GetEcommerceFeature(context),
                    GetResumenItemFeature(context),
                    GetRentaActivosFeature(context),
                    GetActivosFijosFeature(context),
                },

                BeforeSave = async (item, bfContext) =>
                {
                },

                PostInsertUpdateAction = EjecutarAlInsertarActualizar,           
                Listen = msg =>
                {
                    // This first listener matches ItemCodeChanged on a concept but takes no
                    // action; FeatureSet_PropertyChanged replaces it once ParentId is set.
                    if (msg.MessageType == MessageType.ItemCodeChanged && msg.Value is Merlin_ConceptosFacturacion item)
                    {
                    }

                },

            };
            // Lets the element search match item codes as well as names.
            featureSet.SearchElementParms.AllowSearchByCode = true;


            // Selection callback: it returns false when nothing is selected or GetItemFullAsync
            // finds no item, and clears LoadingItem on every path after setting it.
            featureSet.SearchElementParms.AsyncSelectedItemCallBack = async (s, dpCx) =>
                {
                    if (s == null) return false;
                    featureSet.LoadingItem = true;
                    // Loads through the context captured when the set was built, not the dpCx
                    // handed to the callback.
                    featureSet.FeaturedElement = await GetItemFullAsync((decimal)s.Key, context);
                    if (featureSet.FeaturedElement == null) { featureSet.LoadingItem = false; return false; }
                    // Replaces the selection and sets the filter to the id between asterisks, e.g.
                    // id 1500 gives "*1500*", then opens the first tab.
                    featureSet.SearchElementParms.SelectedItem = new SearchResults();
                    featureSet.SearchElementParms.Filter = string.Format("*{0}*", featureSet.FeaturedElement.NumIdConcepto);
                    featureSet.LoadingItem = false;
                    featureSet.SelectedFeature = featureSet.Features.First();


                    return true;

                };

            // A concept id of 0 marks an unsaved item, so AsignarIdItem gives it an id before the
            // insert; saved items keep theirs.
            featureSet.PreInsertAction = async () =>
            {
                if (featureSet.FeaturedElement.NumIdConcepto == 0)
                {
                    await AsignarIdItem(featureSet.FeaturedElement, featureSet.Context);

                }
            };


            // Message subscription needs ParentId, which is set after construction, so it happens
            // in this PropertyChanged handler.
            featureSet.PropertyChanged += FeatureSet_PropertyChanged;

            return featureSet;
        }

        /// <summary>
        /// Acts only when the sender is a concept feature set and the changed property is ParentId;
        /// other senders or properties are ignored.
        /// </summary>
        private static void FeatureSet_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

            var featureSet = sender as FeatureSetBase<Merlin_ConceptosFacturacion>;
            if (featureSet != null && e.PropertyName == nameof(FeatureSetBase<Merlin_ConceptosFacturacion>.ParentId))
            {
                // The new listener swaps in the item carried by ItemChanged and, on
                // ItemCodeChanged, raises a change for BitExento_Excluido so views bound to it
                // read it again.
                featureSet.Listen = msg =>{
                    if (msg.MessageType == MessageType.ItemChanged && msg.Value is Merlin_ConceptosFacturacion item)
                    {
                        featureSet.FeaturedElement = item ;
                    }

                    if (msg.MessageType == MessageType.ItemCodeChanged)
                    {
                        // FeaturedElement must already be set when this message arrives, or this
                        // line throws NullReferenceException.
                        featureSet.FeaturedElement.OnPropertyChanged(nameof(featureSet.FeaturedElement.BitExento_Excluido));
                    }
                };
                                // Registration is keyed by ParentId, so the set receives messages
                                // sent to that parent; each later ParentId change registers again.
                                Messenger.Default.Register(featureSet, featureSet.ParentId, featureSet.Listen);
            }



        }

        /// <summary>
        /// Basic tabs show only for a saved item (NumIdConcepto &gt; 0); inventory also needs
        /// BitControlInventario, and the rental, fixed-asset and ABH tabs also need their licence
        /// State.
        /// </summary>
        private static async System.Threading.Tasks.Task ControlDeOpcionesItem(IFeatureSet<Merlin_ConceptosFacturacion> featureSet)
        {
            // With no item loaded nothing changes, so tabs keep whatever visibility they had.
            if (featureSet.FeaturedElement == null) return;
            var itemExiste = featureSet.FeaturedElement.NumIdConcepto > 0;
            var esAlquiler = featureSet.FeaturedElement.Bit_AF_Alquiler;
            await featureSet.SetFeatureVisibleStatus(Features.AdministrativoItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.EtiquetarItem, itemExiste);           
            await featureSet.SetFeatureVisibleStatus(Features.PreciosItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.InventarioItem, itemExiste && featureSet.FeaturedElement.BitControlInventario);
            await featureSet.SetFeatureVisibleStatus(Features.ImpuestosItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.ExportacionesItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.ProduccionPorItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.ExportacionesItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.ResumenItem, itemExiste);
            await featureSet.SetFeatureVisibleStatus(Features.ECommerceItem, itemExiste);
            // Licence objects come from Cache by DnaElements key, and their State gates the three
            // tabs below.
            var licencia = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.AlquilerActivos, featureSet.Context);
            var licenciaAF = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.ActivosFijos, featureSet.Context);
            var licenciaAbh = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.ABH, featureSet.Context);
            // Example: an active licence and a saved item with Bit_AF_Alquiler false keep the
            // rental tab hidden.
            await featureSet.SetFeatureVisibleStatus(Features.ActivosEnAlquiler, licencia.State && itemExiste && featureSet.FeaturedElement.Bit_AF_Alquiler);
            await featureSet.SetFeatureVisibleStatus(Features.ActivosFijosItem, licenciaAF.State && itemExiste && featureSet.FeaturedElement.Bit_AF_EsActivoFijo);
            await featureSet.SetFeatureVisibleStatus(Features.ABHItem, licenciaAbh.State && itemExiste);

        }


        /// <summary>
        /// Production tab with its own cloned context, gated by the ProduccionItem element, showing
        /// a page control named by a type string and with an empty validation list.
        /// </summary>
        private static IFeature<Merlin_ConceptosFacturacion> GetProduccionFeatureSet(DapperContext context)
        {
            return new FeatureBase<Merlin_ConceptosFacturacion>()
            {
                FeatureName = "Produccion",
                Dna = new DnaElements[] { DnaElements.ProduccionItem },
                PageAsset = "/EvvaRex.Recursos.Imagenes;component/Resources/Factory-WF.png",
                Context = context.Clone(),
                PageControl = "EvvaRex.Administrativo.Controls.Feature.Items.ItemInfoProduccion",
                FeatureId = Features.ProduccionPorItem,
                ValidationSet = new System.Collections.Generic.List<ValidationItem<Merlin_ConceptosFacturacion>>(),
            };
        }

    }
}
