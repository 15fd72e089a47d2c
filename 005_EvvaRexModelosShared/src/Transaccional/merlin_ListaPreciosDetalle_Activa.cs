/*
 * Holds an active price entry: list id, billing-concept id and price id, the billing value and the
 * activation date. It has navigation objects for the concept, the price detail row and the price
 * list. Unlike the other detail rows, its value and date are non-nullable. The three navigation
 * properties are ignored by sqlite-net and start null.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class merlin_ListaPreciosDetalle_Activa : BaseModel

    {
        private int _IntIdLista;
        private decimal _NumIdConcepto;
        private decimal _NumIdPrecio;
        private decimal _NumValorFacturacion;
        private DateTime _DatFechaActivacion;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_ListaPreciosdetalle _Merlin_ListaPreciosdetalle;
        private Merlin_ListasPrecios _Merlin_ListasPrecios;

        public int IntIdLista
        {
            get
            {
                return _IntIdLista;
            }

            set
            {
                SetProperty<int>(ref this._IntIdLista, value, "IntIdLista");
            }
        }

        /// <summary>
        /// NumIdConcepto and NumIdPrecio are decimal, while IntIdLista is an int. They are stored
        /// apart from the navigation objects, so the two sides can disagree unless the caller keeps
        /// them in step.
        /// </summary>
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


        public decimal NumIdPrecio
        {
            get
            {
                return _NumIdPrecio;
            }

            set
            {
                SetProperty<decimal>(ref this._NumIdPrecio, value, "NumIdPrecio");
            }
        }


        /// <summary>
        /// Non-nullable: an unset value reads as 0 and an unset activation date as
        /// DateTime.MinValue. By type alone, callers cannot tell these from real values.
        /// </summary>
        public decimal NumValorFacturacion
        {
            get
            {
                return _NumValorFacturacion;
            }

            set
            {
                SetProperty<decimal>(ref this._NumValorFacturacion, value, "NumValorFacturacion");
            }
        }


        public DateTime DatFechaActivacion
        {
            get
            {
                return _DatFechaActivacion;
            }

            set
            {
                SetProperty<DateTime>(ref this._DatFechaActivacion, value, "DatFechaActivacion");
            }
        }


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
          /// Points to a Merlin_ListaPreciosdetalle row. It matches NumIdPrecio only if code
          /// assigns both.
          /// </summary>
          [SQLite.Ignore]
        public virtual Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle
        {
            get
            {
                return _Merlin_ListaPreciosdetalle;
            }

            set
            {
                SetProperty<Merlin_ListaPreciosdetalle>(ref this._Merlin_ListaPreciosdetalle, value, "Merlin_ListaPreciosdetalle");
            }
        }


          [SQLite.Ignore]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios
        {
            get
            {
                return _Merlin_ListasPrecios;
            }

            set
            {
                SetProperty<Merlin_ListasPrecios>(ref this._Merlin_ListasPrecios, value, "Merlin_ListasPrecios");
            }
        }
    }

}
