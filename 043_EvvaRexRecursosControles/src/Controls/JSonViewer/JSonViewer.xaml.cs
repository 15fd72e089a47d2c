/*
 * Shows a JSON string as a WPF tree and offers two clipboard copies. Setting JSonText parses the
 * text with JsonObjectTree.Parse, clears the TreeView and rebuilds it recursively, with one item
 * per JsonObject and its Text as the header. One command copies the raw JSonText. The other walks
 * the built tree depth-first and writes it as indented text, using the fields __PrintData and
 * __Indent, which are reset at the start of every copy.
 */
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Modelos.Base;
using System.Windows;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Recursos.Controles.Controls.JSonViewer
{
    using Newtonsoft.Json;

    /// <summary>
    /// Interaction logic for JSonViewer.xaml.
    /// </summary>
    public partial class JSonViewer : UserControl
    {
        /// <summary>
        /// Indentation prefix for the line ImprimirNodo is writing; it grows by __IndentStep per
        /// level and shrinks again on the way back up.
        /// </summary>
        private string __Indent { get; set; } = string.Empty;
        /// <summary>
        /// Text accumulated by ImprimirNodo during one ExecuteCopiar call; it is emptied before
        /// each walk so earlier copies do not leak in.
        /// </summary>
        private string __PrintData { get; set; } = string.Empty;

        private string __IndentStep = "__";

        #region Constructores

        public JSonViewer()
        {
            // The commands are created before InitializeComponent so XAML bindings resolved while
            // loading find non-null commands, since these plain properties raise no change
            // notification.
            CopiarCommand = new DelegateCommand(ExecuteCopiar, CanExecuteCopiar, Key.Escape);
            CopyJsonCommand = new DelegateCommand(ExecuteCopyJson, CanExecuteCopyJson, Key.Escape);
            InitializeComponent();
        }

        #endregion Constructores
        #region Properties

        public string JSonText
        {
            get { return (string)GetValue(JSonTextProperty); }
            set { SetValue(JSonTextProperty, value); }
        }

        // Using a DependencyProperty as the backing store for JSonText.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty JSonTextProperty =
            DependencyProperty.Register("JSonText", typeof(string), typeof(JSonViewer), new PropertyMetadata(null, OnJsonTextChanged));

        #endregion Public Properties
        #region Private Methods

        private static void OnJsonTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as JSonViewer;
            // When JSonText becomes null the callback does nothing, so the tree built from the
            // previous text stays on screen.
            if (control != null && control.JSonText != null)
            {
                // Parse the Json
                var jsonTree = JsonObjectTree.Parse(control.JSonText);

                // Visualize the tree
                control.VisualizeJSonTree(jsonTree);
            }
        }

        private void VisualizeJSonTree(JsonObjectTree tree)
        {
            // Remove previous node(s)
            JSonTree.Items.Clear();

            // Add the top-level node
            AddNode(JSonTree.Items, tree.Root);

            var root = GetRootNode();
        }

        /// <summary>
        /// Adds an item for the object with its Text as header, then calls itself for every field
        /// with the new item's Items as target, so the TreeView nests exactly as deep as the
        /// JsonObject does.
        /// </summary>
        private void AddNode(ItemCollection nodes, JsonObject jsonObject)
        {
            // Add node
            var node = new JsonViewerTreeNode(jsonObject);
            int index = nodes.Add(node);

            // Fill the header
            node.Header = jsonObject.Text;

            // Add all fields
            foreach (var field in jsonObject.Fields)
            {
                AddNode(node.Items, field as JsonObject);
            }
        }

        private JsonViewerTreeNode GetRootNode()
        {
            if (JSonTree.Items.Count > 0)
                return (JsonViewerTreeNode)JSonTree.Items[0];
            else
                return null;
        }
        #endregion Private Methods

        #region Copiar JSon
        /// <summary>
        /// Comando para copiar el JSon.
        /// </summary>
        public DelegateCommand CopyJsonCommand { get; set; }
        public bool CanExecuteCopyJson(object p)
        {
            return true;
        }
        /// <summary>
        /// Copies the JSonText string as it was set, independent of what the tree shows.
        /// </summary>
        public void ExecuteCopyJson(object p)
        {
            Clipboard.SetData(DataFormats.Text, JSonText);
        }
        #endregion Copiar JSon
        #region Copiar JSonEnvevido
        public DelegateCommand CopiarCommand { get; set; }

        public bool CanExecuteCopiar(object p)
        {
            return true;
        }
        public void ExecuteCopiar(object p)
        {
            // With nothing displayed the clipboard is left untouched.
            if (JSonTree.Items.Count == 0)
                return;

            this.__PrintData = string.Empty;
            this.__Indent = string.Empty;

            this.ImprimirNodo((TreeViewItem)JSonTree.Items[0]);
            Clipboard.SetData(DataFormats.Text, __PrintData);
        }

        /// <summary>
        /// Pre-order walk: writes the header with the current indent, then for items with children
        /// adds one step, prints each child and removes that step again; a root "a" whose child "b"
        /// holds "c" yields "a\n__b\n____c\n".
        /// </summary>
        private void ImprimirNodo(TreeViewItem node)
        {
            if (node.Items.Count == 0)
            {
                this.__PrintData += this.__Indent + node.Header.ToString() + "\n";
            }
            else
            {
                this.__PrintData += this.__Indent + node.Header.ToString() + "\n";
                this.__Indent += this.__IndentStep;
                foreach (TreeViewItem childNode in node.Items)
                {
                    this.ImprimirNodo(childNode);
                }

                // Cutting exactly __IndentStep.Length characters restores this level's indent, so
                // following siblings line up with each other.
                this.__Indent = this.__Indent.Substring(0, this.__Indent.Length - this.__IndentStep.Length);
            }
        }

        #endregion Copiar JSonEnvevido
    }
}
