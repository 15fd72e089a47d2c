using System.Linq;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Company settings that are not columns of Merlin_ParametrosEmpresa. StrDummieDoc, IntIdMoneda
    /// and IdItemAjusteAlPeso name company or flex parameters (callers read them by nameof).
    /// </summary>
    public class OtrosParametrosEmpresa
    {
        /// <summary>
        /// Id of the temporary document type; 0 until DummiePresente finds or creates it.
        /// </summary>
        public int DummieDocId { get; set; }

        public string StrDummieDoc { get; set; }

        public int IntIdMoneda { get; set; }

        public decimal? IdItemAjusteAlPeso { get; set; }

        private int? _ListaPreciosDelSistema;

        /// <summary>
        /// The price list marked BitListaSistema, read once.
        /// </summary>
        public int ListaPreciosDelSistema
        {
            get
            {
                if (_ListaPreciosDelSistema == null)
                {
                    using (var db = Credentials.DbNoDetectChanges)
                        _ListaPreciosDelSistema = db.Merlin_ListasPrecios.Where(x => x.BitListaSistema).Select(x => x.IntIdLista).FirstOrDefault();
                }
                return _ListaPreciosDelSistema.Value;
            }
        }
    }
}
