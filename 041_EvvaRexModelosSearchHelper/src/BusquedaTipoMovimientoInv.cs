/*
 * Searches inventory movement types by description, narrowed to one direction of movement. The
 * direction enum is translated to the single-letter code stored in StrSentido and written into
 * WhereAdicional. SelectItem reloads the chosen type by its int key into TipoMovimiento and
 * SelectedItem.
 */
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using System.Linq;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusquedaTipoMovimientoInv : BusquedaBase
    {
        #region Campos
        private Merlin_INV_TipoMovimiento _TipoMovimiento;
        #endregion

        #region Constructores
        public BusquedaTipoMovimientoInv(EvvaRexEntities dbContext, Shared.Enums.SentidoMovinventario TipomovInv)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_SentidoTipoMovimientoMasMenos;
            SearchField = "StrDescripcionMovimientoInv";
            KeyField = "IntIdMovimientoInv";
            SearchClass = Credentials.Db.Merlin_INV_TipoMovimiento.FirstOrDefault();
            ReturnType = typeof(Merlin_INV_TipoMovimiento);
            ProcesarTipoMovimientoInv(TipomovInv);
        }
        #endregion

        #region Metodos Principales
        public void ProcesarTipoMovimientoInv(Shared.Enums.SentidoMovinventario tipo)
        {
            string SentidoTxt = string.Empty;
         
            switch (tipo)
            {
                case Shared.Enums.SentidoMovinventario.Entradas:
                    SentidoTxt = "I";
                    break;
                case Shared.Enums.SentidoMovinventario.Salidas:
                    SentidoTxt = "O";
                    break;
                case Shared.Enums.SentidoMovinventario.Traslados:
                    SentidoTxt = "T";
                    break;
                default:
                    SentidoTxt = "";
                    break;
            }


            if (tipo == Shared.Enums.SentidoMovinventario.Todos)
            {
                WhereAdicional = string.Empty;
            }
            else
            {
                WhereAdicional = string.Format("StrSentido= '{0}'", SentidoTxt.Trim());
            }
        }

        #endregion

        #region ItemsMethods

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);
            // Clearing both keeps TipoMovimiento and SelectedItem in step when the selection is
            // removed.
            if (clave == null)
            {
                SelectedItem = null;
                TipoMovimiento = null;
            }
            else
            {
                // clave is unboxed as int, and a key with no row leaves both properties null.
                TipoMovimiento = ((EvvaRexEntities)db).Merlin_INV_TipoMovimiento.Where(x => x.IntIdMovimientoInv == (int)clave).FirstOrDefault();
                SelectedItem = TipoMovimiento;
            }
        }
        #endregion

        #region Propiedades

        public Merlin_INV_TipoMovimiento TipoMovimiento
        {
            get { return _TipoMovimiento; }
            set { SetProperty(ref _TipoMovimiento, value); }
        }

        #endregion

    }

}
