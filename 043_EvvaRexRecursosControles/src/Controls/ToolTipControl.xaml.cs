/*
 * Shows a closable tooltip made of a title and a list of detail lines, all taken from one
 * collection of strings. Assigning ToolTipInfo takes its first string as ToolTipTitle, removes
 * that string from the collection and exposes what remains as ToolTipDetail. ShowToolTip controls
 * whether the tooltip shows, and the close command sets it to false.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Modelos.Base;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for ToolTipControl.xaml
    /// </summary>
    public partial class ToolTipControl : UserControl
    {
        /// <summary>
        /// False by default; the close command is the only code here that changes it.
        /// </summary>
        public static readonly DependencyProperty ShowToolTipProperty = DependencyProperty.Register("ShowToolTip", typeof(bool), typeof(ToolTipControl), new PropertyMetadata(false));
        public bool ShowToolTip
        {
            get
            {
                return (bool)GetValue(ShowToolTipProperty);
            }
            set
            {
                SetValue(ShowToolTipProperty, value);
            }
        }

        
        /// <summary>
        /// Only assigning a new instance splits it; strings added to the same collection later are
        /// not moved into the title.
        /// </summary>
        public static readonly DependencyProperty ToolTipInfoProperty = DependencyProperty.Register("ToolTipInfo" , typeof(System.Collections.ObjectModel.ObservableCollection<string>) , typeof(ToolTipControl) , new PropertyMetadata(null , OnToolTipInfoChanged));
        public System.Collections.ObjectModel.ObservableCollection<string> ToolTipInfo
        {
            get
            {
                return (System.Collections.ObjectModel.ObservableCollection<string>)GetValue(ToolTipInfoProperty);
            }
            set
            {
                SetValue(ToolTipInfoProperty , value);
            }
        }

        /// <summary>
        /// Changes the caller's collection: after the split, ToolTipInfo and ToolTipDetail are the
        /// same instance, without the title. Example: ["Error", "a", "b"] gives title "Error" and
        /// detail ["a", "b"]. A null or empty collection leaves the title and detail unchanged.
        /// </summary>
        private static void OnToolTipInfoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ToolTipControl senderControl = d as ToolTipControl;
            if (senderControl != null)
            {
                if (senderControl.ToolTipInfo != null && senderControl.ToolTipInfo.Count > 0)
                {
                    senderControl.ToolTipTitle = senderControl.ToolTipInfo.First();
                    senderControl.ToolTipInfo.Remove(senderControl.ToolTipInfo.First());
                    senderControl.ToolTipDetail = senderControl.ToolTipInfo;
                }
            }
        }

        /// <summary>
        /// Set by OnToolTipInfoChanged to the ToolTipInfo instance itself, not to a copy.
        /// </summary>
        public static readonly DependencyProperty ToolTipDetailProperty = DependencyProperty.Register("ToolTipDetail", typeof(System.Collections.ObjectModel.ObservableCollection<string>), typeof(ToolTipControl), new PropertyMetadata(null));
        public System.Collections.ObjectModel.ObservableCollection<string> ToolTipDetail
        {
            get
            {
                return (System.Collections.ObjectModel.ObservableCollection<string>)GetValue(ToolTipDetailProperty);
            }
            set
            {
                SetValue(ToolTipDetailProperty, value);
            }
        }

        
        /// <summary>
        /// First string of the last non-empty ToolTipInfo assigned.
        /// </summary>
        public static readonly DependencyProperty ToolTipTitleProperty = DependencyProperty.Register("ToolTipTitle" , typeof(string) , typeof(ToolTipControl) , new PropertyMetadata(null));
        public string ToolTipTitle
        {
            get
            {
                return (string)GetValue(ToolTipTitleProperty);
            }
            set
            {
                SetValue(ToolTipTitleProperty , value);
            }
        }

		public DelegateCommand CerrarToolTipCommand { get; set; }
        public bool CanExecuteCerrarToolTip(object p)
		{
			return true;
		}

		/// <summary>
		/// Only hides the tooltip; the title and detail are kept.
		/// </summary>
		public void ExecuteCerrarToolTip(object p)
		{
			this.ShowToolTip = false;
		}

		/// <summary>
		/// The close command is created before InitializeComponent, so it already exists while the
		/// XAML is loaded.
		/// </summary>
		public ToolTipControl()
        {
            CerrarToolTipCommand = new DelegateCommand(ExecuteCerrarToolTip, CanExecuteCerrarToolTip, System.Windows.Input.Key.Escape);
            InitializeComponent();
        }
    }
}
