using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Extensions
{
    public class ToolTipLine : BaseModel
    {
        /// <summary>
        /// Each line starts at font size 15 until a caller sets otherwise.
        /// </summary>
        public ToolTipLine()
        {
            FontSize = 15;
        }
        /// <summary>
        /// Setters go through SetProperty so bound views get change notifications.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        private string _Categoria;
        public string Categoria
        {
            get { return _Categoria; }
            set { SetProperty(ref _Categoria, value); }
        }
        private string _Value;
        public string Value
        {
            get { return _Value; }
            set { SetProperty(ref _Value, value); }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }

        private double _FontSize;
        public double FontSize
        {
            get { return _FontSize; }
            set { SetProperty(ref _FontSize, value); }
        }

        /// <summary>
        /// Read by the tooltip layout to decide whether the line spans a single column.
        /// </summary>
        private bool _SingleColumn;
        public bool SingleColumn
        {
            get { return _SingleColumn; }
            set { SetProperty(ref _SingleColumn, value); }
        }


        /// <summary>
        /// A line written as its parts (a format mark, a quantity or amount, a unit, a text ...),
        /// shown one after another.
        /// </summary>
        public ToolTipLine(params string[] partes) : this()
        {
            Value = string.Concat(partes);
        }

        /// <summary>
        /// A line that spans the whole tooltip, cut at the given number of characters.
        /// </summary>
        public ToolTipLine(string texto, int ancho) : this()
        {
            Value = texto.Length > ancho ? texto.Substring(0, ancho) : texto;
            SingleColumn = true;
        }
    }
}
