using System;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Connectors
{
    /// <summary>
    /// Link between a document's header behaviour and the withholdings and deductions capture
    /// (RetencionesDeduccionesControl): the editor whose lines it adds, the document crossed and the
    /// portfolio state the amounts are worked out from. ShowGui asks for the capture to be shown.
    /// </summary>
    public class RetencionesConnector : BaseModel, IConnector
    {
        public RetencionesConnector(ModoProcesarRetencDesctos modo)
        {
            ModoProcesar = modo;
        }

        public ModoProcesarRetencDesctos ModoProcesar { get; set; }

        private bool _ShowGui;
        public bool ShowGui { get => _ShowGui; set => SetProperty(ref _ShowGui, value); }

        private InteractiveDocumentsBO _GestorDocumento;
        public InteractiveDocumentsBO GestorDocumento { get => _GestorDocumento; set => SetProperty(ref _GestorDocumento, value); }

        private string _IdDocumentoCruce;
        public string IdDocumentoCruce { get => _IdDocumentoCruce; set => SetProperty(ref _IdDocumentoCruce, value); }

        private EvvaRex_vw_Cartera_Saldos_AbonosParciales _EstadoCartera;
        public EvvaRex_vw_Cartera_Saldos_AbonosParciales EstadoCartera { get => _EstadoCartera; set => SetProperty(ref _EstadoCartera, value); }
    }

    /// <summary>Where the current-account instalments capture is shown from.</summary>
    public enum ModoGuiCuentaCorriente
    {
        Documento,
        EditorDeCuentaCorriente,
        DispersionDeCuentaCorriente
    }

    /// <summary>
    /// Link between a sales header and the current-account instalments capture
    /// (CuentaCorrienteCuotasControl): the document and collection it works on, and the amounts the
    /// capture hands back (collected, instalment discount, default interest and charges).
    /// </summary>
    public class CuentaCorrienteCuotasConnector : BaseModel, IConnector
    {
        public CuentaCorrienteCuotasConnector(ModoGuiCuentaCorriente modo)
        {
            Modo = modo;
        }

        public ModoGuiCuentaCorriente Modo { get; set; }

        private bool _ShowGui;
        public bool ShowGui { get => _ShowGui; set => SetProperty(ref _ShowGui, value); }

        private string _IdDocumento;
        public string IdDocumento { get => _IdDocumento; set => SetProperty(ref _IdDocumento, value); }

        private string _IdDocumentoRecaudo;
        public string IdDocumentoRecaudo { get => _IdDocumentoRecaudo; set => SetProperty(ref _IdDocumentoRecaudo, value); }

        private DateTime _FechaReferenciaIntereses = DateTime.Today;
        public DateTime FechaReferenciaIntereses { get => _FechaReferenciaIntereses; set => SetProperty(ref _FechaReferenciaIntereses, value); }

        private decimal _ValorRecaudado;
        public decimal ValorRecaudado { get => _ValorRecaudado; set => SetProperty(ref _ValorRecaudado, value); }

        private decimal _ValorDescuentoCuotas;
        public decimal ValorDescuentoCuotas { get => _ValorDescuentoCuotas; set => SetProperty(ref _ValorDescuentoCuotas, value); }

        private Cartera.ResultadoInteresMoraGastos _ResultadoCalculoInteresGastos;
        public Cartera.ResultadoInteresMoraGastos ResultadoCalculoInteresGastos { get => _ResultadoCalculoInteresGastos; set => SetProperty(ref _ResultadoCalculoInteresGastos, value); }
    }
}
