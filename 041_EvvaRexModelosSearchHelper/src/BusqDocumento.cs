/*
 * Sets up a search over billing document headers that is both searched and keyed by
 * StrIdDocumento. The search can optionally be limited to one module. On selection it loads the
 * matching header into Documento and SelectedItem.
 */
using System.Data.Entity;
using System.Linq;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.SearchHelper
{
    public class BusqDocumento : BusquedaBase
    {
        private Merlin_MovimientoDocumentosFacturacion_Enc _Documento;


        public BusqDocumento(EvvaRexEntities dbContext, Modules module)
        {
            db = dbContext;
            SearchField = "StrIdDocumento";
            KeyField = "StrIdDocumento";

            // SearchClass is read from Credentials.Db, not from the passed dbContext, and is null
            // when the table has no rows.
            SearchClass = Credentials.Db.Merlin_MovimientoDocumentosFacturacion_Enc.FirstOrDefault();
            ReturnType = typeof(Merlin_MovimientoDocumentosFacturacion_Enc);
            ImageSource = Imagenes.IMG_Documentos;
            ProcesarModulo(module);
        }

        public void ProcesarModulo(Modules module)
        {
            // A module value of 0 clears the extra filter, while a module whose int value is 3
            // gives the clause text " IntIdModulo = 3 ".
            if (module == 0)
                WhereAdicional = string.Empty;
            else
                WhereAdicional = string.Format(" IntIdModulo = {0} ", (int)module);
        }


        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            // The base selection runs before the lookup, and a key with no matching row leaves
            // Documento and SelectedItem null.
            base.SelectItem(clave, MetodoLLama);
            Documento = ((EvvaRexEntities)db).Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == (string)clave).FirstOrDefault();
            SelectedItem = Documento;
        }


        public Merlin_MovimientoDocumentosFacturacion_Enc Documento
        {
            get { return _Documento; }
            set { SetProperty(ref _Documento, value, "Documento"); }
        }
    }
}
