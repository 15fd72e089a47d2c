/*
 * Holds item filter choices over four levels (class, line, group and item), each with an "all"
 * flag and a chosen record, plus a tax choice. The GetScript methods turn each level into a SQL
 * condition to append to a query. A level adds nothing when its flag is on or its choice is null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class FiltroItems : BaseModel
    {
        public FiltroItems()
        {
            Init();
        }


        /// <summary>
        /// The defaults cover all classes, lines and groups, but not all items. With no Item
        /// chosen, the item condition is still empty, so a fresh filter adds no condition at all.
        /// Init does not clear earlier choices.
        /// </summary>
        public void Init() 
        {
            TodosLosItems = false;
            TodosLosGrupos = true;
            TodasLasLineas = true;
            TodasLasClases = true;

        }

        private bool _TodasLasClases;
        public bool TodasLasClases
        {
            get { return _TodasLasClases; }
            set { SetProperty(ref _TodasLasClases, value); }
        }


        private bool _TodasLasLineas;
        public bool TodasLasLineas
        {
            get { return _TodasLasLineas; }
            set { SetProperty(ref _TodasLasLineas, value); }
        }

        private bool _TodosLosGrupos;
        public bool TodosLosGrupos
        {
            get { return _TodosLosGrupos; }
            set { SetProperty(ref _TodosLosGrupos, value); }
        }


        private bool _TodosLosItems;
        public bool TodosLosItems
        {
            get { return _TodosLosItems; }
            set 
            { 
                SetProperty(ref _TodosLosItems, value);
                // Turning all items on drops the chosen item, and turning it off does not bring it
                // back. The other levels keep their choice when their flag changes.
                if (value) Item = null;
            }
        }

        private Merlin_ConceptosFacturacion _Item;
        public Merlin_ConceptosFacturacion Item
        {
            get { return _Item; }
            set { SetProperty(ref _Item, value); }
        }


        private Merlin_ConceptosFacturacion_Grupos _Grupo;
        public Merlin_ConceptosFacturacion_Grupos Grupo
        {
            get { return _Grupo; }
            set { SetProperty(ref _Grupo, value); }
        }

        private Merlin_ConceptosFacturacion_Lineas _Linea;
        public Merlin_ConceptosFacturacion_Lineas Linea
        {
            get { return _Linea; }
            set { SetProperty(ref _Linea, value); }
        }

        private Merlin_ConceptosFacturacion_Clases _Clase;
        public Merlin_ConceptosFacturacion_Clases Clase
        {
            get { return _Clase; }
            set { SetProperty(ref _Clase, value); }
        }


        /// <summary>
        /// SQL conditions on the inventory views (columns NumIdClaseProducto, NumIdLineaProducto,
        /// NumIdGrupoProducto, NumIdConcepto), each with its leading "and"; empty when the level takes
        /// all or has nothing chosen.
        /// </summary>
        public string GetScriptFiltroClaseProducto() => TodasLasClases || Clase == null ? string.Empty : $" and NumIdClaseProducto = {Clase.NumIdClaseProducto:0}";
        /// <summary>
        /// For example, line id 12 with TodasLasLineas off gives " and NumIdLineaProducto = 12".
        /// The :0 format writes no decimals.
        /// </summary>
        public string GetScriptFiltroLineaProducto() => TodasLasLineas || Linea == null ? string.Empty : $" and NumIdLineaProducto = {Linea.NumIdLineaProducto:0}";
        public string GetScriptFiltroGrupoProducto() => TodosLosGrupos || Grupo == null ? string.Empty : $" and NumIdGrupoProducto = {Grupo.NumIdGrupoProducto:0}";
        public string GetScriptFiltroItem() => TodosLosItems || Item == null ? string.Empty : $" and NumIdConcepto = {Item.NumIdConcepto:0}";

        private ImpuestoItem _Impuesto;
        /// <summary>
        /// The sales tax the items must carry; null takes every tax.
        /// </summary>
        public ImpuestoItem Impuesto
        {
            get { return _Impuesto; }
            set { SetProperty(ref _Impuesto, value); }
        }
    }
}
