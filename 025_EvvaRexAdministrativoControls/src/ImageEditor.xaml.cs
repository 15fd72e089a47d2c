/*
 * WPF image editor control that passes its Entity and ImageNamePrefix dependency properties to its
 * ImageEditorVM DataContext and keeps the canvas grid sized to the control. On each size change it
 * sets the canvas column and row from the control's size, minus the toolbar and a fixed margin. It
 * then hands both the current and the target canvas dimensions to the view model's Resize.
 */
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.Modelos.Shared.Imagenes;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// Lógica de interacción para ImageEditor.xaml
    /// </summary>
    public partial class ImageEditor : UserControl
    {
        #region Dependency properties and its events
        /// <summary>
        /// The default folder is computed once, when the property is registered, and every instance
        /// shares it. There is no change callback, so StoragePath is not pushed to the view model
        /// here.
        /// </summary>
        public static readonly DependencyProperty StoragePathProperty =
            DependencyProperty.Register("StoragePath", typeof(string), typeof(ImageEditor), new PropertyMetadata(BussinessObjects.FilesBO.FileHelper.DocumentsFolder("Media")));
        public string StoragePath
        {
            get => (string)GetValue(StoragePathProperty);
            set => SetValue(StoragePathProperty, value);
        }

        public static readonly DependencyProperty EntityProperty =
            DependencyProperty.Register("Entity", typeof(ICaptureImages), typeof(ImageEditor), new PropertyMetadata(null, OnEntityChanged));
        public ICaptureImages Entity
        {
            get => (ICaptureImages)GetValue(EntityProperty);
            set => SetValue(EntityProperty, value);
        }
        private static void OnEntityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImageEditor c && c.DataContext is ImageEditorVM vm)
                vm.Entity = c.Entity;
        }
        /// <summary>
        /// The default EvvaRexImage prefix never triggers the callback, so the view model only
        /// receives a prefix that is set explicitly.
        /// </summary>
        public static readonly DependencyProperty ImageNamePrefixProperty =
            DependencyProperty.Register("ImageNamePrefix", typeof(string), typeof(ImageEditor), new PropertyMetadata("EvvaRexImage", OnImageNamePrefixChanged));
        public string ImageNamePrefix
        {
            get => (string)GetValue(ImageNamePrefixProperty);
            set => SetValue(ImageNamePrefixProperty, value);
        }
        private static void OnImageNamePrefixChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ImageEditor c && c.DataContext is ImageEditorVM vm)
                vm.ImagePrefixName = c.ImageNamePrefix;
        }
        #endregion

        #region Graphical elements events
        /// <summary>
        /// Example: an 800 by 600 control with a 40-high toolbar gives a column of 775 and a row of
        /// 535. Resize gets the canvas size from the last layout pass, then height 535 before width
        /// 775. Nothing happens until the DataContext is an ImageEditorVM.
        /// </summary>
        private void This_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var cb = DataContext as ImageEditorVM;
            if (cb != null)
            {
                var margin = 25;
                CanvasCol.Width = new GridLength(ActualWidth - margin);

                CanvasRow.Height = new GridLength(ActualHeight - StkToolBar.ActualHeight - margin);

                cb.Resize(ImgCanvas.ActualWidth, ImgCanvas.ActualHeight, ActualHeight - StkToolBar.ActualHeight - margin, ActualWidth - margin);
            }
        }
        #endregion
        public ImageEditor()
        {
            InitializeComponent();

        }
    }
}
