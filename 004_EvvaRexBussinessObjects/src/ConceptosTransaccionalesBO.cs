/*
 * Finds the default transactional concept for a counterpart contract and a concept type. For CxC
 * and CxP it reads the concept straight from the contract's navigation properties, with no query.
 * For the other-income, other-expense and advance types it queries the shared context for the
 * concept carrying the matching default flag and transaction-type id. The context is held in a
 * lazily filled static field that every caller shares.
 */
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System.Linq;

namespace EvvaRex.BussinessObjects
{
    public static class ConceptosTransaccionalesBO
    {
        private static EvvaRexEntities _db;
        /// <summary>
        /// The first read fills the static field from Credentials.Db and later reads reuse it.
        /// Because the field is static, the setter replaces the context for every caller of this
        /// class.
        /// </summary>
        public static EvvaRexEntities db
        {
            get
            {
                if (_db == null)
                    _db = Credentials.Db;
                return _db;
            }

            set
            {
                _db = value;
            }
        }

        /// <summary>
        /// Converts the text with TipoConceptoTransToEnum and delegates, so both overloads share
        /// one mapping.
        /// </summary>
        public static Merlin_ConceptosTransaccionales GetDefault(string Tipo, Merlin_Contratos Tercero)
        {
            return GetDefault(Tipo.TipoConceptoTransToEnum(), Tercero);
        }
        public static Merlin_ConceptosTransaccionales GetDefault(TipoConceptoTransaccional Tipo, Merlin_Contratos Tercero)
        {
            Merlin_ConceptosTransaccionales ret = null;
            // AnticiposConsumoInv, and any enum value not listed here, return null.
            switch (Tipo)
            {
                case TipoConceptoTransaccional.CxC:
                    ret = Tercero.Merlin_ConceptosTransaccionales;
                    break;

                case TipoConceptoTransaccional.CxP:
                    ret = Tercero.Merlin_ConceptosTransaccionales1;
                    break;

                case TipoConceptoTransaccional.OtrosIngresosCxC:
                    // These four queries differ only in the flag they test (BitDefaultOtrosIngEgr
                    // or BitDefaultAnticipos) and the type id they filter on (1 or 2). First()
                    // throws InvalidOperationException when no concept matches. With several
                    // matches and no ordering, the row the database returns first wins.
                    ret = (from c in db.Merlin_ConceptosTransaccionales
                           where c.BitDefaultOtrosIngEgr == true && c.Merlin_ConceptosTransaccionales_Tipos.IntIdTipoTransaccion == 1
                           select c).First();
                    break;

                case TipoConceptoTransaccional.OtrosEgresosCxC:
                    ret = (from c in db.Merlin_ConceptosTransaccionales
                           where c.BitDefaultOtrosIngEgr == true && c.Merlin_ConceptosTransaccionales_Tipos.IntIdTipoTransaccion == 2
                           select c).First();
                    break;

                case TipoConceptoTransaccional.AnticiposRecibidos:
                    ret = (from c in db.Merlin_ConceptosTransaccionales
                           where c.BitDefaultAnticipos == true && c.Merlin_ConceptosTransaccionales_Tipos.IntIdTipoTransaccion == 1
                           select c).First();
                    break;

                case TipoConceptoTransaccional.AnticiposAplicados:
                    ret = (from c in db.Merlin_ConceptosTransaccionales
                           where c.BitDefaultAnticipos == true && c.Merlin_ConceptosTransaccionales_Tipos.IntIdTipoTransaccion == 2
                           select c).First();
                    break;

                case TipoConceptoTransaccional.AnticiposConsumoInv:
                    ret = null;
                    break;

            }
            return ret;
        }
    }
}
