/*
 * Makes an attached Popup recompute its position whenever its placement target's layout updates,
 * by briefly nudging its placement rectangle while the popup is open.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace EvvaRex.Recursos.Controles.Controls
{
    public class AutoRepositionPopupBehavior : Behavior<Popup>
    {
        public Point StartPoint = new Point(0, 0);
        public Point EndPoint = new Point(0, 0);

        protected override void OnAttached()
        {
            base.OnAttached();
            // The target is read once, at attach time; a PlacementTarget assigned later gets no
            // handler.
            if (AssociatedObject.PlacementTarget != null)
            {
                AssociatedObject.PlacementTarget.LayoutUpdated += OnPopupTargetLayoutUpdated;
            }
        }

        private void OnPopupTargetLayoutUpdated(object sender, System.EventArgs e)
        {
            if (AssociatedObject.IsOpen)
            {
                ResetPopUp();
            }
        }

        public void ResetPopUp()
        {
            System.Random gen = new System.Random();
            Rect rect = AssociatedObject.PlacementRectangle;
            // Two distinct assignments, the second restoring the original rectangle, make the
            // Popup redo its placement while PlacementRectangle ends up unchanged.
            AssociatedObject.PlacementRectangle = new Rect(rect.Left + 1, rect.Top + 1, rect.Size.Width, rect.Size.Height);
            AssociatedObject.PlacementRectangle = rect;
        }
    }
}
