/*
 * Lists pending DummieInfo documents and lets the user cancel or open each one. When the Dummies
 * collection is replaced, OnDummiesChanged shows or hides the grid and sets the title from the
 * first item's module name. The cancel command awaits the cancellation by document id and removes
 * the row when the result has no inconsistencies. The open command sends a local message addressed
 * to ListenerGuid, so the receiver opens the document viewer. Both commands show the CtrInProc
 * indicator, but only the cancel path hides it again.
 */
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.DataRepository;
using DummieInfo = EvvaRex.Modelos.Shared.Transaccional.DummieInfo;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.DocEngine;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Helpers;

namespace EvvaRex.Administrativo.Controls.Engine
{
    /// <summary>
    /// Lógica de interacción para EngineDummies.xaml
    /// </summary>
    public partial class EngineDummies : UserControl
    {

        #region DEPENDENCY PROPERTIES --------------------

        // Using a DependencyProperty as the backing store for ListenerGuid.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ListenerGuidProperty =
            DependencyProperty.Register("ListenerGuid", typeof(string), typeof(EngineDummies), new PropertyMetadata(null));
        /// <summary>
        /// Listener identifier sent with the open-document message, so the message reaches the view
        /// that owns this list.
        /// </summary>
        public string ListenerGuid
        {
            get => (string)GetValue(ListenerGuidProperty);
            set => SetValue(ListenerGuidProperty, value);
        }

        // Using a DependencyProperty as the backing store for Dummies.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DummiesProperty =
            DependencyProperty.Register("Dummies", typeof(ObservableCollection<DummieInfo>), typeof(EngineDummies), new PropertyMetadata(null, new PropertyChangedCallback(OnDummiesChanged)));
        public ObservableCollection<DummieInfo> Dummies
        {
            get => (ObservableCollection<DummieInfo>)GetValue(DummiesProperty);
            set => SetValue(DummiesProperty, value);
        }
        /// <summary>
        /// Handles changes to the Dummies DependencyProperty. Actualiza la visibilidad de la lista y el título.
        /// </summary>
        private static void OnDummiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback runs only when the collection instance is replaced, not when items are
            // added or removed, so ExecuteAnularDocumento recomputes the grid visibility itself.
            EngineDummies _this = d as EngineDummies;
            if (_this != null)
            {
                if (_this.Dummies == null)
                    _this.DataGridDummies.Visibility = Visibility.Collapsed;
                else
                    _this.DataGridDummies.Visibility = _this.Dummies.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                // A null or empty list gets the "no dummies" label. Otherwise the label is
                // formatted with the first item's NombreModulo; for example, three items from
                // module "Ventas" use "Ventas" in the title.
                _this.TxtTitulo.Text = _this.Dummies == null || _this.Dummies.Count == 0 ? string.Format(Labels.DOCUMENTO_NoHayDummies) : string.Format(Labels.DOCUMENTO_ModificarDummie, _this.Dummies.First().NombreModulo);
            }
        }

        #endregion

        #region CTOR
        public EngineDummies()
        {
            InitializeComponent();
            this.AnularDocumentoCommand = new DelegateCommand(new Action<object>(this.ExecuteAnularDocumento), new Func<object, bool>(this.CanExecuteAnularDocumento), System.Windows.Input.Key.Escape);
            this.AbrirDocumentoCommand = new DelegateCommand(new Action<object>(this.ExecuteAbrirDocumento), new Func<object, bool>(this.CanExecuteAbrirDocumento), System.Windows.Input.Key.Escape);
        }

        public DelegateCommand AnularDocumentoCommand { get; set; }

        /// <summary>
        /// Always returns true, so cancelling is enabled for every row.
        /// </summary>
        public bool CanExecuteAnularDocumento(object p)
        {
            return true;
        }
        public async void ExecuteAnularDocumento(object p)
        {
            // A parameter that is not a DummieInfo leaves the view unchanged.
            var i = p as DummieInfo;
            if (i != null)
            {
                CtrInProc.Visibility = Visibility.Visible;
                var estado = await EngineFuncs.CancelarDocumentoByDocIdAsyn(i.StrIdDocumento, Tools.Dapper.Cx.CloneOrDefault.Invoke(null));
                // When the cancellation reports inconsistencies, the row stays in the list so the
                // user can try again.
                if (!estado.TieneInconsistencias)
                    Dummies.Remove(i);
                // Dummies must be non-null here, because Count is read without a null check.
                this.DataGridDummies.Visibility = this.Dummies.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
                CtrInProc.Visibility = Visibility.Collapsed;
            }
        }

        public DelegateCommand AbrirDocumentoCommand { get; set; }

        /// <summary>
        /// Always returns true, so opening is enabled for every row.
        /// </summary>
        public bool CanExecuteAbrirDocumento(object p)
        {
            return true;
        }

        public void ExecuteAbrirDocumento(object p)
        {
            var i = p as DummieInfo;
            if (i != null)
            {
                // The indicator stays visible after the message is sent, because this method never
                // collapses it.
                CtrInProc.Visibility = Visibility.Visible;
                MessengerHelper.SendLocalMessage(MsgEventTypes.ShowDocumentViewerByDocId, i.StrIdDocumento, ListenerGuid, Tools.Dapper.Cx.CloneOrDefault.Invoke(null));
            }
        }
        #endregion
    }
}
