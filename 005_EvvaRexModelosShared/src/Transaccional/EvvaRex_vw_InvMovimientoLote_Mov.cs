/*
 * Holds one inventory lot movement as flat data: lot id and code, quantity, movement description,
 * document id and date, concept id and generating user. Each setter forwards its backing field by
 * reference to BaseModel's SetProperty, and the members carry no validation or dependency on one
 * another.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_InvMovimientoLote_Mov : BaseModel
    {
        #region Campos
        /// <summary>
        /// Non-nullable, like _NumIdConcepto, so it reads 0 until set.
        /// </summary>
        private decimal _IdLote;
        private string _CodigoLote;
        /// <summary>
        /// Nullable, so a row with no quantity reads null, not 0. Adding quantities with + returns
        /// null as soon as one of them is null: 5m + null is null. LINQ Sum over decimal? skips
        /// nulls instead.
        /// </summary>
        private decimal? _Cantidad;
        private string _StrDescripcionMovimientoInv;
        private DateTime? _DatFechaDocumento;
        private string _StrIdDocumento;
        private decimal _NumIdConcepto;
        private string _StrUsuarioGenera;
        #endregion
        #region Propiedades
        public decimal IdLote
        {
            get { return _IdLote; }
            set { this.SetProperty(ref _IdLote, value); }
        }

        public string CodigoLote
        {
            get { return _CodigoLote; }
            set { this.SetProperty(ref _CodigoLote, value); }
        }

        public decimal? Cantidad
        {
            get { return _Cantidad; }
            set { this.SetProperty(ref _Cantidad, value); }
        }

        public string StrDescripcionMovimientoInv
        {
            get { return _StrDescripcionMovimientoInv; }
            set { this.SetProperty(ref _StrDescripcionMovimientoInv, value); }
        }

        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { this.SetProperty(ref _DatFechaDocumento, value); }
        }

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { this.SetProperty(ref _NumIdConcepto, value); }
        }

        public string StrUsuarioGenera
        {
            get { return _StrUsuarioGenera; }
            set { this.SetProperty(ref _StrUsuarioGenera, value); }
        }

        #endregion
    }
}
