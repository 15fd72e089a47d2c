using System.Windows;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// As a Freezable placed in resources, this inherits DataContext. Grid columns outside the
    /// visual tree can then bind through Data.
    /// </summary>
    public class DatagridProxy<T> : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return new DatagridProxy<T>();
        }

        public T Data
        {
            get => (T)GetValue(DataProperty);
            set => SetValue(DataProperty, value);
        }

        // Using a DependencyProperty as the backing store for Data.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(T), typeof(DatagridProxy<T>), new UIPropertyMetadata(null));
    }
}
