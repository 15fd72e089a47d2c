/*
 * Holds the state of one physical inventory count: its header, snapshot rows, detail rows,
 * adjustment report and cost analysis. Replacing one of these properties triggers the class's own
 * PropertyChanged handler, which subscribes to the new object or collection. Collection handlers
 * then attach a PropertyChanged handler to each added row and detach it from each removed row, so
 * every edit runs the validation for its kind of row with the shared Context. Changing
 * ConteoActual loads that count, and assigning InformeAjustes rebuilds the ResumenAjuste totals.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class EngineInventarioFisico : BaseModel
    {
        #region Properties
        private ProgresoTarea _Progreso;
        public ProgresoTarea Progreso
        {
            get { return _Progreso; }
            set { SetProperty(ref _Progreso, value); }
        }

        private bool _SetfocusCantidad;
        public bool SetfocusCantidad
        {
            get { return _SetfocusCantidad; }
            set { SetProperty(ref _SetfocusCantidad, value); }
        }

        private bool _SetfocusItemConteo;
        public bool SetfocusItemConteo
        {
            get { return _SetfocusItemConteo; }
            set { SetProperty(ref _SetfocusItemConteo, value); }
        }

        /// <summary>
        /// The row currently being edited. Its PropertyChanged handler is detached here when the
        /// row is replaced, and attached in EngineInventarioFisico_PropertyChanged.
        /// </summary>
        private Merlin_Inv_InventarioFisico_Detalle _RegistroActualDetalle;
        public Merlin_Inv_InventarioFisico_Detalle RegistroActualDetalle
        {
            get { return _RegistroActualDetalle; }
            set
            {
                // The old reference is kept before SetProperty overwrites the field, so its
                // handler can still be removed afterwards.
                var anterior = _RegistroActualDetalle;
                SetProperty(ref _RegistroActualDetalle, value);
                // Reassigning the same row skips the removal, so that row keeps its single
                // subscription.
                if (anterior != null && !ReferenceEquals(anterior, _RegistroActualDetalle))
                    anterior.PropertyChanged -= RegistroActualDetalle_PropertyChanged;
            }
        }
        /// <summary>
        /// Number of the count being worked on; each change is passed to InvFuncs.CargarConteoAsync
        /// by the property-changed handler.
        /// </summary>
        private short _ConteoActual;
        public short ConteoActual
        {
            get
            {
                return _ConteoActual;
            }
            set
            {
                SetProperty(ref _ConteoActual, value);
            }
        }
        #endregion

        #region Services

        /// <summary>
        /// Handed to every row validation; the parameterless constructor leaves it unset.
        /// </summary>
        public DapperContext Context { get; set; }

        #endregion

        #region Models
        private Merlin_Inv_InventarioFisico_Enc _Header;
        public Merlin_Inv_InventarioFisico_Enc Header
        {
            get { return _Header; }
            set { SetProperty(ref _Header, value); }
        }


        private AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> _Instantanea;
        public AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> Instantanea
        {
            get { return _Instantanea; }
            set { SetProperty(ref _Instantanea, value); }
        }

        private AsyncObservableCollection<Merlin_Inv_InventarioFisico_Detalle> _Detail;
        public AsyncObservableCollection<Merlin_Inv_InventarioFisico_Detalle> Detail
        {
            get { return _Detail; }
            set { SetProperty(ref _Detail, value); }
        }

        private bool _CanBeModified;
        public bool CanBeModified
        {
            get { return _CanBeModified; }
            set { SetProperty(ref _CanBeModified, value); }
        }

        private bool _InstantaneaGenerada;
        public bool InstantaneaGenerada
        {
            get { return _InstantaneaGenerada; }
            set { SetProperty(ref _InstantaneaGenerada, value); }
        }

        private AsyncObservableCollection<InfoClasificacionItem> _ItemIncluidos;
        public AsyncObservableCollection<InfoClasificacionItem> ItemIncluidos
        {
            get { return _ItemIncluidos; }
            set { SetProperty(ref _ItemIncluidos, value); }
        }

        private AsyncObservableCollection<InformeAjuste> _InformeAjustes;
        public AsyncObservableCollection<InformeAjuste> InformeAjustes
        {
            get { return _InformeAjustes; }
            set { SetProperty(ref _InformeAjustes, value); }
        }

        private InformeAjuste _ResumenAjuste;
        public InformeAjuste ResumenAjuste
        {
            get { return _ResumenAjuste; }
            set { SetProperty(ref _ResumenAjuste, value); }
        }

        private EngineDocument _Documento;
        public EngineDocument Documento
        {
            get { return _Documento; }
            set { SetProperty(ref _Documento, value); }
        }
        private AsyncObservableCollection<AnalisisCostoFisicoVsUltimo> _AnalisisCostoUnitario;
        public AsyncObservableCollection<AnalisisCostoFisicoVsUltimo> AnalisisCostoUnitario
        {
            get { return _AnalisisCostoUnitario; }
            set { SetProperty(ref _AnalisisCostoUnitario, value); }
        }
        #endregion

        #region Constructor
        public EngineInventarioFisico(DapperContext context)
        {
            Context = context;
            Init();
        }
        /// <summary>
        /// The class subscribes to its own PropertyChanged before Progreso is assigned, so that
        /// first assignment already passes through the handler, which has no branch for it.
        /// </summary>
        private void Init()
        {
            PropertyChanged += EngineInventarioFisico_PropertyChanged;
            Progreso = new ProgresoTarea();
        }
        public EngineInventarioFisico()
        {

            Init();

        }

        /// <summary>
        /// Sets up the per-object wiring whenever a model property is replaced. Because this
        /// handler is async void, the setter that raised the change returns before any awaited load
        /// finishes.
        /// </summary>
        private async void EngineInventarioFisico_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Header))
                Header.PropertyChanged += Header_PropertyChanged;

            if (e.PropertyName == nameof(Instantanea))
                Instantanea.CollectionChanged += Instantanea_CollectionChanged;

            if (e.PropertyName == nameof(Detail))
                Detail.CollectionChanged += Detail_CollectionChanged;

            if (e.PropertyName == nameof(RegistroActualDetalle))
                if (RegistroActualDetalle != null)
                {
                    // The handler is removed before it is added, so assigning the same row twice
                    // still leaves exactly one subscription.
                    RegistroActualDetalle.PropertyChanged -= RegistroActualDetalle_PropertyChanged;
                    RegistroActualDetalle.PropertyChanged += RegistroActualDetalle_PropertyChanged;
                }
            if (e.PropertyName == nameof(ConteoActual))
                await InvFuncs.CargarConteoAsync(this, ConteoActual);

            // With no rows, FirstOrDefault yields null. Rows are grouped by count id, and only the
            // first group is summarised. Quantities and ValorAjuste are summed, but CostoUnitario
            // is averaged: two rows costing 10 and 20 give 15.
            if(e.PropertyName == nameof(InformeAjustes))
                if(InformeAjustes != null)
                    ResumenAjuste = InformeAjustes.GroupBy(g => g.NumIdInventarioFisico).Select(s=>new InformeAjuste() { 
                        Conteo1 = s.Sum(g => g.Conteo1),
                        Conteo2 = s.Sum(g => g.Conteo2),
                        Conteo3 = s.Sum(g => g.Conteo3),
                        CantidadFisico = s.Sum(g => g.CantidadFisico),
                        CantidadTeorico = s.Sum(g => g.CantidadTeorico),
                        CantidadAjuste = s.Sum(g => g.CantidadAjuste),
                        ValorAjuste = s.Sum(g => g.ValorAjuste),  
                        CostoUnitario = s.Average(g => g.CostoUnitario)
                    }).FirstOrDefault();
        }

        /// <summary>
        /// Runs the detail rules for the property that changed on the selected row, on top of the
        /// per-row validation that Detail_PropertyChanged also runs when the row belongs to Detail.
        /// </summary>
        private async void RegistroActualDetalle_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (RegistroActualDetalle != null)
                await InvFuncs.RunDetailValidations(this, RegistroActualDetalle, e.PropertyName);
        }

        /// <summary>
        /// Keeps subscriptions in step with the collection, so rows removed from Detail stop
        /// triggering validation.
        /// </summary>
        private void Detail_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                // The cast in the foreach assumes that every added item is a detail row.
                foreach (Merlin_Inv_InventarioFisico_Detalle item in e.NewItems)
                {
                    item.PropertyChanged += Detail_PropertyChanged;
                }
            }

            if (e.OldItems != null)
            {
                foreach (Merlin_Inv_InventarioFisico_Detalle item in e.OldItems)
                {
                    item.PropertyChanged -= Detail_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Every edited detail row is validated against the VldSetDetalleFisico rule set for the
        /// property that changed, using Context.
        /// </summary>
        private async void Detail_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Merlin_Inv_InventarioFisico_Detalle det)
                await VldFuncs.ValidateObject(this, det, InvFuncs.VldSetDetalleFisico, e.PropertyName, Context);
        }

        /// <summary>
        /// Works the same way as Detail_CollectionChanged, but for snapshot rows.
        /// </summary>
        private void Instantanea_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems) { ((Merlin_Inv_InventarioFisico_Instantanea)item).PropertyChanged += Instantanea_PropertyChanged; }
            }

            if (e.OldItems != null)
            {
                foreach (var item in e.OldItems) { ((Merlin_Inv_InventarioFisico_Instantanea)item).PropertyChanged -= Instantanea_PropertyChanged; }
            }
        }

        /// <summary>
        /// Snapshot rows are checked against the VldSetInstantaneaFisico rule set instead.
        /// </summary>
        private async void Instantanea_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Merlin_Inv_InventarioFisico_Instantanea det)
                await VldFuncs.ValidateObject(this, det, InvFuncs.VldSetInstantaneaFisico, e.PropertyName, Context);
        }

        /// <summary>
        /// Only header edits reach the header validations. The property name is passed so that they
        /// can act on the changed field.
        /// </summary>
        private async void Header_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is Merlin_Inv_InventarioFisico_Enc)
                await InvFuncs.RunHeaderValidationsAsync(this, e.PropertyName);
        }


        #endregion


        #region Control
        /// <summary>
        /// Setting the flag to true and then back to false leaves it false, so the next call
        /// changes it again. A bound view watching for true is therefore notified on every call.
        /// </summary>
        public void FocusCantidad()
        {
            SetfocusCantidad = true;
            SetfocusCantidad = false;
        }
        /// <summary>
        /// Works the same way as FocusCantidad, for the item search field of the count.
        /// </summary>
        public void FocusBusquedaItemConteo()
        {
            SetfocusItemConteo = true;
            SetfocusItemConteo = false;
        }

        #endregion


        /// <summary>
        /// The count's own rule, run after its header or line rules: an adjusted count accepts no
        /// more changes.
        /// </summary>
        public System.Threading.Tasks.Task RunValidations(string campo = null)
        {
            // A missing header counts as not adjusted, so CanBeModified stays true.
            bool ajustado = Header?.BitEstadoAjustado ?? false;
            EstadoValidar.HandleError(ajustado, Errors.INVENTARIOS_FisicoAjustado);
            // Derived after the error check, so the editable state always mirrors the header's
            // adjusted flag.
            CanBeModified = !ajustado;
            // Nothing is awaited; the task returned is already completed.
            return System.Threading.Tasks.Task.CompletedTask;
        }
    }
}
