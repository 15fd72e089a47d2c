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


    }
}
