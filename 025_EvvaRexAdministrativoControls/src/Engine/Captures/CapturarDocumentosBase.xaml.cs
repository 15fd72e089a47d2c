/*
 * Shows a capture panel listing the documents that EngineFuncs reports as not yet invoiced for the
 * current engine document. The user ticks rows, and the panel keeps a running total of their value
 * plus tax. LoadData fills Documentos. Grid clicks, selection changes and the header check box
 * flip IsSelected and then call Totalizar, which recomputes ValorSeleccionado. Confirmation closes
 * the panel first. If any row is ticked, it marks the panel and the document busy while their ids
 * go to EngineFuncs.AgregarDocumentosAFactura, and any exception is recorded as an error
 * inconsistency on the document header.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Administrativo.BO;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.Controls.Engine.Captures
{
    /// <summary>
    /// Interaction logic for CapturarDocumentosBase.xaml
    /// </summary>
    public partial class CapturarDocumentosBase : CapturaAdicionalEngineDocBase
    {
        #region Constructor

        /// <summary>
        /// Both commands are built before InitializeComponent, so they already exist when the XAML
        /// loads. Document is assigned only afterwards.
        /// </summary>
        public CapturarDocumentosBase(EngineDocument document)
        {
            ConfirmarCommand = new DelegateCommand(ExecuteConfirmar,
                CanExecuteConfirmar, Key.Escape);

            CancelarCommand = new DelegateCommand(ExecuteCancelar,
                CanExecuteCancelar, Key.Escape);

            CaptureType = EngineCapturesEnum.DocumentosSinFacturar;

            InitializeComponent();
            Document = document;

            Caption = Labels.DOCUMENTOS_SinFacturar;
            HeaderColor = System.Drawing.Color.FromArgb(194, 219, 101);
            FontColor = System.Drawing.Color.FromArgb(53, 56, 25);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Backs the grid and stays null until LoadData assigns it; Totalizar and the check box
        /// handlers enumerate it without a null check.
        /// </summary>
        public static readonly DependencyProperty DocumentosProperty =
            DependencyProperty.Register("Documentos", typeof(ObservableCollection<DocumentoSinFacturar>),
                typeof(CapturarDocumentosBase), new PropertyMetadata(null));

        public ObservableCollection<DocumentoSinFacturar> Documentos
        {
            get { return (ObservableCollection<DocumentoSinFacturar>)GetValue(DocumentosProperty); }
            set { SetValue(DocumentosProperty, value); }
        }

        /// <summary>
        /// Holds the sum of NumValor plus NumValorImpuesto over the ticked rows, starting at 0; for
        /// example, ticked rows 100+19 and 50+0 give 169.
        /// </summary>
        public static readonly DependencyProperty ValorSeleccionadoProperty =
            DependencyProperty.Register("ValorSeleccionado", typeof(decimal),
                typeof(CapturarDocumentosBase), new PropertyMetadata(0m));

        public decimal ValorSeleccionado
        {
            get { return (decimal)GetValue(ValorSeleccionadoProperty); }
            set { SetValue(ValorSeleccionadoProperty, value); }
        }

        #endregion

        #region Commands

        #region Confirmar

        public DelegateCommand ConfirmarCommand { get; set; }

        public bool CanExecuteConfirmar(object p)
        {
            return true;
        }

        /// <summary>
        /// Takes the ids of the ticked rows before hiding the panel; with none ticked, confirming
        /// only closes the panel.
        /// </summary>
        public async void ExecuteConfirmar(object p)
        {
            List<string> documentos =
                Documentos.Where(s => s.IsSelected).Select(s => s.StrIdDocumento).ToList();

            ShowCapture = false;

            if (documentos.Count > 0)
            {
                // The busy flags are cleared after the try/catch, so a failed add still releases
                // both. The exception is not rethrown but stored on the header's EstadoValidar.
                Ocupado = true;
                Document.Ocupado = true;
                try
                {
                    await EngineFuncs.AgregarDocumentosAFactura(Document, documentos, null, Document.Context);
                }
                catch (Exception ex)
                {
                    Document.Header.EstadoValidar.AddInconsistencia("", "CapturarDocumentosBase.ConfirmarCommand.ConfirmarCommand()", ex,
                        TipoInconsistencia.Error, GrupoInconsistencias.GeneralLogica);
                }

                Ocupado = false;
                Document.Ocupado = false;
            }
        }

        #endregion

        #region CancelarCommand

        public DelegateCommand CancelarCommand { get; set; }

        public bool CanExecuteCancelar(object p)
        {
            return true;
        }

        public void ExecuteCancelar(object p)
        {
            ShowCapture = false;
        }

        #endregion

        #endregion

        #region Eventos grilla

        private void DgrdDocumentosDisponibles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Totalizar();
        }

        /// <summary>
        /// Recomputes over every row instead of adjusting by one, so the total stays right
        /// whichever handler changed IsSelected.
        /// </summary>
        private void Totalizar()
        {
            ValorSeleccionado = Documentos.Where(x => x.IsSelected)
                .Sum(s => (s.NumValor + s.NumValorImpuesto));
        }

        #endregion Eventos grilla

        #region Loaded

        /// <summary>
        /// Replaces the whole collection with the engine's result; ValorSeleccionado is not
        /// recalculated here and keeps its previous value.
        /// </summary>
        public override async Task LoadData()
        {
            Documentos = new ObservableCollection<DocumentoSinFacturar>(await EngineFuncs.GetDocumentosSinFacturar(Document));
        }

        #endregion Loaded


        #region Event listener

        public override void Listened(GenericMessage msg)
        {
            base.Listened(msg);
        }

        #endregion //Event listener

        /// <summary>
        /// Toggles only when the sender is a DataGridRow bound to a DocumentoSinFacturar, but the
        /// total is recomputed either way.
        /// </summary>
        private void DgrdDocumentosDisponibles_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (sender is DataGridRow dgr)
            {
                if (dgr.DataContext is DocumentoSinFacturar doc)
                {
                    doc.IsSelected = !doc.IsSelected;
                }
            }

            Totalizar();
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Ticks every loaded row, iterating over a list copy, then refreshes the total.
            Documentos.ToList().ForEach(d => d.IsSelected = true);
            Totalizar();
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Clears every row's tick, then refreshes the total, which becomes 0.
            Documentos.ToList().ForEach(d => d.IsSelected = false);
            Totalizar();
        }
    }
}
