/*
 * A view model that keeps the cash ("caja") movements of one document in step with the document's
 * expected value, read from a CajaConnector. Setting ConectorCaja wires this view model to the
 * connector's PropertyChanged. A change of its IdTercero resets the private context, and other
 * changes run ActualizarMovimientoCaja. That method loads or creates the movements, copies the
 * connector's value onto a single movement and runs ValidarMovCaja. ValidarMovCaja fills defaults,
 * reports inconsistencies onto the connector's EstadoValidar and saves the movement through DbCaja
 * when everything is valid. Two busy flags keep these handlers from re-entering each other.
 */
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;
using System.Data.Entity.Core.Objects;
using System.Threading.Tasks;
using EvvaRex.Administrativo.BO.Connectors;
using System.Windows.Forms;
using EvvaRex.Common.Proccess;
using System.Windows.Input;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class CajaControlVM : EvvaRexBase
    {
        /// <summary>
        /// Subscribing to its own PropertyChanged here lets a later assignment of ConectorCaja hook
        /// the connector's events, and the currency column starts hidden until
        /// ActualizarMovimientoCaja compares currencies.
        /// </summary>
        public CajaControlVM()
        {
            DbCaja = Credentials.Db;
            MostrarColumnaMonedaTrans = false;
            this.PropertyChanged += CajaControlVM_PropertyChanged;
            DelegateCommands();
        }

        /// <summary>
        /// New rows are stamped with the server date and the current user, watched for edits and
        /// validated straight away. Removed rows are unhooked so that edits to them no longer
        /// trigger validation or saving.
        /// </summary>
        private void MovimientoCaja_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
              
                foreach (Merlin_Movimientos_Caja it in e.NewItems)
                {
                    it.DatFechaCrea = FechasHelper.SrvDate();
                    it.StrUsuaRiocrea = Credentials.usuario;
                    it.PropertyChanged += Movcaja_PropertyChanged;
                    ValidarMovCaja(it);
                }
            }
            if (e.OldItems != null)
            {
                foreach (Merlin_Movimientos_Caja it in e.OldItems)
                {
                    it.PropertyChanged -= Movcaja_PropertyChanged;
                }
            }
        }



        private void Movcaja_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes to NumIdTransaccion are ignored, and any other property change re-runs
            // validation, which can save the row.
            if (e.PropertyName != nameof(Merlin_Movimientos_Caja.NumIdTransaccion)) ValidarMovCaja((Merlin_Movimientos_Caja)sender);
        }

        private void ConectorCaja_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A new third party resets the cash context, and any other connector change resyncs
            // the movements unless a sync is already running.
            if (e.PropertyName == nameof(_ConectorCaja.IdTercero))
                CleanUpCaja();
            else
            {
                if (!OcupadoActualizandoCaja)
                    ActualizarMovimientoCaja();
            }
        }
        
        /// <summary>
        /// Clearing CajaInicializada makes the next CargarMovimientoCajaAsync call read from the
        /// repositories again against the fresh context taken from Credentials.Db.
        /// </summary>
        private void CleanUpCaja()
        {
            DbCaja.Deatach();
            DbCaja = Credentials.Db;
            MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            CajaInicializada = false;
        }

        /// <summary>
        /// Set for the length of CajaControlVM_PropertyChanged. The property changes raised by its
        /// own awaited assignments, such as MediosDePago and CajasBancos, re-enter the handler and
        /// are skipped.
        /// </summary>
        public bool Ocupado1 { get; set; }

        private async void CajaControlVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Ocupado1 && !OcupadoActualizandoCaja)
            {
                Ocupado1 = true;
                if (e.PropertyName == nameof(ConectorCaja))
                {
                    if (ConectorCaja != null)
                    {
                        ConectorCaja.PropertyChanged += ConectorCaja_PropertyChanged;
                        ConectorCaja.CleanUpContext = CleanUpCaja;
                        
                    }
                }
                // When an IdTercero change is reported on this view model, the beneficiary
                // contract and the cash payment methods and boxes are reloaded through DbCaja.
                if (e.PropertyName == nameof(ConectorCaja.IdTercero))
                {
                    Beneficiario = await TercerosRepository.GetByIdAsync(ConectorCaja.IdTercero, DbCaja) as Merlin_Contratos;
                    MediosDePago = new AsyncObservableCollection<Merlin_MediosPago>(await TesoreriaRepository.MediosDePagoAsync(TipoMedioPago.Caja, DbCaja));
                    CajasBancos = new AsyncObservableCollection<Merlin_cajas>(await TesoreriaRepository.GetCajasbancosAsync(TipoCajaTesoreria.Caja,DbCaja));
                }
                Ocupado1 = false;
            }
        }


        /// <summary>
        /// Raised on the main dispatcher after MostrarColumnaMonedaTrans is recomputed, so
        /// listeners can show or hide the transaction-currency column.
        /// </summary>
        public event MostrarColumnaMonedaTransChangedHandler MostrarMonLocalChanged;
        protected virtual void OnMostrarMonLocalChanged(MostrarColumnaMonedaTransChangedEventArgs e)
        {
            MostrarMonLocalChanged?.Invoke(this, e);
        }



        /// <summary>
        /// Db interna de la caja
        /// Solo se guardan los movimientos en caja
        /// </summary>
        private EvvaRexEntities DbCaja { get; set; }

        /// <summary>
        /// Movimientos registrados en caja en dicho documento
        /// </summary>
        public AsyncObservableCollection<Merlin_Movimientos_Caja> MovimientoCaja { get { return _MovimientoCaja; } set { SetProperty(ref _MovimientoCaja, value); } }
        private AsyncObservableCollection<Merlin_Movimientos_Caja> _MovimientoCaja;



        /// <summary>
        /// Cada uno de los detalles de dichos movimientos
        /// </summary>
        public Merlin_Movimientos_Caja MovimientoCajaSeleccionado { get { return _MovimientoCajaSeleccionado; } set { SetProperty(ref _MovimientoCajaSeleccionado, value); } }
        private Merlin_Movimientos_Caja _MovimientoCajaSeleccionado;

        /// <summary>
        /// Contrato predeterminado del tercero
        /// </summary>
        public Merlin_Contratos Beneficiario { get; set; }

        /// <summary>
        /// Medios de pago disponibles en la empresa
        /// </summary>
        public AsyncObservableCollection<Merlin_MediosPago> MediosDePago { get { return _MediosDePago; }
            set { SetProperty(ref _MediosDePago, value); } }
        private AsyncObservableCollection<Merlin_MediosPago> _MediosDePago;

        /// <summary>
        /// Cajas Disponibles en la empresa
        /// </summary>
        public AsyncObservableCollection<Merlin_cajas> CajasBancos { get { return _CajasBancos; }
            set { SetProperty(ref _CajasBancos, value); } }
        private AsyncObservableCollection<Merlin_cajas> _CajasBancos;

        /// <summary>
        /// Assigning a connector causes CajaControlVM_PropertyChanged to subscribe to it and hand
        /// it CleanUpCaja as its CleanUpContext.
        /// </summary>
        public CajaConnector ConectorCaja { get { return _ConectorCaja; }
            set { SetProperty(ref _ConectorCaja, value); } }
        private CajaConnector _ConectorCaja;

        public bool MostrarColumnaMonedaTrans
        {
            get { return _MostrarColumnaMonedaTrans; }
            set { SetProperty(ref _MostrarColumnaMonedaTrans, value); }
        }
        private bool _MostrarColumnaMonedaTrans;


        /// <summary>
        /// Guards the repository load in CargarMovimientoCajaAsync so it runs once per cash
        /// context.
        /// </summary>
        public bool CajaInicializada { get; set; }
        /// <summary>
        /// Carga el movimiento de caja del documento presente en memoria
        /// </summary>
        /// <returns></returns>
        private async Task CargarMovimientoCajaAsync()
        {
            // The collection is replaced on every call. When CajaInicializada is already true, it
            // stays empty here and falls into the default-movement branch below.
            MovimientoCaja = new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            if (ConectorCaja != null)
            {
                // The document's movements and lookup lists are loaded once per cash context;
                // CleanUpCaja clears CajaInicializada, and until then later calls skip the repository.
                if (ConectorCaja.IdDocumento != null && !CajaInicializada)
                {
                    CajaInicializada = true;
                    MovimientoCaja.AddRange(new AsyncObservableCollection<Merlin_Movimientos_Caja>(await TesoreriaRepository.MovimientoCajaByDocAsync(ConectorCaja.IdDocumento, DbCaja)));
                    Beneficiario = await TercerosRepository.GetByIdAsync(ConectorCaja.IdTercero, DbCaja) as Merlin_Contratos;
                    MediosDePago = new AsyncObservableCollection<Merlin_MediosPago>(await TesoreriaRepository.MediosDePagoAsync(TipoMedioPago.Caja, DbCaja));
                    CajasBancos = new AsyncObservableCollection<Merlin_cajas>(await TesoreriaRepository.GetCajasbancosAsync(TipoCajaTesoreria.Caja, DbCaja));
                }

                if (MovimientoCaja.Count() == 0)
                {
                    // The third party's provider entity and payment method are matched against the
                    // loaded boxes and methods. Unmatched ids become 0, which DatosPorDefectoCaja
                    // may later fill.
                    Merlin_cajas CajaDelTercero = CajasBancos?.Where(x => x.IntIdCaja == Beneficiario?.IntIdEntidaFinancieraProv).FirstOrDefault();
                    Merlin_MediosPago MedioPagotercero = MediosDePago?.Where(x => x.IntIdmedioPago == Beneficiario?.IntIdmedioPagoProv).FirstOrDefault();
                    int IdCajaTercero = CajaDelTercero == null ? 0 : CajaDelTercero.IntIdCaja;
                    int IdMedioPtercero = MedioPagotercero == null ? 0 : MedioPagotercero.IntIdmedioPago;

                    // The handler is detached so that adding the default row skips the stamping
                    // and validation above, and those fields are set directly instead. The handler
                    // is attached again after the branch for later additions.
                    MovimientoCaja.CollectionChanged -= MovimientoCaja_CollectionChanged;
                    // NumValor is in local currency and NumValorMonedaTrans in the transaction
                    // currency. For example, ValorEsperado 100 with Trm 4000 gives NumValor 400000
                    // and NumValorMonedaTrans 100.
                    var mov = new Merlin_Movimientos_Caja
                    {
                        StrIdDocumento = ConectorCaja.IdDocumento,
                        IntIdCaja = IdCajaTercero,
                        IntIdmedioPago = IdMedioPtercero,
                        NumValor = ConectorCaja.ValorEsperado * ConectorCaja.Trm,
                        NumValorMonedaTrans = ConectorCaja.ValorEsperado,
                        StrIdCr_Db = ConectorCaja.NaturalezaDelMovimiento,
                        DatFechaCrea = FechasHelper.SrvDate(),
                        StrUsuaRiocrea = Credentials.usuario
                    };
                    try
                    {
                        MovimientoCaja.Add(mov);
                        mov.PropertyChanged += Movcaja_PropertyChanged;
                    }
                    catch { };
                }
                MovimientoCaja.CollectionChanged += MovimientoCaja_CollectionChanged;
            }
        }


        /// <summary>
        /// Set while ActualizarMovimientoCaja runs. Connector changes arriving meanwhile neither
        /// start another sync nor pass the CajaControlVM_PropertyChanged guard.
        /// </summary>
        public bool OcupadoActualizandoCaja { get; set; }
        /// <summary>
        /// Actualiza el valor en caja cuando el valor del documento es modificado
        /// </summary>
        private async void ActualizarMovimientoCaja()
        {
            
            if (!OcupadoActualizandoCaja)
            {
                OcupadoActualizandoCaja = true;
                if (MovimientoCaja == null || MovimientoCaja.Count() == 0)
                    await CargarMovimientoCajaAsync();

                // Outside unit tests, the column flag is set on the main dispatcher. It becomes
                // true when the connector's currency differs from the company currency parameter,
                // and the change is then announced through MostrarMonLocalChanged.
                if (!UnitTestDetector.IsInUnitTest)
                {
                    try
                    {
                        Credentials.MainDispatcher.Invoke(()=> {
                            MostrarColumnaMonedaTrans = !(ConectorCaja.IdMoneda == ((int)ParametrosEmpresa.ParametroEmpresa(nameof(Merlin_ParametrosEmpresa.IntIdMoneda))));
                              OnMostrarMonLocalChanged(new MostrarColumnaMonedaTransChangedEventArgs(MostrarColumnaMonedaTrans));
                        });
                      
                    }
                    catch { }
                }
              
                // A zero document value zeroes every movement. Only the first is validated, where
                // a zero value is accepted because both sides are zero.
                if (ConectorCaja?.ValorEsperado == 0)
                {
                    foreach (var it in MovimientoCaja)
                    {
                        it.NumValor = 0;
                        it.NumValorMonedaTransaccion = 0;
                    }
                    ValidarMovCaja(MovimientoCaja.FirstOrDefault());
                }
                else
                {
                    // The document value is copied only when exactly one movement exists. With
                    // several movements the split is left to the user, and validation reports any
                    // mismatch in the total.
                    if (MovimientoCaja.Count() == 1)
                    {
                        Merlin_Movimientos_Caja mov = MovimientoCaja.FirstOrDefault();
                        mov.StrIdCr_Db = ConectorCaja.NaturalezaDelMovimiento;
                        mov.StrIdDocumento = ConectorCaja.IdDocumento;
                        mov.NumValor = ConectorCaja.ValorEsperado * ConectorCaja.Trm;
                        mov.NumValorMonedaTrans = ConectorCaja.ValorEsperado;
                        // NumValor is written three times in a row; only the last assignment,
                        // ValorEsperado times the Trm factor, is the value left on the movement,
                        // and each write may raise PropertyChanged and re-run validation through
                        // Movcaja_PropertyChanged.
                        mov.NumValor = 0;
                        mov.NumValor = ConectorCaja.ValorEsperado * ConectorCaja.Trm;
                        ValidarMovCaja(mov);
                    }
                }
                OcupadoActualizandoCaja = false;
            }
            
        }

        /// <summary>
        /// Each call clears the movement's, the view model's and the connector's messages, so the
        /// results reflect only this pass. The view model's messages are then merged into the
        /// connector.
        /// </summary>
        private void ValidarMovCaja(Merlin_Movimientos_Caja mov)
        {
            mov.EstadoValidar.Clean();
            base.EstadoValidar.Clean();
            ConectorCaja.EstadoValidar.Clean();
            DatosPorDefectoCaja(mov);
            // The sum of all rows' NumValorMonedaTransaccion must equal ValorEsperado. For
            // example, an expected 100 against rows of 60 and 30 sums to 90 and is reported.
            if (ConectorCaja.ValorEsperado != MovimientoCaja.Sum(s => s.NumValorMonedaTransaccion))
                base.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TESORERIA_ValorEnCajaDiferenteValroDocumento);
            if (mov.NumValor <= 0 )
            {
                // A value of zero or less is reported unless both the document value and this
                // movement are exactly zero.
                if (!(ConectorCaja.ValorEsperado==0 && mov.NumValor==0))
                    base.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TESORERIA_ValorCajaDebeSerMayorQueCero);
            }
            if (mov.IntIdmedioPago==0)
                mov.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TESORERIA_MedioPagoRequerido);
            if (mov.IntIdCaja == 0)
                mov.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TESORERIA_CajaBancoRequerida);
            if (MovimientoCaja.Where(x => !x.IsValid).Count() > 0)
                base.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TESORERIA_RevisarDetalleCaja);

            ConectorCaja.EstadoValidar.Join(base.EstadoValidar);
            // The movement is saved only when it and the whole view model are free of
            // inconsistencies, so an error on another row blocks the save.
            if (mov.IsValid && base.IsValid)
                DbCaja.SaveEntity((object)mov);
        }


        /// <summary>
        /// Deterina los datos por defecto de la caja: 
        /// la caja de la estacion o de la sede y el primer medio de pago
        /// </summary>
        private void DatosPorDefectoCaja(Merlin_Movimientos_Caja mov)
        {
            // Defaults are filled only for a positive value, and only in fields still at 0, so
            // choices already made are kept.
            if (mov.NumValor > 0)
            {
                if (mov.IntIdCaja == 0)
                {
                    string estacion = ParametrosEmpresa.EstacionDeTrabajo;
                    var b = CajasBancos?.Where(x => x.StrEstacionAsociada == estacion).FirstOrDefault();
                    // When the station belongs to a sede that has a configured box, that box
                    // replaces the station's match. If that id is missing from CajasBancos, no box
                    // is chosen and an inconsistency is recorded.
                    if (ParametrosEmpresa.ParametrosEstacion.IdSede !=null)
                    {
                        if (ParametrosEmpresa.SedeSettings.CajaDeLaSede != null)
                        {
                            b = CajasBancos?.Where(x => x.IntIdCaja == ParametrosEmpresa.SedeSettings.CajaDeLaSede).FirstOrDefault();
                        }
                    }

                    if (b == null)
                    {
                        base.EstadoValidar.AddInconsistencia(Labels.TESORERIA_CajaBanco, Errores.TERCERO_ErrorPredeterminadosCajaBanco);
                    }
                    else
                    {
                        mov.IntIdCaja = b.IntIdCaja;
                    }
                }

                

                if (mov.IntIdmedioPago == 0)
                {

                    // The payment method with the lowest positive IntOrdenPos is chosen. If none
                    // qualifies, the id stays 0 and ValidarMovCaja reports it as required.
                    Merlin_MediosPago md = MediosDePago?.Where(x => x.IntOrdenPos > 0).OrderBy(o => o.IntOrdenPos).FirstOrDefault();

                    if (md != null)
                    {
                        mov.IntIdmedioPago = md.IntIdmedioPago;
                    }
                    
                }
                               
            }
        }
        

        public override void DelegateCommands()
        {
            // The Escape key is bound to deleting a cash movement.
            DeleteCommand = new DelegateCommand(ExecuteDelete, CanExecuteDelete, Key.Escape);  
        }

        public DelegateCommand DeleteCommand { get; set; }



        public bool CanExecuteDelete(object p)
        {
            return true;
        }

        public async void ExecuteDelete(object p)
        {
            // Only a parameter whose exact runtime type is Merlin_Movimientos_Caja is acted on,
            // and anything else is ignored.
            if (p.GetType() == typeof(Merlin_Movimientos_Caja))
            {
                var mov = (Merlin_Movimientos_Caja)p;
                await DeleteMov(mov);
            }
           
        }

        private async Task DeleteMov(Merlin_Movimientos_Caja mov)
        {
           
            // The row is deleted in the repository by transaction id first. It is removed from the
            // collection only when that reports no inconsistencies, and removal unhooks its change
            // handler through MovimientoCaja_CollectionChanged.
            var estado = await TesoreriaRepository.DeleteByIdTrans(mov.NumIdTransaccion);
            if (!estado.TieneInconsistencias)
                MovimientoCaja.Remove(mov);
        }
    }
}
