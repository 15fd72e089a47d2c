/*
 * Holds one row of a commission list: the list id and the billing-concept id it belongs to, an
 * optional fixed commission value, an optional percentage, audit fields for creation and change,
 * and navigation objects for the concept and the list. Each property is written through
 * BaseModel.SetProperty. The two navigation properties carry SQLite.Ignore, so sqlite-net maps
 * only the scalar columns.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ListaComisionesdetalle : BaseModel

    {
        /// <summary>
        /// NumIdComision and NumIdConcepto are decimal ids, while IntIdlista is an int. The id
        /// fields and the navigation objects are independent: setting Merlin_ListasComisiones does
        /// not update IntIdlista, and setting IntIdlista does not update the navigation object.
        /// </summary>
        private decimal _NumIdComision;
        private int _IntIdlista;
        private decimal _NumIdConcepto;
        private string _StrUsuariocrea;
        private DateTime _DatFechacrea;
        private string _StrusuarioModifica;
        private Nullable<DateTime> _DatFechaModifica;
        private Nullable<decimal> _NumValorComision;
        private Nullable<decimal> _NumPorcentajeComision;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_ListasComisiones _Merlin_ListasComisiones;

        public decimal NumIdComision
        {
            get
            {
                return _NumIdComision;
            }

            set
            {
                SetProperty<decimal>(ref this._NumIdComision, value, "NumIdComision");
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
        /// The audit names are spelled with this class's own casing: StrUsuariocrea, DatFechacrea
        /// and StrusuarioModifica. Merlin_ListasComisiones spells them differently, so any lookup
        /// by name must use the exact spelling of each class.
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
        /// Both amount fields are nullable. Nothing here requires one of them or forbids having
        /// both. Null means no value was recorded, which is not the same as zero.
        /// </summary>
        public Nullable<decimal> NumValorComision
        {
            get
            {
                return _NumValorComision;
            }

            set
            {
                SetProperty<Nullable<decimal>>(ref this._NumValorComision, value, "NumValorComision");
            }
        }


        public Nullable<decimal> NumPorcentajeComision
        {
            get
            {
                return _NumPorcentajeComision;
            }

            set
            {
                SetProperty<Nullable<decimal>>(ref this._NumPorcentajeComision, value, "NumPorcentajeComision");
            }
        }


          /// <summary>
          /// This navigation property has no constructor assignment and is not mapped by
          /// sqlite-net, so it stays null until code assigns it.
          /// </summary>
          [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get
            {
                return _Merlin_ConceptosFacturacion;
            }

            set
            {
                SetProperty<Merlin_ConceptosFacturacion>(ref this._Merlin_ConceptosFacturacion, value, "Merlin_ConceptosFacturacion");
            }
        }


          /// <summary>
          /// Parent list. It agrees with IntIdlista only if code sets both.
          /// </summary>
          [SQLite.Ignore]
        public virtual Merlin_ListasComisiones Merlin_ListasComisiones
        {
            get
            {
                return _Merlin_ListasComisiones;
            }

            set
            {
                SetProperty<Merlin_ListasComisiones>(ref this._Merlin_ListasComisiones, value, "Merlin_ListasComisiones");
            }
        }
    }

}
