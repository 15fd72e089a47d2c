/*
 * Holds one row of a discount list: the list id, the billing-concept id, an optional discount
 * percentage, audit fields, and a navigation object for the parent list. Values are written
 * through BaseModel.SetProperty. SQLite.Ignore keeps the navigation property out of sqlite-net
 * mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListaDescuentosdetalle : BaseModel

    {
        /// <summary>
        /// Discount and concept ids are decimal, while the list id is an int. The concept appears
        /// only as NumIdConcepto; this class has no navigation object for it.
        /// </summary>
        private decimal _NumIdDescuento;
        private int _IntIdlista;
        private decimal _NumIdConcepto;
        private string _StrUsuariocrea;
        private DateTime _DatFechacrea;
        private string _StrusuarioModifica;
        private Nullable<DateTime> _DatFechaModifica;
        private Nullable<decimal> _NumPorcentajeDescuento;
        private Merlin_ListasDescuentos _Merlin_ListasDescuentos;

        public decimal NumIdDescuento
        {
            get
            {
                return _NumIdDescuento;
            }

            set
            {
                SetProperty<decimal>(ref this._NumIdDescuento, value, "NumIdDescuento");
            }
        }

        public int IntIdlista
        {
            get
            {
                return _IntIdlista;
            }

            set
            {
                SetProperty<int>(ref this._IntIdlista, value, "IntIdlista");
            }
        }

        public decimal NumIdConcepto
        {
            get
            {
                return _NumIdConcepto;
            }

            set
            {
                SetProperty<decimal>(ref this._NumIdConcepto, value, "NumIdConcepto");
            }
        }


        /// <summary>
        /// The audit properties keep the spellings StrUsuariocrea, DatFechacrea and
        /// StrusuarioModifica. DatFechacrea reads as DateTime.MinValue until it is set.
        /// </summary>
        public string StrUsuariocrea
        {
            get
            {
                return _StrUsuariocrea;
            }

            set
            {
                SetProperty<string>(ref this._StrUsuariocrea, value, "StrUsuariocrea");
            }
        }


        public DateTime DatFechacrea
        {
            get
            {
                return _DatFechacrea;
            }

            set
            {
                SetProperty<DateTime>(ref this._DatFechacrea, value, "DatFechacrea");
            }
        }


        public string StrusuarioModifica
        {
            get
            {
                return _StrusuarioModifica;
            }

            set
            {
                SetProperty<string>(ref this._StrusuarioModifica, value, "StrusuarioModifica");
            }
        }


        public Nullable<DateTime> DatFechaModifica
        {
            get
            {
                return _DatFechaModifica;
            }

            set
            {
                SetProperty<Nullable<DateTime>>(ref this._DatFechaModifica, value, "DatFechaModifica");
            }
        }


        /// <summary>
        /// Nullable, so a row can exist with no percentage. This class does not fix the scale, for
        /// example whether 10 means ten percent.
        /// </summary>
        public Nullable<decimal> NumPorcentajeDescuento
        {
            get
            {
                return _NumPorcentajeDescuento;
            }

            set
            {
                SetProperty<Nullable<decimal>>(ref this._NumPorcentajeDescuento, value, "NumPorcentajeDescuento");
            }
        }


          /// <summary>
          /// Parent list, independent of IntIdlista: assigning one does not change the other. It is
          /// ignored by sqlite-net and not set in any constructor, so it starts null.
          /// </summary>
          [SQLite.Ignore]
        public virtual Merlin_ListasDescuentos Merlin_ListasDescuentos
        {
            get
            {
                return _Merlin_ListasDescuentos;
            }

            set
            {
                SetProperty<Merlin_ListasDescuentos>(ref this._Merlin_ListasDescuentos, value, "Merlin_ListasDescuentos");
            }
        }
    }

}
