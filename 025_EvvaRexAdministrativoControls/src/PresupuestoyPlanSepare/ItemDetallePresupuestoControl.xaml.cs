/*
 * Starts a drag-and-drop of a budget detail as an appointment. Pressing the left button records
 * the pointer position. Moving far enough while the button is still pressed asks the
 * caller-supplied CreateAppointmentAction to turn the bound Detalle into an appointment, which is
 * then dragged as a move. Both Detalle and the factory come from outside through dependency
 * properties.
 */
using EvvaRex.Modelos.Shared.PPS;
using EvvaRex.Recursos.Controles.Shared;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvvaRex.Administrativo.Controls.PresupuestoyPlanSepare
{
    /// <summary>
    /// Lógica de interacción para ItemDetallePresupuestoControl.xaml
    /// </summary>
    public partial class ItemDetallePresupuestoControl : UserControl
    {
        public static readonly DependencyProperty DetalleProperty =
            DependencyProperty.Register(
                name: "Detalle",
                propertyType: typeof(PPSDetalle),
                ownerType: typeof(ItemDetallePresupuestoControl));

        public PPSDetalle Detalle
        {
            get { return (PPSDetalle)GetValue(DetalleProperty); }
            set { SetValue(DetalleProperty, value); }
        }

        /// <summary>
        /// Set by the host, this factory decides whether there is anything to drag; returning null
        /// cancels the drag.
        /// </summary>
        public static readonly DependencyProperty CreateAppointmentActionProperty =
            DependencyProperty.Register(
                name: "CreateAppointmentAction",
                propertyType: typeof(Func<object, Appointment>),
                ownerType: typeof(ItemDetallePresupuestoControl));

        public Func<object, Appointment> CreateAppointmentAction
        {
            get { return (Func<object, Appointment>)GetValue(CreateAppointmentActionProperty); }
            set { SetValue(CreateAppointmentActionProperty, value); }
        }

        /// <summary>
        /// Pointer position at left-button press, in root coordinates; each later move is measured
        /// against it to get the drag distance.
        /// </summary>
        public Point StartPoint { get; set; }

        public ItemDetallePresupuestoControl()
        {
            InitializeComponent();
        }

        private void ThisItemDetallePresupuestoControl_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (e.LeftButton == MouseButtonState.Pressed)
            {
                Point position = e.GetPosition(null);
                Vector delta1 = StartPoint - position;

                // Movement beyond the system minimum drag distance on either axis starts a drag,
                // so small jitters during a plain click do not.
                if (e.LeftButton == MouseButtonState.Pressed &&
                    Math.Abs(delta1.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(delta1.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    var detalle = Detalle;

                    if (detalle != null)
                    {
                        if (CreateAppointmentAction != null)
                        {
                            // Detalle is passed typed as object, so the factory has to cast it
                            // itself.
                            var appointment = CreateAppointmentAction(Detalle);

                            if (appointment != null)
                            {
                                DataObject dataObject = new DataObject();
                                // Drop targets must ask for this same format name to get the
                                // appointment back.
                                dataObject.SetData("Appointment", appointment);
                                DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Move);
                            }
                        }
                    }
                }
            }
        }

        private void ThisItemDetallePresupuestoControl_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);

            // Uses the same null-relative coordinates as the move handler, so the subtraction
            // compares like with like.
            StartPoint = e.GetPosition(null);
        }


    }
}
