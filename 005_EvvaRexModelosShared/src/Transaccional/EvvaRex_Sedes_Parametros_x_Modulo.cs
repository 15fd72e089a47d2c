/*
 * A SQLite-net model for one row that joins IdSede and IntIdmodulo, with optional document and
 * company ids. Setters go through BaseModel's SetProperty. Three object references, all marked
 * Ignore, can carry the related sede, document type and module in memory. There is no constructor,
 * so those references start as null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public partial class EvvaRex_Sedes_Parametros_x_Modulo : BaseModel
    {

        #region Declaraciones

        private IEasySearchParms _QuickSearchParms;
        private int _IdSede;
        private int _IntIdmodulo;
        private Nullable<int> _IntIdDocumento;
        private Nullable<int> _IntIdEmpresa;
        private EvvaRex_Sedes _EvvaRex_Sedes;
        private Merlin_TiposDocumentos _Merlin_TiposDocumentos;
        private Merlin_Modulos _Merlin_Modulos;
        #endregion Declaraciones

        #region Propiedades

        /// <summary>
        /// Like the other models this property carries Ignore, so SQLite-net does not treat it as a
        /// column candidate of an interface type.
        /// </summary>
        [Ignore]
        public IEasySearchParms QuickSearchParms
        {
            get { return _QuickSearchParms; }
            set { SetProperty(ref _QuickSearchParms, value); }
        }

        /// <summary>
        /// IdSede and IntIdmodulo are non-nullable ints and default to 0 on a new instance.
        /// IntIdDocumento and IntIdEmpresa can hold null.
        /// </summary>
        public int IdSede
        {
            get { return _IdSede; }
            set { SetProperty(ref _IdSede, value); }
        }

        public int IntIdmodulo
        {
            get { return _IntIdmodulo; }
            set { SetProperty(ref _IntIdmodulo, value); }
        }

        /// <summary>
        /// Null here means no document is given for the row, which the nullable type allows where
        /// the sede and module ids do not.
        /// </summary>
        public Nullable<int> IntIdDocumento
        {
            get { return _IntIdDocumento; }
            set { SetProperty(ref _IntIdDocumento, value); }
        }

        public Nullable<int> IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            set { SetProperty(ref _IntIdEmpresa, value); }
        }

        /// <summary>
        /// None of these references is kept in step with the id columns above. Setting
        /// EvvaRex_Sedes does not change IdSede, and the reverse holds too.
        /// </summary>
        [Ignore]
        public virtual EvvaRex_Sedes EvvaRex_Sedes
        {
            get { return _EvvaRex_Sedes; }
            set { SetProperty(ref _EvvaRex_Sedes, value); }
        }

        [Ignore]
        public virtual Merlin_TiposDocumentos Merlin_TiposDocumentos
        {
            get { return _Merlin_TiposDocumentos; }
            set { SetProperty(ref _Merlin_TiposDocumentos, value); }
        }

        [Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }

        #endregion Propiedades
    }
}
