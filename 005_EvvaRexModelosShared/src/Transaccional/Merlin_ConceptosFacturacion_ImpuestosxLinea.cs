/*
 * Links a product line to a tax concept through two decimal ids, plus creation audit fields. The
 * search parameters, both navigation objects and NumIdConcepto carry the Ignore attribute, so only
 * the ids and audit fields map to the table. The constructor sets nothing, so every reference
 * starts null and every number starts at zero.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_ImpuestosxLinea : BaseModel
    {
        #region Propiedades de la View QueryWithJoins

        /// <summary>
        /// In-memory search parameters; null until assigned.
        /// </summary>
        private IEasySearchParms _QuickSearchParms;

        [IgnoreAttribute]
        public IEasySearchParms QuickSearchParms
        {
            get => _QuickSearchParms;
            set => SetProperty(ref _QuickSearchParms, value);
        }


        #endregion

        #region Campos propios de la entidad

        /// <summary>
        /// Product line side of the link.
        /// </summary>
        private decimal _NumIdLineaProducto;

        public decimal NumIdLineaProducto
        {
            get => _NumIdLineaProducto;
            set => SetProperty(ref _NumIdLineaProducto, value);
        }

        /// <summary>
        /// Tax concept side of the link.
        /// </summary>
        private decimal _NumIdConcepto_Impuesto;

        public decimal NumIdConcepto_Impuesto
        {
            get => _NumIdConcepto_Impuesto;
            set => SetProperty(ref _NumIdConcepto_Impuesto, value);
        }

        /// <summary>
        /// Spelled with a lowercase c, unlike StrUsuarioCrea in the sibling classes, so code naming
        /// it must use this exact spelling.
        /// </summary>
        private string _StrUsuariocrea;

        public string StrUsuariocrea
        {
            get => _StrUsuariocrea;
            set => SetProperty(ref _StrUsuariocrea, value);
        }

        /// <summary>
        /// Not nullable, so it reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _DatFechaCrea;

        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        #endregion

        #region Propiedades virtuales de la entidad

        /// <summary>
        /// Both navigation objects are null until assigned, and nothing here checks them against
        /// the ids.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        private Merlin_ConceptosFacturacion_Lineas _Merlin_ConceptosFacturacion_Lineas;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion_Lineas Merlin_ConceptosFacturacion_Lineas
        {
            get => _Merlin_ConceptosFacturacion_Lineas;
            set => SetProperty(ref _Merlin_ConceptosFacturacion_Lineas, value);
        }

        #endregion

        #region Campos virtuales

        //Propiedades y campos publicos

        //Propiedades y campos privados

        #endregion

        #region Constructores

        public Merlin_ConceptosFacturacion_ImpuestosxLinea()
        {
            #region Carga de colecciones            

            #endregion

            #region Campos Virtuales

            #endregion
        }
        #endregion

        /// <summary>
        /// Zero until assigned; the constructor does not fill it.
        /// </summary>
        private decimal _NumIdConcepto;

        /// <summary>
        /// The item whose tax was set on its line; not a column of the table.
        /// </summary>
        [IgnoreAttribute]
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }
    }
}
