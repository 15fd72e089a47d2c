/*
 * Builds its own template in code: a Grid holding two ContentPresenters, the first showing Content
 * and the second showing ModalContent above it. Both bind to IsModal on the templated parent, so
 * setting IsModal true disables the first presenter, which keeps its content from input, and shows
 * the overlay; setting it false reverses both.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Shows its Content and, while IsModal, lays ModalContent over it and keeps the content from input.
    /// </summary>
    public class ModalContentPresenter : ContentControl
    {
        public static readonly DependencyProperty ModalContentProperty =
            DependencyProperty.Register("ModalContent", typeof(object), typeof(ModalContentPresenter), new PropertyMetadata(null));

        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(ModalContentPresenter), new PropertyMetadata(false));

        public ModalContentPresenter()
        {
            var grid = new FrameworkElementFactory(typeof(Grid));
            var primary = new FrameworkElementFactory(typeof(ContentPresenter));
            // This presenter binds no Content of its own, so inside the template it shows the
            // control's Content; its IsEnabled is the negation of IsModal.
            primary.SetBinding(IsEnabledProperty, new Binding(nameof(IsModal)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new NotBoolConverter() });
            var modal = new FrameworkElementFactory(typeof(ContentPresenter));
            modal.SetBinding(ContentPresenter.ContentProperty, new Binding(nameof(ModalContent)) { RelativeSource = RelativeSource.TemplatedParent });
            modal.SetBinding(VisibilityProperty, new Binding(nameof(IsModal)) { RelativeSource = RelativeSource.TemplatedParent, Converter = new BooleanToVisibilityConverter() });
            grid.AppendChild(primary);
            // Appended after the primary presenter, so it draws above it in the same Grid cell.
            grid.AppendChild(modal);
            Template = new ControlTemplate(typeof(ModalContentPresenter)) { VisualTree = grid };
        }

        public object ModalContent
        {
            get => GetValue(ModalContentProperty);
            set => SetValue(ModalContentProperty, value);
        }

        public bool IsModal
        {
            get => (bool)GetValue(IsModalProperty);
            set => SetValue(IsModalProperty, value);
        }

        private class NotBoolConverter : IValueConverter
        {
            /// <summary>
            /// A null or non-bool value counts as false and yields true; ConvertBack applies the
            /// same negation.
            /// </summary>
            public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(value is bool b && b);
            public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture) => !(value is bool b && b);
        }
    }
}
