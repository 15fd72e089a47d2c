/*
 * Manages lot capture for one inventory document line (Registro). For entry movements it creates
 * or links a single EvvaRex_inv_MaestroLotes row and keeps that lot's movement row in step with
 * the line quantity. For exit movements it lists the lots in stock for the item and warehouse, and
 * turns each lot's NumCantidadAUsar into inserted, updated or deleted movement rows. Control runs
 * through property-change handlers: assigning Registro subscribes to its changes, and LoadDetail
 * picks PrepararEntrada or PrepararSalida by testing the line's movement type against
 * IntIdMovimientosInvEntrada. Edits end in Validar, which checks that lot quantities add up to the
 * line quantity and merges the result into the line's EstadoValidar, while the shared Ocupado flag
 * keeps changes made by the handlers themselves from being processed again.
 */
#pragma warning disable CS1587
#pragma warning disable CS1591
#pragma warning disable CS1573
#pragma warning disable CS0067
#pragma warning disable CS0105
#pragma warning disable CS0169
#pragma warning disable CS0108
#pragma warning disable CS0109
#pragma warning disable CS0219

using Dapper;
using DocumentFormat.OpenXml.Presentation;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class LotesInventarioControlVM : EvvaRex.BussinessObjects.DocsInterfaces.ICapturaAdicionalBase, EvvaRex.BussinessObjects.DocsInterfaces.ICapturaAdicionalDetalle, EvvaRex.Common.Interfaces.ICapturaAdicional
    {
        /// <summary>
        /// Context for all items in LotesInventarioControlVM
        /// </summary>
        private DapperContext Context { get; set; } = Cx.Default();

        /// <summary>
        /// Constructor for class LotesInventarioControlVM
        /// </summary>
        /// <param name="modo"></param>
        public LotesInventarioControlVM(ModoOperacion modo = new ModoOperacion())
        {
            Modo = modo;

            // Init is async void, so the constructor returns before its awaited lookup ends; the
            // handler on this object's PropertyChanged is attached only after
            // IntIdMovimientosInvEntrada is loaded, so LoadDetail and Validar, which read that
            // list, are not reached through a Registro assignment before it exists.
            this.Init();
        }

        private async void Init()
        {
            this.Titulo = Labels.INVENTARIOS_Lotes;

            this.Context = Cx.Default();

            this.DelegateCommands();

            // Only changes to these three line properties reach the lot logic in
            // Registro_PropertyChanged; the strings must match the property names the line raises.
            this.PropiedadesAMonitorear = new string[] { nameof(IDetalleMovimiento.NumCantidad), nameof(EvvaRex_inv_MovimientoLote.NumIdConcepto), nameof(EvvaRex_inv_MovimientoLote.IdProduccion) };

            // Ids of the movement types that count as inventory entries; LoadDetail and Validar
            // choose the entry or exit path by testing the line's IntIdMovimientoInv against this
            // list.
            IntIdMovimientosInvEntrada = await InventariosRepository.GetMerlin_INV_TipoMovimientoByMoveType(TipoMovimientoInventario.Entrada);

            this.RefreshCommands();

            this.PropertyChanged += LotesInventarioControlVM_PropertyChanged;

            // The panel starts hidden; Validar opens it when inconsistencies appear.
            this.Visible = false;
        }

        /// <summary>
        /// Ignores IdLote changes; for any other property of the current Lote it revalidates,
        /// writes the lot to the database only while validation is clean, and then recomputes the
        /// export deadline.
        /// </summary>
        private async void Lote_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(EvvaRex_inv_MaestroLotes.IdLote))
            {
                this.Validar();

                // Persisting is skipped while any inconsistency is recorded, for example while
                // CodigoLote is still null, since Validar reports incomplete lot info then.
                if (!EstadoValidar.TieneInconsistencias)
                    await this.UpdateLoteInfo();

                // The deadline is recomputed for any lot property except FechaLimiteExportar and IdLote.
                if (e.PropertyName != nameof(EvvaRex_inv_MaestroLotes.FechaLimiteExportar))
                    await this.UpdateFechaLimiteExportar(Lote);
            }
        }

        public string[] PropiedadesAMonitorear { get; set; }
        /// <summary>
        /// Reacts to this view model's own property changes, and only while the current document
        /// affects inventory.
        /// </summary>
        private async void LotesInventarioControlVM_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (Documento != null && Documento.Merlin_Modulos != null && Documento.Merlin_Modulos.BitAfectaInventario)
            {
                // A newly assigned line has its changes routed to Registro_PropertyChanged; the
                // Registro setter detaches this handler from the previous line when a different
                // one is assigned.
                if (e.PropertyName == nameof(Registro))
                {
                    Registro.PropertyChanged += Registro_PropertyChanged;

                    // A line that already has an IdProduccion and whose item requires lots loads
                    // its saved lot movements at once; a new line loads them later, when its
                    // IdProduccion is set.
                    if (Registro.IdProduccion != null && Registro.Merlin_ConceptosFacturacion != null && Registro.Merlin_ConceptosFacturacion.RequiereLote)
                    {
                        await this.LoadDetail();
                    }
                }

                this.RefreshCommands();
            }
        }

        /// <summary>
        /// Ocupado blocks nested processing while another handler is working, but an IdProduccion
        /// change always passes, so a line that has just received its id still loads its lot
        /// detail.
        /// </summary>
        private async void Registro_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!this.Ocupado || e.PropertyName == nameof(IDetalleMovimiento.IdProduccion))
            {
                this.Ocupado = true;

                if (this.PropiedadesAMonitorear.Contains(e.PropertyName))
                {
                    if (Registro.Merlin_ConceptosFacturacion != null)
                    {
                        if (Registro.Merlin_ConceptosFacturacion.RequiereLote)
                        {
                            // Old inventory inconsistencies are cleared before the steps below
                            // rebuild them; the Join at the end copies the new state back into the
                            // line.
                            Registro.EstadoValidar.Clean(GrupoInconsistencias.Inventario);
                            this.EstadoValidar.Clean();

                            // The panel is shown whenever the line's lot detail is not marked
                            // complete by Validar.
                            this.Visible = !Registro.EstadoDetallesAdcionales.DetalleLoteStatus;

                            if (e.PropertyName == nameof(IDetalleMovimiento.NumIdConcepto))
                                await this.ItemChanged();

                            if (e.PropertyName == nameof(IDetalleMovimiento.NumCantidad))
                                this.CantidadChanged();

                            if (e.PropertyName == nameof(IDetalleMovimiento.IdProduccion))
                            {
                                // LoadDetail needs the line's IdProduccion to find its movements,
                                // so it runs here once that id arrives, and visibility is then
                                // recomputed from the refreshed status.
                                await this.LoadDetail();

                                if (Registro.IdProduccion != null)
                                    this.Visible = !Registro.EstadoDetallesAdcionales.DetalleLoteStatus;
                            }

                            Registro.EstadoValidar.Join(this.EstadoValidar);
                        }
                        else
                        {
                            // The item does not require lots, so any movements already recorded
                            // for the line are deleted from the database and from the line.
                            if (Registro.EvvaRex_inv_MovimientoLote != null)
                            {
                                if (Registro.EvvaRex_inv_MovimientoLote.Count() > 0)
                                {
                                    await this.EliminarMovimientoLote();
                                }
                            }
                        }
                    }
                }
                this.Ocupado = false;
            }
            // Commands are refreshed even when the change was ignored.
            this.RefreshCommands();
        }

        /// <summary>
        /// IsSelected is handled outside the Ocupado guard because SeleccionarCantidadAsync only
        /// assigns NumCantidadAUsar, and that assignment arrives here as a NumCantidadAUsar change,
        /// which does the database work.
        /// </summary>
        private async void LoteDisponible_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EvvaRex_inv_MaestroInventarioLotes.IsSelected))
                await this.SeleccionarCantidadAsync((EvvaRex_inv_MaestroInventarioLotes)sender);

            // The guard also matters because CreateMov can set NumCantidadAUsar back to 0; that
            // nested change is ignored instead of starting a second create or delete.
            if (!this.Ocupado)
            {
                this.Ocupado = true;

                if (e.PropertyName == nameof(EvvaRex_inv_MaestroInventarioLotes.NumCantidadAUsar))
                {
                    EvvaRex_inv_MaestroInventarioLotes lote = (EvvaRex_inv_MaestroInventarioLotes)sender;

                    decimal suma = Registro.EvvaRex_inv_MovimientoLote.Sum(x => x.Cantidad);
                    // The lot's current movement is looked up in MovimientoLotes by IdLote, and
                    // the first match is used.
                    EvvaRex_inv_MovimientoLote mov = MovimientoLotes.Where(x => x.IdLote == lote.IdLote)?.FirstOrDefault();

                    // No movement and a positive quantity inserts one; an existing movement with
                    // quantity 0 is deleted; an existing movement with another quantity is
                    // adjusted; no movement and quantity 0 does nothing.
                    if (mov == null && lote.NumCantidadAUsar > 0)
                    {
                        await this.CreateMov(lote);
                    }
                    else
                    {
                        if (mov != null)
                        {
                            if (lote.NumCantidadAUsar == 0)
                            {
                                await this.DeleteMov(lote, mov);
                            }
                            else
                            {
                                await this.UpdateMov(lote, mov);
                            }
                        }
                    }
                    this.Validar();
                }
                this.Ocupado = false;
            }
        }

        private ModoOperacion _Modo;
        /// <summary>
        /// Property Modo for class LotesInventarioControlVM
        /// </summary>
        public ModoOperacion Modo
        {
            get => this._Modo;
            set
            {
                this.SetProperty(ref this._Modo, value, "Modo");
            }
        }

        /// <summary>
        /// Total quantity assigned to lots, recomputed by Validar: the sum of movement quantities
        /// for entries, or of NumCantidadAUsar over LotesDisponibles for exits.
        /// </summary>
        private decimal _SumaCantDetalleLotes;
        /// <summary>
        /// Property SumaCantDetalleLotes for class LotesInventarioControlVM
        /// </summary>
        public decimal SumaCantDetalleLotes
        {
            get => this._SumaCantDetalleLotes;
            set
            {
                this.SetProperty(ref this._SumaCantDetalleLotes, value, "SumaCantDetalleLotes");
            }
        }

        public List<int> IntIdMovimientosInvEntrada { get; set; }

        /// <summary>
        /// True when the line's movement type is an entry; set by LoadDetail and Validar and read
        /// by ExecuteExit and CantidadChanged.
        /// </summary>
        private bool _ProcesandoEntrada;
        /// <summary>
        /// Property ProcesandoEntrada for class LotesInventarioControlVM
        /// </summary>
        public bool ProcesandoEntrada
        {
            get => this._ProcesandoEntrada;
            set
            {
                this.SetProperty(ref this._ProcesandoEntrada, value, "ProcesandoEntrada");
            }
        }


        /// <summary>
        /// Toggles the per-lot movement report opened by MostrarOcultarDetalleCommand.
        /// </summary>
        private bool _DetalleVisible;
        /// <summary>
        /// Property DetalleVisible for class LotesInventarioControlVM
        /// </summary>
        public bool DetalleVisible
        {
            get => this._DetalleVisible;
            set
            {
                this.SetProperty(ref this._DetalleVisible, value, "DetalleVisible");
            }
        }

        /// <summary>
        /// Movement report of the lot picked in the detail view; LoteSeleccionado starts at its
        /// first row.
        /// </summary>
        private ObservableCollection<EvvaRex_vw_InvMovimientoLote_Mov> _DetalleLote;
        /// <summary>
        /// Property DetalleLote for class LotesInventarioControlVM
        /// </summary>
        public ObservableCollection<EvvaRex_vw_InvMovimientoLote_Mov> DetalleLote
        {
            get => this._DetalleLote;
            set
            {
                this.SetProperty(ref this._DetalleLote, value, "DetalleLote");
            }
        }

        /// <summary>
        /// Lot being captured on entry, either created by CrearLote or taken from the line's first
        /// movement, and watched by Lote_PropertyChanged.
        /// </summary>
        private EvvaRex_inv_MaestroLotes _Lote;
        /// <summary>
        /// Property Lote for class LotesInventarioControlVM
        /// </summary>
        public EvvaRex_inv_MaestroLotes Lote
        {
            get => this._Lote;
            set
            {
                this.SetProperty(ref this._Lote, value, "Lote");
            }
        }

        private EvvaRex_vw_InvMovimientoLote_Mov _LoteSeleccionado;
        /// <summary>
        /// Property LoteSeleccionado for class LotesInventarioControlVM
        /// </summary>
        public EvvaRex_vw_InvMovimientoLote_Mov LoteSeleccionado
        {
            get => this._LoteSeleccionado;
            set
            {
                this.SetProperty(ref this._LoteSeleccionado, value, "LoteSeleccionado");
            }
        }

        /// <summary>
        /// Lot balances for the item and warehouse on exit; each entry's NumCantidadAUsar is how
        /// much of the line is taken from that lot.
        /// </summary>
        private AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes> _LotesDisponibles;
        /// <summary>
        /// Property LotesDisponibles for class LotesInventarioControlVM
        /// </summary>
        public AsyncObservableCollection<EvvaRex_inv_MaestroInventarioLotes> LotesDisponibles
        {
            get => this._LotesDisponibles;
            set
            {
                this.SetProperty(ref this._LotesDisponibles, value, "LotesDisponibles");
            }
        }

        /// <summary>
        /// Movement rows stored for the line on exit, kept in step with LotesDisponibles by
        /// CreateMov, UpdateMov and DeleteMov, and handed to the line by ExecuteExit.
        /// </summary>
        private AsyncObservableCollection<EvvaRex_inv_MovimientoLote> _MovimientoLotes;
        /// <summary>
        /// Property MovimientoLotes for class LotesInventarioControlVM
        /// </summary>
        public AsyncObservableCollection<EvvaRex_inv_MovimientoLote> MovimientoLotes
        {
            get => this._MovimientoLotes;
            set
            {
                this.SetProperty(ref this._MovimientoLotes, value, "MovimientoLotes");
            }
        }

        private Merlin_INV_Bodegas _Bodega;
        /// <summary>
        /// Property Bodega for class LotesInventarioControlVM
        /// </summary>
        public Merlin_INV_Bodegas Bodega
        {
            get => this._Bodega;
            set
            {
                this.SetProperty(ref this._Bodega, value, "Bodega");
            }
        }

        private Merlin_ConceptosFacturacion _Item;
        /// <summary>
        /// Property Item for class LotesInventarioControlVM
        /// </summary>
        public Merlin_ConceptosFacturacion Item
        {
            get => this._Item;
            set
            {
                this.SetProperty(ref this._Item, value, "Item");
            }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Documento;
        /// <summary>
        /// Property Documento for class LotesInventarioControlVM
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc Documento
        {
            get => this._Documento;
            set
            {
                // Replacing an existing document sets Visible true and then false, which leaves
                // the panel hidden for the new document whatever its earlier state.
                if (this._Documento != null)
                {
                    this.Visible = true;
                    this.Visible = false;
                }
                this.SetProperty(ref this._Documento, value, "Documento");

            }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _DocumentoRealModoVirtual;
        /// <summary>
        /// Property DocumentoRealModoVirtual for class LotesInventarioControlVM
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc DocumentoRealModoVirtual
        {
            get => this._DocumentoRealModoVirtual;
            set
            {
                this.SetProperty(ref this._DocumentoRealModoVirtual, value, "DocumentoRealModoVirtual");
            }
        }

        private void DelegateCommands()
        {
            this.ExitCommand = new DelegateCommandBase(this.ExecuteExit, this.CanExecuteExit);

            this.CancelarCommand = new DelegateCommandBase(this.ExecuteCancelar, this.CanExecuteCancelar);

            MostrarOcultarDetalleCommand = new DelegateCommandBase(this.ExecuteMostrarOcultarDetalle, this.CanExecuteMostrarOcultarDetalle);

            ReprocesarLotesCommand = new DelegateCommandBase(this.ExecuteReprocesarLotes, this.CanExecuteReprocesarLotes);

            ReprocesarLoteCommand = new DelegateCommandBase(this.ExecuteReprocesarLote, this.CanExecuteReprocesarLote);
        }

        private void RefreshCommands()
        {
            // Validar can run on a worker thread through PrepararEntrada and
            // SeleccionarCantidadAsync, so command state is raised through the application
            // dispatcher; only Exit and MostrarOcultarDetalle are refreshed.
            System.Windows.Application.Current.Dispatcher.Invoke((Action)delegate ()
            {
                this.ExitCommand.RaiseCanExecuteChanged();
                MostrarOcultarDetalleCommand.RaiseCanExecuteChanged();
            });
        }

        public DelegateCommandBase ExitCommand { get; set; }
        /// <summary>
        /// Exit is enabled only while the lot state has no inconsistencies; ExecuteExit checks the
        /// same condition before writing to the line.
        /// </summary>
        public bool CanExecuteExit(object p) => !EstadoValidar.TieneInconsistencias;
        public void ExecuteExit(object p)
        {
            if (!EstadoValidar.TieneInconsistencias)
            {
                // On exit the movements managed in MovimientoLotes become the line's movement
                // collection; on entry the line's collection is already the one that was edited.
                if (!ProcesandoEntrada)
                    Registro.EvvaRex_inv_MovimientoLote = MovimientoLotes;

                Registro.ForzarValidacion = true;
            }

            // The panel closes even when inconsistencies remain, in which case nothing is written
            // to the line.
            this.Visible = false;
        }

        public DelegateCommandBase CancelarCommand { get; set; }
        public bool CanExecuteCancelar(object p) => true;
        /// <summary>
        /// Each of the line's lot movements is deleted with forzar set, so its quantity returns to
        /// the lot balance and it leaves MovimientoLotes even if the repository reports
        /// inconsistencies. ToList iterates a snapshot because DeleteMov removes from
        /// MovimientoLotes, which ExecuteExit may have made the same collection.
        /// </summary>
        public async void ExecuteCancelar(object p)
        {
            foreach (EvvaRex_inv_MovimientoLote mov in Registro.EvvaRex_inv_MovimientoLote.ToList())
            {
                // A fresh lot-balance row is read for each movement, so the balance restored by
                // DeleteMov starts from the stored value.
                EvvaRex_inv_MaestroInventarioLotes tmplote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(mov.IdLote, (int)Registro.IntIdBodega, Registro.NumIdConcepto, this.Context);
                await this.DeleteMov(tmplote, mov, true);
            }

            this.Visible = false;
        }

        public DelegateCommandBase MostrarOcultarDetalleCommand { get; set; }
        public bool CanExecuteMostrarOcultarDetalle(object p) => true;
        /// <summary>
        /// Opening the report with a lot as parameter loads that lot's movements and selects the
        /// first; closing it, or opening it without a lot, leaves DetalleLote as it was.
        /// </summary>
        public async void ExecuteMostrarOcultarDetalle(object p)
        {
            DetalleVisible = !DetalleVisible;

            if (DetalleVisible)
            {
                EvvaRex_inv_MaestroInventarioLotes lote = p as EvvaRex_inv_MaestroInventarioLotes;

                if (lote != null)
                {
                    DetalleLote = new ObservableCollection<EvvaRex_vw_InvMovimientoLote_Mov>(await LotesInventariosRepository.GetMovLoteReportByIdAsync(lote.IdLote, this.Context));

                    LoteSeleccionado = DetalleLote.FirstOrDefault();
                }
            }
        }

        public DelegateCommandBase ReprocesarLoteCommand { get; set; }
        public bool CanExecuteReprocesarLote(object p) => true;
        /// <summary>
        /// Reprocesses only LoteSeleccionado, so the detail report must first be opened with a lot;
        /// the line's lot detail is then reloaded and the report closed.
        /// </summary>
        public async void ExecuteReprocesarLote(object p)
        {
            ReprocesarLoteCommand.Bussy();

            await LotesInventariosRepository.ReprocesarLoteInventario(LoteSeleccionado.IdLote, this.Context);

            await LoadDetail();

            DetalleVisible = false;

            ReprocesarLoteCommand.NotBussy();
        }
        public DelegateCommandBase ReprocesarLotesCommand { get; set; }
        public bool CanExecuteReprocesarLotes(object p) => true;
        /// <summary>
        /// Reprocesses every lot in stock for the item and warehouse, loading the list first when
        /// no exit preparation has filled it, and then reloads the line's lot detail.
        /// </summary>
        public async void ExecuteReprocesarLotes(object p)
        {
            ReprocesarLotesCommand.Bussy();

            if (LotesDisponibles == null)
            {
                LotesDisponibles = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(Registro.NumIdConcepto, (int)Registro.IntIdBodega, this.Context, false);
            }

            foreach (EvvaRex_inv_MaestroInventarioLotes Lote in LotesDisponibles)
            {
                await LotesInventariosRepository.ReprocesarLoteInventario(Lote.IdLote, this.Context);
            }

            await LoadDetail();

            ReprocesarLotesCommand.NotBussy();
        }

        private IDetalleMovimiento _Registro;
        /// <summary>
        /// Property Registro for class LotesInventarioControlVM
        /// </summary>
        public IDetalleMovimiento Registro
        {
            get => this._Registro;
            set
            {
                if (this._Registro != null && !ReferenceEquals(this._Registro, value))
                    this._Registro.PropertyChanged -= Registro_PropertyChanged;
                this.SetProperty(ref this._Registro, value, "Registro");
            }
        }

        /// <summary>
        /// Returns true when inconsistencies remain after preparing, not when loading succeeded.
        /// </summary>
        public async Task<bool> LoadDetail()
        {
            // The line's movement collection is replaced from the database before the entry or
            // exit path reads it.
            Registro.EvvaRex_inv_MovimientoLote = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(Registro.IdProduccion, this.Context);

            ProcesandoEntrada = IntIdMovimientosInvEntrada.Contains((int)Registro.IntIdMovimientoInv);

            if (ProcesandoEntrada)
                await this.PrepararEntrada();
            else
                await this.PrepararSalida();

            return this.EstadoValidar.TieneInconsistencias;
        }

        /// <summary>
        /// Runs on a worker thread, so Validar and its command refresh reach the UI through the
        /// dispatcher. A line with no movement gets a new lot; otherwise the lot of its first
        /// movement is adopted and watched.
        /// </summary>
        private Task PrepararEntrada()
        {
            return Task.Factory.StartNew(() =>
            {
                if (Registro.EvvaRex_inv_MovimientoLote.Count() == 0)
                    CrearLote();
                else
                {
                    Lote = Registro.EvvaRex_inv_MovimientoLote.FirstOrDefault().EvvaRex_inv_MaestroLotes;

                    Lote.PropertyChanged += this.Lote_PropertyChanged;

                    Validar();
                }
            });
        }

        /// <summary>
        /// Needs both an IdProduccion and a warehouse; otherwise nothing is loaded and
        /// LotesDisponibles keeps its previous value.
        /// </summary>
        private async Task PrepararSalida()
        {
            if (Registro.IdProduccion != null && Registro.IntIdBodega != null)
            {
                LotesDisponibles = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByItemStoreAsync(Registro.NumIdConcepto, (int)Registro.IntIdBodega, this.Context, false);

                if (Registro.IdProduccion != null)
                    MovimientoLotes = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(Registro.IdProduccion, this.Context);
                else
                    MovimientoLotes = new();

                // Stored movements are mapped onto the stock list by IdLote so each lot shows the
                // quantity already taken; a lot absent from the list is read by id and appended.
                foreach (EvvaRex_inv_MovimientoLote mov in MovimientoLotes)
                {
                    EvvaRex_inv_MaestroInventarioLotes tmplote = LotesDisponibles.Where(x => x.IdLote == mov.IdLote)?.FirstOrDefault();

                    if (tmplote == null)
                    {
                        tmplote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(mov.IdLote, (int)Registro.IntIdBodega, Registro.NumIdConcepto, this.Context);
                        LotesDisponibles.Add(tmplote);
                    }

                    // Quantities are written before the handlers are attached in the loop below,
                    // so loading existing movements does not insert them a second time.
                    tmplote.NumCantidadAUsar = mov.Cantidad;
                }

                foreach (EvvaRex_inv_MaestroInventarioLotes LoteDisponible in LotesDisponibles)
                {
                    LoteDisponible.PropertyChanged += LoteDisponible_PropertyChanged;
                }

                this.Validar();
                // CheckState then colours each lot by how close it is to its export deadline.
                await CheckState();
            }
        }

        /// <summary>
        /// Creates the entry movement for the whole line quantity without an IdLote, inserts it at
        /// once and adds it to both the lot's and the line's collections, so Validar finds the sums
        /// equal.
        /// </summary>
        private void CrearLoteDetalle()
        {
           var loteDet = new EvvaRex_inv_MovimientoLote()
            {
                IdProduccion = Registro.IdProduccion,
                Cantidad = Registro.NumCantidad,
                CantidadOpc = Registro.NumCantidad_Opc,
                IntIdMovimientoInv = (int)Registro.IntIdMovimientoInv,
                IntIdbodega = (int)Registro.IntIdBodega,
                NumIdConcepto = Registro.NumIdConcepto,
                StrIdDocumento = Registro.StrIdDocumento
            };

            using (var dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
            {
                dpCx.Insert<EvvaRex_inv_MovimientoLote>(loteDet);
                Lote.EvvaRex_inv_MovimientoLote.Add(loteDet);
                Registro.EvvaRex_inv_MovimientoLote.Add(loteDet);
            }
        }

        /// <summary>
        /// The lot is dated with the document date and credited to the line's third party when it
        /// has one, otherwise to the document's contract; CodigoLote stays null until the user
        /// types it.
        /// </summary>
        private void CrearLote()
        {
            Lote = new() { };

            // Because the handler is attached before the fields are set, each assignment below can
            // run Lote_PropertyChanged; while CodigoLote is null, Validar flags the lot as
            // incomplete and nothing is written to the lot table.
            Lote.PropertyChanged += this.Lote_PropertyChanged;

            Lote.Fecha = Documento.DatFechaDocumento.Value;
            Lote.CodigoLote = null;
            Lote.StrIdDocumentoEntrada = Documento.StrIdDocumento;
            Lote.Tercero = Registro.Merlin_Tercero_Detalle == null ? Documento.NumIdContrato : Registro.Merlin_Tercero_Detalle.NumIdContrato;

            CrearLoteDetalle();
        }
        /// <summary>
        /// A lot not yet saved (IdLote 0) is first matched by code and third party. A match holding
        /// a different item records an error. A match with the same item takes over the line's
        /// movements, replaces Lote and records a warning instead of saving. Otherwise the whole
        /// Lote row is updated when validation is clean.
        /// </summary>
        private async Task UpdateLoteInfo()
        {
            if (Lote.IdLote == 0)
            {
                using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                {
                    List<EvvaRex_inv_MaestroLotes> lote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroLotesByCodeAsync(Lote.CodigoLote, Lote.Tercero, dpCx);

                    if (lote.Count() > 0)
                    {
                        EvvaRex_inv_MaestroLotes tmpLote = lote.FirstOrDefault();
                        // Items are compared on the first movement of each lot.
                        if (tmpLote.EvvaRex_inv_MovimientoLote.ToList().FirstOrDefault().NumIdConcepto != Lote.EvvaRex_inv_MovimientoLote.FirstOrDefault().NumIdConcepto)
                            EstadoValidar.AddInconsistencia(Labels.INVENTARIOS_Lotes, string.Format(Errores.INVENTARIOS_LoteSoloDebeContenerUnItem + ":" + tmpLote.EvvaRex_inv_MovimientoLote.ToList().FirstOrDefault().Merlin_ConceptosFacturacion.StrDescripcionConcepto, Lote.CodigoLote), TipoInconsistencia.Error, GrupoInconsistencias.Inventario);
                        else
                        {
                            List<EvvaRex_inv_MovimientoLote> itemsAgregar = new();

                            foreach (EvvaRex_inv_MovimientoLote item in Lote.EvvaRex_inv_MovimientoLote.ToList())
                            {
                                EvvaRex_inv_MovimientoLote nuevoItem = new EvvaRex_inv_MovimientoLote()
                                {
                                    IdLote = tmpLote.IdLote,
                                    IdProduccion = item.IdProduccion,
                                    Cantidad = item.Cantidad,
                                    CantidadOpc = item.CantidadOpc,
                                    IntIdMovimientoInv = item.IntIdMovimientoInv,
                                    IntIdbodega = item.IntIdbodega,
                                    NumIdConcepto = item.NumIdConcepto,
                                    StrIdDocumento = item.StrIdDocumento,
                                    Saldo = item.Saldo,
                                    SaldoOpc = item.SaldoOpc
                                };

                                tmpLote.EvvaRex_inv_MovimientoLote.Add(nuevoItem);
                                // Each movement of the unsaved lot is moved to the existing lot:
                                // it is written anew on that lot and its own row is deleted, so
                                // the line points at the existing lot only.
                                await dpCx.InsertAsync<EvvaRex_inv_MovimientoLote>(nuevoItem);
                                await dpCx.DeleteAsync<EvvaRex_inv_MovimientoLote>(item);
                            }

                            // The line's movements are reloaded so they point at the existing lot,
                            // and Lote switches to that lot, with the handler moved from the old
                            // instance to the new one.
                            Registro.EvvaRex_inv_MovimientoLote = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(Registro.IdProduccion, this.Context);
                            
                            Lote.PropertyChanged -= this.Lote_PropertyChanged;
                            
                            Lote = Registro.EvvaRex_inv_MovimientoLote.FirstOrDefault().EvvaRex_inv_MaestroLotes;
                            
                            Lote.PropertyChanged += this.Lote_PropertyChanged;

                            EstadoValidar.AddInconsistencia(Labels.INVENTARIOS_Lotes, string.Format(Errores.INVENTARIOS_LoteYaExisteSoloSePuedeCrearUnaVezPorTercero, Lote.CodigoLote), TipoInconsistencia.Advertencia, GrupoInconsistencias.Inventario);
                            // Returning skips the final update, so the existing lot's row stays as
                            // stored.
                            return;
                        }
                    }
                }
            }

            if (!EstadoValidar.TieneInconsistencias)
            {
                using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                {
                    await dpCx.UpdateAsync<EvvaRex_inv_MaestroLotes>(Lote);
                }
            }
        }

        /// <summary>
        /// The deadline is the lot date plus the item's TiempoMaxExportarDias: a lot dated day D
        /// with 30 days gets D+30. Without export info the deadline is left untouched; export info
        /// without days clears it.
        /// </summary>
        private async Task UpdateFechaLimiteExportar(EvvaRex_inv_MaestroLotes lote)
        {
            if (Registro.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_InfoExportaciones != null)
            {
                int? diasExportar = Registro.Merlin_ConceptosFacturacion.Merlin_ConceptosFacturacion_InfoExportaciones.TiempoMaxExportarDias;

                if (diasExportar != null)
                    lote.FechaLimiteExportar = Lote.Fecha.AddDays((int)diasExportar);
                else
                    lote.FechaLimiteExportar = null;

                // Only saved lots are written, and only the FechaLimiteExportar column, on a
                // freshly read copy, so other pending edits of Lote are not stored here.
                if (lote.IdLote > 0)
                {
                    using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                    {
                        var TmpLote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroLotesByIdAsync(lote.IdLote, dpCx);
                        TmpLote.FechaLimiteExportar = lote.FechaLimiteExportar;

                        await dpCx.UpdateAsync<EvvaRex_inv_MaestroLotes>(TmpLote, TmpLote.GetMemberNames(g => new { g.FechaLimiteExportar }));

                    }
                }
            }
        }

        /// <summary>
        /// Deletes the line's stored movements by IdProduccion and empties the line's collection;
        /// it always returns true.
        /// </summary>
        private async Task<bool> EliminarMovimientoLote()
        {
            using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
            {
                AsyncObservableCollection<EvvaRex_inv_MovimientoLote> mov = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdProduccionAsync(Registro.IdProduccion, dpCx);

                foreach (EvvaRex_inv_MovimientoLote item in mov)
                {
                    await dpCx.DeleteAsync<EvvaRex_inv_MovimientoLote>(item);
                    Registro.EvvaRex_inv_MovimientoLote.Remove(item);
                }

                // The loaded rows may be different instances from the line's items, so a second
                // pass removes whatever Remove did not match.
                foreach (EvvaRex_inv_MovimientoLote item in Registro.EvvaRex_inv_MovimientoLote.ToList())
                {
                    Registro.EvvaRex_inv_MovimientoLote.Remove(item);
                }

                return true;
            }
        }
        /// <summary>
        /// Checks that lot quantities add up to the line quantity: a line of 10 with lots taking 4
        /// and 6 passes, while 4 and 5 fails. Inconsistencies in the Detalle group, which hold the
        /// balance warnings from CreateMov and UpdateMov, survive each run; all others are rebuilt.
        /// </summary>
        private void Validar()
        {
            decimal? SumaCantOpcDetalleLotes = 0;
            decimal? CantidadOpcRegistro = 0;
            ProcesandoEntrada = IntIdMovimientosInvEntrada.Contains((int)Registro.IntIdMovimientoInv);

            this.EstadoValidar.CleanAllExcept(GrupoInconsistencias.Detalle);
            Registro.Merlin_ConceptosFacturacion.EstadoValidar.Clean(GrupoInconsistencias.Inventario);

            if (ProcesandoEntrada)
            {
                // An entry lot needs a code, an entry document id and a nonzero third party.
                if (Lote.CodigoLote == null || string.IsNullOrEmpty(Lote.StrIdDocumentoEntrada) || Lote.Tercero == 0)
                {
                    this.EstadoValidar.AddInconsistencia(Labels.INVENTARIOS_Lotes, Errores.INVENTARIOS_InfoLoteIncompleta, TipoInconsistencia.Error, GrupoInconsistencias.Inventario);
                }

                if (Registro.EvvaRex_inv_MovimientoLote == null)
                    this.EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, Errores.INVENTARIOS_ItemManejaLotesSinDetalleLote, TipoInconsistencia.Error, GrupoInconsistencias.Ninguno);
                else
                {
                    SumaCantDetalleLotes = Registro.EvvaRex_inv_MovimientoLote.Sum(x => x.Cantidad);
                    SumaCantOpcDetalleLotes = Registro.EvvaRex_inv_MovimientoLote.Sum(x => x.CantidadOpc);
                    CantidadOpcRegistro = Registro.NumCantidad_Opc;

                    // Summed optional quantities can be null, so both sides are treated as 0.
                    // Exits never set SumaCantOpcDetalleLotes or CantidadOpcRegistro, so for exits only the main quantity is compared.
                    if(SumaCantOpcDetalleLotes == null) SumaCantOpcDetalleLotes = 0;
                    if (CantidadOpcRegistro == null) CantidadOpcRegistro = 0;
                }
            }
            else
                SumaCantDetalleLotes = LotesDisponibles.Sum(s => s.NumCantidadAUsar);

            // A mismatch in either the main or the optional quantity adds a single error.
            if (Registro.NumCantidad != SumaCantDetalleLotes || CantidadOpcRegistro != SumaCantOpcDetalleLotes)
            {
                this.EstadoValidar.AddInconsistencia(Labels.INVENTARIO_Inventario, Errores.INVENTARIOS_ItemManejaLotesDetalleLoteDifCantidad, TipoInconsistencia.Error, GrupoInconsistencias.Ninguno);
            }

            Registro.EstadoValidar.Join(this.EstadoValidar);

            // DetalleLoteStatus records whether lot capture is complete; Registro_PropertyChanged
            // hides the panel when it is.
            Registro.EstadoDetallesAdcionales.DetalleLoteStatus = !this.EstadoValidar.TieneInconsistencias;

            // Validation only opens the panel; it never closes it.
            if (!this.Visible)
                this.Visible = this.EstadoValidar.TieneInconsistencias;

            this.RefreshCommands();
        }

        /// <summary>
        /// On entry the line's movement follows the new quantity only once the first movement has a
        /// saved lot (IdLote &gt; 0). On exit it only revalidates the lot split against the new
        /// quantity, and only once the stock list exists.
        /// </summary>
        private void CantidadChanged()
        {
            if (ProcesandoEntrada)
            {
                if (Registro.EvvaRex_inv_MovimientoLote != null)
                {
                    if (Registro.EvvaRex_inv_MovimientoLote.FirstOrDefault().IdLote > 0)
                    {
                        using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                        {
                            this.Visible = true;
                            // First throws when no movement carries the line's IdProduccion.
                            EvvaRex_inv_MovimientoLote add = Registro.EvvaRex_inv_MovimientoLote.Where(x => x.IdProduccion == Registro.IdProduccion).First();
                            add.Cantidad = Registro.NumCantidad;
                            add.CantidadOpc = Registro.NumCantidad_Opc;
                            // IdLote 0 means no lot yet, so the movement is inserted; otherwise
                            // only Cantidad and CantidadOpc are updated.
                            if (add.IdLote == 0)
                                dpCx.Insert<EvvaRex_inv_MovimientoLote>(add);
                            else
                                dpCx.Update<EvvaRex_inv_MovimientoLote>(add, add.GetMemberNames(g => new { g.Cantidad, g.CantidadOpc }));

                            this.Validar();
                        }
                    }
                }
            }
            else
            {
                if (LotesDisponibles != null)
                    this.Validar();
            }
        }

        private async Task ItemChanged()
        {
            if (!Registro.Merlin_ConceptosFacturacion.RequiereLote)
            {
                await this.EliminarMovimientoLote();
            }
        }

        /// <summary>
        /// The balance is reread from the database so the check uses the stored value. With a
        /// balance of 50 and 20 requested, the movement is stored with Saldo 30 and the lot's Saldo
        /// becomes 30; requesting 60 records a warning and resets the quantity to 0. On refusal the
        /// returned movement is a new, unsaved object.
        /// </summary>
        private async Task<EvvaRex_inv_MovimientoLote> CreateMov(EvvaRex_inv_MaestroInventarioLotes lote)
        {
            // Clears earlier balance warnings, which Validar keeps.
            this.EstadoValidar.Clean(GrupoInconsistencias.Detalle);
            EvvaRex_inv_MaestroInventarioLotes tmpLote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(lote.IdLote, lote.Bodega, lote.NumIdConcepto);

            EvvaRex_inv_MovimientoLote mov = new EvvaRex_inv_MovimientoLote();

            if (lote.NumCantidadAUsar <= tmpLote.Saldo)
            {
                mov.IdLote = lote.IdLote;
                mov.IdProduccion = Registro.IdProduccion;
                mov.Cantidad = lote.NumCantidadAUsar;
                mov.IntIdMovimientoInv = (int)Registro.IntIdMovimientoInv;
                mov.NumIdConcepto = Registro.NumIdConcepto;
                mov.IntIdbodega = (int)Registro.IntIdBodega;
                mov.StrIdDocumento = Registro.StrIdDocumento;
                mov.Saldo = tmpLote.Saldo - lote.NumCantidadAUsar;

                using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                {
                    await dpCx.InsertAsync<EvvaRex_inv_MovimientoLote>(mov);
                }

                lote.Saldo = tmpLote.Saldo - lote.NumCantidadAUsar;
                MovimientoLotes.Add(mov);
            }
            else
            {
                this.EstadoValidar.AddInconsistencia(Labels.INVENTARIOS_Lotes, string.Format(Errores.INVENTARIOS_CantidadDisponibleNoEsSuficiente, lote.Saldo, lote.NumCantidadAUsar), TipoInconsistencia.Advertencia, GrupoInconsistencias.Detalle);
                lote.NumCantidadAUsar = 0;
            }
            return mov;
        }

        /// <summary>
        /// Works with the difference between the requested and the stored quantity. Stored 20,
        /// requested 25, balance 30 gives Dif 5, so Cantidad becomes 25 and Saldo 25. Lowering it
        /// to 15 gives Dif −5 and returns 5 to the balance. Returns false when nothing changed or
        /// the balance was short.
        /// </summary>
        private async Task<bool>UpdateMov(EvvaRex_inv_MaestroInventarioLotes lote, EvvaRex_inv_MovimientoLote mov)
        {
            this.EstadoValidar.Clean(GrupoInconsistencias.Detalle);
            bool Updated = false;

            using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
            {
                EvvaRex_inv_MovimientoLote tmpMov = await LotesInventariosRepository.GetEvvaRex_inv_MovimientoLoteByIdAsync(mov.Id, dpCx);

                decimal QBD = (decimal)tmpMov.Cantidad;
                decimal QLC = (decimal)lote.NumCantidadAUsar;

                decimal Dif = QLC - QBD;

                EvvaRex_inv_MaestroInventarioLotes tmpLote = await LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesByIdAsync(lote.IdLote, lote.Bodega, lote.NumIdConcepto);

                if (Dif != 0)
                {
                    // When the balance is short, a warning is recorded and neither the stored row
                    // nor mov changes.
                    if (tmpLote.Saldo >= Dif)
                    {
                        tmpMov.Cantidad += Dif;
                        tmpMov.CantidadOpc = mov.CantidadOpc;
                        tmpMov.Saldo = tmpLote.Saldo - Dif;

                        await dpCx.UpdateAsync<EvvaRex_inv_MovimientoLote>(tmpMov, tmpMov.GetMemberNames(g => new { g.CantidadOpc, g.Cantidad, g.Saldo }));

                        mov.Cantidad = lote.NumCantidadAUsar;
                        lote.Saldo = tmpLote.Saldo - Dif;
                        Updated = true;
                    }
                    else
                        this.EstadoValidar.AddInconsistencia(Labels.INVENTARIOS_Lotes, string.Format(Errores.INVENTARIOS_CantidadDisponibleNoEsSuficiente, tmpLote.Saldo, Dif), TipoInconsistencia.Advertencia, GrupoInconsistencias.Detalle);
                }
            }
            return Updated;
        }

        /// <summary>
        /// Deletion goes through the repository, whose status is merged into EstadoValidar. On
        /// success, or when forzar is set, the movement's quantity returns to the lot balance and
        /// the movement leaves MovimientoLotes; the result reports only the repository outcome, not
        /// forzar.
        /// </summary>
        private async Task<bool> DeleteMov(EvvaRex_inv_MaestroInventarioLotes lote, EvvaRex_inv_MovimientoLote mov, bool forzar = false)
        {
            using (DapperContext dpCx = EvvaRex.Tools.Dapper.Cx.Clone(Context))
            {
                EstadoProceso estado = await LotesInventariosRepository.DeleteEvvaRex_inv_MovimientoLoteByIdAsync(mov.Id, dpCx);

                this.EstadoValidar.Join(estado);

                // With bool operands, | evaluates both sides and gives the same result as ||.
                if (!estado.TieneInconsistencias | forzar)
                {
                    lote.Saldo += mov.Cantidad;
                    var tmpMov = MovimientoLotes.Where(x => x.Id == mov.Id).FirstOrDefault();
                    if (tmpMov != null)
                        MovimientoLotes.Remove(tmpMov);
                }

                return !estado.TieneInconsistencias;
            }
        }

        /// <summary>
        /// Selecting a lot fills it with what the line still lacks, capped at the lot's balance.
        /// With a line of 10, 4 already assigned and a balance of 8, it gets 6; with a balance of 3
        /// it gets 3. The sum includes this lot's own current NumCantidadAUsar. Deselecting sets 0,
        /// and the result is always true.
        /// </summary>
        public async Task<bool> SeleccionarCantidadAsync(EvvaRex_inv_MaestroInventarioLotes lote)
        {
            await Task.Factory.StartNew(() =>
            {
                if (lote.IsSelected)
                {
                    decimal suma = LotesDisponibles.Sum(x => x.NumCantidadAUsar);
                    decimal dif = Registro.NumCantidad - suma;
                    decimal tmp;
                    if (lote.Saldo >= dif)
                        tmp = dif;
                    else
                        tmp = lote.Saldo;

                    lote.NumCantidadAUsar = tmp;
                }
                else
                    lote.NumCantidadAUsar = 0;
            });

            return true;
        }

        /// <summary>
        /// Colours each available lot by its export deadline: no deadline is Light and a passed
        /// deadline is Error. Otherwise the share of the span still left decides: a 30-day span
        /// with 5 days left gives about 0.17, Warning, while 10 days left gives 0.33, Info.
        /// </summary>
        public async Task CheckState()
        {
            await Task.Factory.StartNew(() =>
            {
                // Runs on the UI dispatcher because it sets State on items shown in the list.
                System.Windows.Application.Current.Dispatcher.Invoke((Action)(() =>
                    {
                        foreach (EvvaRex_inv_MaestroInventarioLotes lote in LotesDisponibles)
                        {
                            EvvaRex_inv_MaestroLotes ItemLote = lote.EvvaRex_inv_MaestroLotes;
                            // Server time is read once for each lot.
                            DateTime FechaServidor = SrvFuncs.NowOnServer(this.Context);

                            if (ItemLote.FechaLimiteExportar == null)
                                lote.State = IColorFlagsState.Light;
                            else if (FechaServidor > ItemLote.FechaLimiteExportar)
                                lote.State = IColorFlagsState.Error;
                            else
                            {
                                // .Days keeps whole days, so 4.9 days counts as 4. When the
                                // deadline equals the lot date the span is 0, and 0/0 gives NaN,
                                // which fails the < 0.2 test and yields Info.
                                double diasPasados = ((DateTime)ItemLote.FechaLimiteExportar - FechaServidor).Days;
                                double diasMax = ((DateTime)ItemLote.FechaLimiteExportar - ItemLote.Fecha).Days;

                                var div = diasPasados / diasMax;

                                if (div < 0.2)
                                    lote.State = IColorFlagsState.Warning;
                                else
                                    lote.State = IColorFlagsState.Info;
                            }
                        }
                    // Exit availability is refreshed once all lots are coloured.
                    ExitCommand.RaiseCanExecuteChanged();
                }));
            });
        }
    }
}
