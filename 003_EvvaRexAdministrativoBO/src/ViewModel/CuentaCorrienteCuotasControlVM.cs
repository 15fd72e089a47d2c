/*
 * Drives the installment grid of a document's current-account plan in one of two modes taken from
 * a CuentaCorrienteCuotasConnector: editing the payment plan, or spreading a payment over
 * installments. Control runs through PropertyChanged handlers. Assigning Connector copies its mode
 * and hooks its events. The connector's IdDocumento is then copied into IdDocumento, which loads
 * installments, the document, prior movements and totals. Header edits to CamposRecalculo fields
 * rebuild the projection, and installment edits either cap and total payments or apply an extra
 * installment. ProcesandoCuota is a shared flag that stops installment handlers from reacting to
 * the code's own writes. Confirm saves according to the mode and hides the view through
 * Connector.ShowGui.
 */
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Seguridad;
using CacheInfo = EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class CuentaCorrienteCuotasControlVM : EvvaRexViewModelBase
    {
        /// <summary>
        /// Header property names whose change regenerates the payment projection in
        /// Documento_PropertyChanged; they are compared with PropertyChangedEventArgs.PropertyName,
        /// so each entry must match a header property name exactly.
        /// </summary>
        public String[] CamposRecalculo = { "NumCuotasCuentaCorriente", "ValorInicial", "PeriodoCuotaCuentaCorriente", "FrecuenciaCuotaCuentaCorriente", "ValorCuotasAdicionalesCuentaCorriente", "FechaInicialCuentaCorriente" };

        public CuentaCorrienteCuotasControlVM()
        {
            Context = Cx.Default();
            DelegateCommands();
            TipoPeriodoCuentaCorriente = new AsyncObservableCollection<EnumDetail<PeriodoCuentaCorriente>>(EnumHelper.GetEnumDescriptionsFromResx<PeriodoCuentaCorriente>());
            GestorCuentaCorriente = new CuentaCorrienteBO();
            NumeroMaximoCuotas = CacheInfo.Cache.GetParm<decimal>("NumeroMaximoCuotas", Context);
            // The handler is attached before Iniciar is set, so the assignment below raises a
            // notification that the handler sees, and that notification starts the permission
            // lookup in PermisosEspeciales.
            this.PropertyChanged += CuentaCorrienteCuotasControlVM_PropertyChanged;
            Iniciar = true;
        }

        private async void CuentaCorrienteCuotasControlVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Runs on every property change of this view model, before any dispatch by name, so
            // the header's first payment date is corrected as soon as a Documento exists.
            VerificarFechaInicial();
            if (e.PropertyName == nameof(Iniciar))
            {
                await PermisosEspeciales();
            }
            if (e.PropertyName == nameof(Connector))
            {
                // The mode is read once, when the connector is assigned; distribution mode makes
                // the base plan fields read-only.
                Modo = this.Connector.Modo;
                IsBaseReadOnly = Modo == ModoGuiCuentaCorriente.DispersionDeCuentaCorriente;
                this.Connector.PropertyChanged += Connector_PropertyChanged;
            }
            if (e.PropertyName == nameof(IdDocumento) && (!string.IsNullOrEmpty(IdDocumento)))
            {
                // Installments are loaded before RefreshDocInfo because RefreshDocInfo writes
                // earlier payments into this collection.
                Cuotas = new AsyncObservableCollection<EvvaRex_CuentaCorriente_Cuotas>(await CarteraRepository.GetCtaCorrienteCuotasByIdDocAsync(IdDocumento, Context));
                await RefreshDocInfo();

                foreach (var cuota in Cuotas)
                {
                    // Handlers are attached only after RefreshDocInfo, so the restored payments do
                    // not pass through the capping and totalling logic in Cuota_PropertyChanged.
                    cuota.PropertyChanged += Cuota_PropertyChanged;
                }
                if (Modo == ModoGuiCuentaCorriente.DispersionDeCuentaCorriente)
                {
                    // Interest and collection expenses are computed as of the connector's
                    // reference date; the subscription below re-totals whenever that result
                    // changes.
                    Connector.ResultadoCalculoInteresGastos = await new CuentaCorrienteBO().GenerarInteresMoraByDocIdAsync(IdDocumento, Connector.FechaReferenciaIntereses);
                    Connector.ResultadoCalculoInteresGastos.PropertyChanged += ResultadoCalculoInteresGastos_PropertyChanged;
                }
                TotalizarDebidoRecaudar();
            }

            RefreshCommands();
        }

        private void ResultadoCalculoInteresGastos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            TotalizarDebidoRecaudar();
        }

        /// <summary>
        /// Reacts to edits of the loaded document header; any edit clears payment inconsistencies
        /// and re-checks the first payment date.
        /// </summary>
        private void Documento_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EstadoValidar.Clean(GrupoInconsistencias.CuentaCorrienteAbono);
            VerificarFechaInicial();
            if (e.PropertyName == nameof(Merlin_MovimientoDocumentosFacturacion_Enc.ValorInicial))
            {
                // Example: ValorFactura 1000, ValorInicial 200 and extra installments 100 give
                // 1000 - 200 = 800, then 800 - 100 = 700 to finance; a null ValorInicial leaves
                // ValorAFinanciar null.
                var valorAComienzos = ValorFactura;
                var iniCC = Documento.Header.ValorInicial;
                decimal? valFinanciar = iniCC == null ? null : valorAComienzos - iniCC.GetValueOrDefault();
                ValorAFinanciar = valFinanciar == null ? null : valFinanciar - Documento.Header.ValorCuotasAdicionalesCuentaCorriente;
            }
            if (CamposRecalculo.Contains(e.PropertyName))
            {
                // Needs ValorInicial, NumCuotasCuentaCorriente, DatFechaDocumento,
                // FechaInicialCuentaCorriente and FrecuenciaCuotaCuentaCorriente to be set, plus a
                // selected period; calling .Value on an empty nullable throws
                // InvalidOperationException.
                var pr = GestorCuentaCorriente.GenerarProyeccionPagos(0, ValorFactura, Documento.Header.ValorInicial.Value, Documento.Header.ValorCuotasAdicionalesCuentaCorriente,
                   0,
                   Documento.Header.NumCuotasCuentaCorriente.Value,
                   Documento.Header.DatFechaDocumento.Value,
                   Documento.Header.FechaInicialCuentaCorriente.Value,
                   PeriodoCuentaCorrienteSeleccionado.IdEnum,
                   Documento.Header.FrecuenciaCuotaCuentaCorriente.Value
               );
                // The projection replaces the whole collection, so handlers must be attached again
                // to the new installment objects.
                Cuotas = new AsyncObservableCollection<EvvaRex_CuentaCorriente_Cuotas>(pr.Cuotas);
                foreach (var cuota in Cuotas)
                {
                    cuota.PropertyChanged += Cuota_PropertyChanged;
                }
                // The results of AplicarCuotaAdicional are merged into EstadoValidar under the
                // Navegacion group, so they can disable Confirmar.
                EstadoValidar.JoinSimple(GestorCuentaCorriente.AplicarCuotaAdicional(pr, -1, 0), GrupoInconsistencias.Navegacion);
            }
            RefreshCommands();
        }

        /// <summary>
        /// Keeps the first payment date no earlier than the document date. Example: document date
        /// the 10th and initial date the 1st gives the 10th; a missing initial date also takes the
        /// document date.
        /// </summary>
        private void VerificarFechaInicial()
        {
            if (Documento != null)
            {
                if (!Documento.Header.FechaInicialCuentaCorriente.HasValue)
                    Documento.Header.FechaInicialCuentaCorriente = Documento.Header.DatFechaDocumento;
                else if (Documento.Header.FechaInicialCuentaCorriente < Documento.Header.DatFechaDocumento)
                    Documento.Header.FechaInicialCuentaCorriente = Documento.Header.DatFechaDocumento;
            }
        }

        /// <summary>
        /// Set while code writes installment values itself, so Cuota_PropertyChanged ignores those
        /// writes instead of re-entering.
        /// </summary>
        public Boolean ProcesandoCuota { get; set; }

        private void Cuota_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EstadoValidar.Clean(GrupoInconsistencias.CuentaCorrienteAbono);
            // The writes to AbonoActual, IsSelected and ValorDescuento below raise this same
            // event; the flag makes those nested calls do nothing.
            if (!ProcesandoCuota)
            {
                ProcesandoCuota = true;
                if (sender is EvvaRex_CuentaCorriente_Cuotas cuota)
                {
                    if ((Modo == ModoGuiCuentaCorriente.DispersionDeCuentaCorriente))
                    {
                        cuota.EstadoValidar.Clean();
                        // A payment may not exceed the balance minus the discount. Example:
                        // SaldoCuota 500 and ValorDescuento 50 allow at most 450, so 460 resets
                        // the installment to zero, deselects it and records an error.
                        if (cuota.AbonoActual > (cuota.SaldoCuota - cuota.ValorDescuento))
                        {
                            cuota.IsSelected = false;
                            cuota.AbonoActual = 0;
                            cuota.ValorDescuento = 0;
                            cuota.EstadoValidar.AddInconsistencia(
                                Labels.VENTAS_Cuota,
                                Errores.TESORERIA_NoSePuedeAplicarValor_MayorQueDisponible + ", " + Labels.TESORERIA_SeReestablecidoValorACero,
                                TipoInconsistencia.Incoherencia,
                                GrupoInconsistencias.Navegacion
                            );
                        }
                        if (e.PropertyName == nameof(cuota.IsSelected))
                        {
                            if (cuota.IsSelected)
                            {
                                // Selecting an installment pays it in full: 500 - 50 gives 450.
                                // Deselecting clears both the payment and the discount.
                                cuota.AbonoActual = (cuota.SaldoCuota - cuota.ValorDescuento);
                            }
                            else
                            {
                                cuota.AbonoActual = 0;
                                cuota.ValorDescuento = 0;
                            }
                        }
                        TotalizarDebidoRecaudar();
                    }
                    if ((Modo == ModoGuiCuentaCorriente.EditorDeCuentaCorriente))
                    {
                        // In editor mode, changing an extra installment rebuilds the projection
                        // from the header and the current list, then applies the amount at that
                        // installment number.
                        if (e.PropertyName == nameof(cuota.ValorCuotaAdicional))
                            EstadoValidar.JoinSimple(GestorCuentaCorriente.AplicarCuotaAdicional(CarteraRepository.GetResultadoProyeccion(Documento.Header, Cuotas.ToList()), cuota.NumeroCuota, cuota.ValorCuotaAdicional), GrupoInconsistencias.Navegacion);
                    }


                }
                RefreshCommands();
                // The flag is cleared only after the whole update, so every write made above has
                // already been ignored.
                ProcesandoCuota = false;
            }
        }

        /// <summary>
        /// Showing the view reloads the document data; a new IdDocumento on the connector is copied
        /// here, and that copy starts the full load in the main handler.
        /// </summary>
        private async void Connector_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Connector.ShowGui))
            {
                if (Connector.ShowGui)
                {
                    await RefreshDocInfo();
                }
            }
            if (e.PropertyName == nameof(Connector.IdDocumento))
            {
                IdDocumento = Connector.IdDocumento;
            }

            RefreshCommands();
        }

        #region Propiedades
        private bool _Iniciar;
        public bool Iniciar
        {
            get => _Iniciar;
            set => SetProperty(ref _Iniciar, value, nameof(Iniciar));
        }

        /// <summary>
        /// Default connection; loading and saving open clones of it.
        /// </summary>
        DapperContext Context { get; set; }
        private ModoGuiCuentaCorriente _Modo;
        public ModoGuiCuentaCorriente Modo
        {
            get { return _Modo; }
            set { SetProperty(ref _Modo, value, nameof(Modo)); }
        }

        private bool _IsBaseReadOnly;
        public bool IsBaseReadOnly
        {
            get { return _IsBaseReadOnly; }
            set { SetProperty(ref _IsBaseReadOnly, value, nameof(IsBaseReadOnly)); }
        }

        private decimal _NumeroCuotas;
        public decimal NumeroCuotas
        {
            get => _NumeroCuotas;
            set => SetProperty(ref _NumeroCuotas, value, nameof(NumeroCuotas));
        }

        private decimal _NumeroMaximoCuotas;
        public decimal NumeroMaximoCuotas
        {
            get => _NumeroMaximoCuotas;
            set => SetProperty(ref _NumeroMaximoCuotas, value, nameof(NumeroMaximoCuotas));
        }


        private decimal _ValorFactura;
        public decimal ValorFactura
        {
            get { return _ValorFactura; }
            set { SetProperty(ref _ValorFactura, value, nameof(ValorFactura)); }
        }


        /// <summary>
        /// Null while the header has no initial value.
        /// </summary>
        private decimal? _ValorAFinanciar;
        public decimal? ValorAFinanciar
        {
            get => _ValorAFinanciar;
            set => SetProperty(ref _ValorAFinanciar, value, nameof(ValorAFinanciar));
        }

        /// <summary>
        /// In distribution mode this is the sum of the payments plus any interest and collection
        /// expenses.
        /// </summary>
        private decimal _DebidoRecaudar;
        public decimal DebidoRecaudar
        {
            get => _DebidoRecaudar;
            set => SetProperty(ref _DebidoRecaudar, value, nameof(DebidoRecaudar));
        }

        private AsyncObservableCollection<EnumDetail<PeriodoCuentaCorriente>> _TipoPeriodoCuentaCorriente;
        public AsyncObservableCollection<EnumDetail<PeriodoCuentaCorriente>> TipoPeriodoCuentaCorriente
        {
            get => _TipoPeriodoCuentaCorriente;
            set => SetProperty(ref _TipoPeriodoCuentaCorriente, value, nameof(TipoPeriodoCuentaCorriente));
        }

        private EnumDetail<PeriodoCuentaCorriente> _PeriodoCuentaCorrienteSeleccionado;
        public EnumDetail<PeriodoCuentaCorriente> PeriodoCuentaCorrienteSeleccionado
        {
            get => _PeriodoCuentaCorrienteSeleccionado;
            set => SetProperty(ref _PeriodoCuentaCorrienteSeleccionado, value, nameof(PeriodoCuentaCorrienteSeleccionado));
        }
        private EngineDocument _Documento;
        public EngineDocument Documento
        {
            get { return _Documento; }
            set { SetProperty(ref _Documento, value, nameof(Documento)); }
        }

        private CuentaCorrienteCuotasConnector _Connector;
        public CuentaCorrienteCuotasConnector Connector
        {
            get { return _Connector; }
            set { SetProperty(ref _Connector, value, nameof(Connector)); }
        }

        private String _IdDocumento;
        public String IdDocumento
        {
            get { return _IdDocumento; }
            set { SetProperty(ref _IdDocumento, value, nameof(IdDocumento)); }
        }

        private AsyncObservableCollection<EvvaRex_CuentaCorriente_Cuotas> _Cuotas;
        public AsyncObservableCollection<EvvaRex_CuentaCorriente_Cuotas> Cuotas
        {
            get { return _Cuotas; }
            set { SetProperty(ref _Cuotas, value, nameof(Cuotas)); }
        }

        private CuentaCorrienteBO _GestorCuentaCorriente;
        public CuentaCorrienteBO GestorCuentaCorriente
        {
            get => _GestorCuentaCorriente;
            set => SetProperty(ref _GestorCuentaCorriente, value, nameof(GestorCuentaCorriente));
        }

        /// <summary>
        /// Runs three permission checks in sequence, each in NotifyError mode, and stores each
        /// result in its own flag.
        /// </summary>
        private async Task PermisosEspeciales()
        {
            this.ModificarFechaInicialPagos = await SeguFuncs.AuthorizeAsync(this, Modelos.Shared.Security.SecurityFlags.ModificarCuentaCorrienteFechaInicial, Modelos.Shared.Security.AuthorizeMode.NotifyError, Context);
            this.PuedeModificarIntereses = await SeguFuncs.AuthorizeAsync(this, Modelos.Shared.Security.SecurityFlags.ModificarInteresCobrado, Modelos.Shared.Security.AuthorizeMode.NotifyError, Context);
            this.ModificarGastosCobranza = await SeguFuncs.AuthorizeAsync(this, Modelos.Shared.Security.SecurityFlags.ModificarGastosCobranza, Modelos.Shared.Security.AuthorizeMode.NotifyError, Context);
        }
        private bool _PuedeModificarIntereses;
        public bool PuedeModificarIntereses
        {
            get { return _PuedeModificarIntereses; }
            set { SetProperty(ref _PuedeModificarIntereses, value, nameof(PuedeModificarIntereses)); }
        }

        private bool _ModificarGastosCobranza;
        public bool ModificarGastosCobranza
        {
            get { return _ModificarGastosCobranza; }
            set { SetProperty(ref _ModificarGastosCobranza, value, nameof(ModificarGastosCobranza)); }
        }

        private bool _ModificarFechaInicialPagos;
        public bool ModificarFechaInicialPagos
        {
            get { return _ModificarFechaInicialPagos; }
            set { SetProperty(ref _ModificarFechaInicialPagos, value, nameof(ModificarFechaInicialPagos)); }
        }
        #endregion

        #region Delegados
        private void DelegateCommands()
        {
            ConfirmarCommand = new DelegateCommandBase(ExecuteConfirmar, CanExecuteConfirmar);
            CancelarCommand = new DelegateCommandBase(ExecuteCancelar, CanExecuteCancelar);
        }

        /// <summary>
        /// Only Confirmar is refreshed, because CanExecuteCancelar always returns true.
        /// </summary>
        private void RefreshCommands()
        {
            ConfirmarCommand.RaiseCanExecuteChanged();
        }

        #region Confirmar
        public DelegateCommandBase ConfirmarCommand { get; set; }
        public bool CanExecuteConfirmar(object p)
        {
            // Any inconsistency held in EstadoValidar, such as one merged from
            // AplicarCuotaAdicional, disables confirmation.
            return !EstadoValidar.TieneInconsistencias;
        }
        /// <summary>
        /// Saves according to the mode and then hides the view in either case.
        /// </summary>
        public async void ExecuteConfirmar(object p)
        {
            switch (Modo)
            {
                case ModoGuiCuentaCorriente.DispersionDeCuentaCorriente:
                    await GuardarAbono();
                    break;
                case ModoGuiCuentaCorriente.EditorDeCuentaCorriente:
                    await GuardarPlanDePagos();
                    break;
            }
            Connector.ShowGui = false;
        }
        #endregion

        #region Cancelar
        public DelegateCommandBase CancelarCommand { get; set; }
        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        public async void ExecuteCancelar(object p)
        {
            // In distribution mode, cancelling removes the installment movements recorded for this
            // document under the connector's receipt document.
            if (Modo == ModoGuiCuentaCorriente.DispersionDeCuentaCorriente)
                await CarteraRepository.RemoveMovimientoCuotasByIdDocAsync(IdDocumento, Connector.IdDocumentoRecaudo);
            Connector.ShowGui = false;
        }
        #endregion
        #endregion
        /// <summary>
        /// Loads the document in edit mode, restores earlier payments for the connector's receipt,
        /// selects the period and computes the invoice and financed values; nothing happens for an
        /// empty IdDocumento.
        /// </summary>
        private async Task RefreshDocInfo()
        {
            if (!string.IsNullOrEmpty(IdDocumento))
            {
                // Suppresses installment handling while earlier payments are written into Cuotas.
                ProcesandoCuota = true;
                using (var context = EvvaRex.Tools.Dapper.Cx.Clone(Context))
                {
                    Documento = await EngineFuncs.LoadDocument(
                        IdDocumento, ModoProcesamiento.Edicion, context);

                    // Header edits from here on go to Documento_PropertyChanged.
                    Documento.Header.PropertyChanged += Documento_PropertyChanged;
                    // Only movements of the connector's receipt that affect this document are
                    // kept; each one must match an installment by NumeroCuota, because a missing
                    // match makes Cuota null.
                    var movimientoAnterior = (await CarteraRepository.GetCtaCorrienteMovCuotasByIdDocAsync(Connector.IdDocumentoRecaudo, Context)).Where(x => x.StrIdDocumentoAfectado == IdDocumento).ToList();
                    foreach (var movAnterior in movimientoAnterior)
                    {
                        var Cuota = Cuotas.Where(x => x.NumeroCuota == movAnterior.NumeroCuota).FirstOrDefault();
                        Cuota.AbonoActual = movAnterior.NumValor;
                        // An installment is marked selected only when the restored payment equals
                        // its full ValorCuota.
                        if (Cuota.AbonoActual == Cuota.ValorCuota)
                            Cuota.IsSelected = true;
                    }

                    // The stored integer period is matched against the enum list; with no stored
                    // value, InicioMes is selected.
                    if (Documento.Header.PeriodoCuotaCuentaCorriente.HasValue)
                        PeriodoCuentaCorrienteSeleccionado = TipoPeriodoCuentaCorriente.Where(x => (Int32)x.IdEnum == Documento.Header.PeriodoCuotaCuentaCorriente.Value).FirstOrDefault();
                    else
                        PeriodoCuentaCorrienteSeleccionado = TipoPeriodoCuentaCorriente.Where(x => x.IdEnum == PeriodoCuentaCorriente.InicioMes).FirstOrDefault();

                    // Example: a document total of 1000 and ValorInicial 200 give ValorAFinanciar
                    // 800; here only the initial value is subtracted.
                    var totObj = await EngineFuncs.TotalizarDocumentoAsync(Documento.Header.StrIdDocumento, false, Cx.Default());
                    ValorFactura = totObj.ValorTotal;
                    var valorAComienzos = ValorFactura;
                    var iniCC = Documento.Header.ValorInicial;
                    ValorAFinanciar = iniCC == null ? null : valorAComienzos - iniCC.GetValueOrDefault();

                }
                TotalizarDebidoRecaudar();

                ProcesandoCuota = false;
            }
        }

        /// <summary>
        /// Totals only in distribution mode. Example: payments of 300 and 150, interest 20 and
        /// expenses 10 give ValorRecaudado 450 and DebidoRecaudar 480.
        /// </summary>
        private void TotalizarDebidoRecaudar()
        {
            if (Modo == ModoGuiCuentaCorriente.DispersionDeCuentaCorriente)
            {
                // When no installment has a positive payment, the collected amount is set to
                // exactly zero instead of being summed.
                if (Cuotas.Where(x => x.AbonoActual > 0).Count() == 0)
                    Connector.ValorRecaudado = 0m;
                else
                    Connector.ValorRecaudado = Cuotas.Sum(s => s.AbonoActual);
                Connector.ValorDescuentoCuotas = Cuotas.Sum(s => s.ValorDescuento);
                DebidoRecaudar = Connector.ValorRecaudado;
                if (Connector.ResultadoCalculoInteresGastos != null)
                {
                    DebidoRecaudar += Connector.ResultadoCalculoInteresGastos.Intereses;
                    DebidoRecaudar += Connector.ResultadoCalculoInteresGastos.GastosCobranza;
                }
            }
            RefreshCommands();
        }
        #region Guardar Datos

        /// <summary>
        /// Replaces the stored plan: the existing installments are deleted first, then each one is
        /// reinserted with no payments, so its balance equals its value.
        /// </summary>
        public async Task GuardarPlanDePagos()
        {
            await CarteraRepository.RemoveCuentaCorrienteCuotasByIdDocAsync(Documento.Header.StrIdDocumento);
            using (var dpCx = Cx.Clone(Context))
            {
                foreach (var cuota in Cuotas)
                {
                    var tmpCuota = new EvvaRex_CuentaCorriente_Cuotas
                    {
                        StrIdDocumento = IdDocumento,
                        NumeroCuota = cuota.NumeroCuota,
                        FechaVencimiento = cuota.FechaVencimiento,
                        ValorCuota = cuota.ValorCuota,
                        ValorAbonos = 0,
                        SaldoCuota = cuota.ValorCuota,
                        FechaUltimoAbono = null,
                        DocumentoUltimoAbono = null,
                        ValorCuotaMes = cuota.ValorCuotaMes,
                        ValorCuotaAdicional = cuota.ValorCuotaAdicional,
                    };
                    await dpCx.InsertAsync(tmpCuota);
                }
                var doc = Documento.Header;
                doc.FrecuenciaCuotaCuentaCorriente = Documento.Header.FrecuenciaCuotaCuentaCorriente;
                doc.PeriodoCuotaCuentaCorriente = (Int32)PeriodoCuentaCorrienteSeleccionado.IdEnum;
                doc.ValorInicial = Documento.Header.ValorInicial;
                // Cuotas must not be empty: the header takes the installment count and the last
                // installment's value, for example 12 installments give NumCuotasCuentaCorriente
                // 12.
                doc.NumCuotasCuentaCorriente = Cuotas.Count();
                doc.ValorCuota = Cuotas.LastOrDefault().ValorCuota;
                // Only these six header columns are written back to the database.
                await dpCx.UpdateAsync(doc, e => new { e.FrecuenciaCuotaCuentaCorriente, e.PeriodoCuotaCuentaCorriente, e.ValorInicial, e.NumCuotasCuentaCorriente, e.ValorCuota, e.FechaInicialCuentaCorriente });
                Connector.ShowGui = false;
            }
        }

        public async Task GuardarAbono()
        {
        }

        #endregion
    }
}
