/*
 * Holds one detail row tied to a Merlin_Inv_InventarioFisico_Enc header as a bindable model. Its
 * fields are the header and concept ids, a quantity and cost, creation audit fields, a transaction
 * id and a count number. Two extra totals sit beside the stored fields, but nothing in the class
 * computes them; callers set them like any other property. The references to the concept and the
 * header are skipped by sqlite-net and start null, while the serials list starts empty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Inv_InventarioFisico_Detalle : BaseModel
    {
        #region PropiedadesExtra
        /// <summary>
        /// Has no [SQLite.Ignore], unlike the references below, so sqlite-net maps it as a column
        /// like the table fields. No code in this class derives it from NumCantidad.
        /// </summary>
        private decimal _CantidadTotalEnConteo;
        public decimal CantidadTotalEnConteo
        {
            get
            {
                return _CantidadTotalEnConteo;
            }
            set
            {
                SetProperty(ref _CantidadTotalEnConteo, value);
            }
        }

        /// <summary>
        /// Like CantidadTotalEnConteo, a plain decimal that reads 0 until set. The class keeps no
        /// link between the two totals.
        /// </summary>
        private decimal _CantidadTotal;

        public decimal CantidadTotal
        {
            get
            {
                return _CantidadTotal;
            }
            set
            {
                SetProperty(ref _CantidadTotal, value);
            }
        }



        #endregion


        #region PrimaryKeys
        /// <summary>
        /// The row's two key ids are both decimal, so ids beyond int's maximum of 2,147,483,647
        /// still fit.
        /// </summary>
        private decimal _NumIdInventarioFisico;
        private decimal _NumIdConcepto;
        #endregion

        #region Campos Tablas
        public decimal NumIdInventarioFisico
        {
            get
            {
                return _NumIdInventarioFisico;
            }
            set
            {
                SetProperty(ref _NumIdInventarioFisico, value);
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
                SetProperty(ref _NumIdConcepto, value);
            }
        }

        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get
            {
                return _NumCantidad;
            }
            set
            {
                SetProperty(ref _NumCantidad, value);
            }
        }

        /// <summary>
        /// Decimal keeps the cost exact in base ten, so adding 0.10 three times gives exactly 0.30,
        /// with none of the binary rounding a double would show.
        /// </summary>
        private decimal _NumCosto;
        public decimal NumCosto
        {
            get
            {
                return _NumCosto;
            }
            set
            {
                SetProperty(ref _NumCosto, value);
            }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get
            {
                return _StrUsuarioCrea;
            }
            set
            {
                SetProperty(ref _StrUsuarioCrea, value);
            }
        }

        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get
            {
                return _DatFechaCrea;
            }
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }

        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get
            {
                return _NumIdTransaccion;
            }
            set
            {
                SetProperty(ref _NumIdTransaccion, value);
            }
        }

        /// <summary>
        /// A short, so the value ranges from -32768 to 32767. Assigning an int needs an explicit
        /// cast, and in unchecked code 32768 cast to short wraps to -32768.
        /// </summary>
        private short _IntIdConteo;
        public short IntIdConteo
        {
            get
            {
                return _IntIdConteo;
            }
            set
            {
                SetProperty(ref _IntIdConteo, value);
            }
        }
        #endregion

        #region EntitiesReferences
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [SQLite.Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get
            {
                return _Merlin_ConceptosFacturacion;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion, value);
            }
        }

        private Merlin_Inv_InventarioFisico_Enc _Merlin_Inv_InventarioFisico_Enc;
        [SQLite.Ignore]
        public virtual Merlin_Inv_InventarioFisico_Enc Merlin_Inv_InventarioFisico_Enc
        {
            get
            {
                return _Merlin_Inv_InventarioFisico_Enc;
            }
            set
            {
                SetProperty(ref _Merlin_Inv_InventarioFisico_Enc, value);
            }
        }

        /// <summary>
        /// The only collection in this class. The constructor creates it empty, while the two
        /// references above stay null.
        /// </summary>
        private ObservableCollection<Merlin_ConceptosFacturacion_Seriales> _Merlin_ConceptosFacturacion_Seriales;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Seriales> Merlin_ConceptosFacturacion_Seriales
        {
            get
            {
                return _Merlin_ConceptosFacturacion_Seriales;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion_Seriales, value);
            }
        }

        #endregion

        #region EntitiesCollections
        #endregion

        public Merlin_Inv_InventarioFisico_Detalle()
        {
            this.Merlin_ConceptosFacturacion_Seriales = new ObservableCollection<Merlin_ConceptosFacturacion_Seriales>();
        }

    }

}
