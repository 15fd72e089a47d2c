/*
 * Links one billing concept to a withholding concept through NumIdConcepto and
 * NumIdConcepto_Retencion, with creation audit fields. Both navigation properties are of the same
 * class type. Each is set on its own and is null until assigned; nothing here checks them against
 * the ids. The search parameters and both navigation properties carry the Ignore attribute, so
 * only the ids and audit fields map to the table. The constructor initializes nothing.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_RetencionesXConcepto : BaseModel
    {
        #region Propiedades de la View GetRetenciones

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
        /// Concept side of the link; zero until assigned.
        /// </summary>
        private decimal _NumIdConcepto;

        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        /// <summary>
        /// Withholding side of the link; zero until assigned.
        /// </summary>
        private decimal _NumIdConcepto_Retencion;

        public decimal NumIdConcepto_Retencion
        {
            get => _NumIdConcepto_Retencion;
            set => SetProperty(ref _NumIdConcepto_Retencion, value);
        }

        private string _StrUsuarioCrea;

        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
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
        /// Object for the concept side; null until assigned.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get => _Merlin_ConceptosFacturacion;
            set => SetProperty(ref _Merlin_ConceptosFacturacion, value);
        }

        /// <summary>
        /// Second reference of the same type, held in its own field apart from the one above.
        /// </summary>
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionRetencion;

        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionRetencion
        {
            get => _Merlin_ConceptosFacturacionRetencion;
            set => SetProperty(ref _Merlin_ConceptosFacturacionRetencion, value);
        }

        #endregion

        #region Campos virtuales

        //Propiedades y campos publicos

        //Propiedades y campos privados

        #endregion

        #region Constructores

        public Merlin_ConceptosFacturacion_RetencionesXConcepto()
        {
            #region Carga de colecciones           

            #endregion

            #region Campos Virtuales

            #endregion
        }
        #endregion
    }
}
