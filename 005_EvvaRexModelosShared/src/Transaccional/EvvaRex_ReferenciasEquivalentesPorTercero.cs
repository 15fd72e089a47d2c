/*
 * Model that maps a concept (NumIdConcepto) to the item code a given third party uses for it. It
 * adds an optional UPC code, an internal quantity and audit fields for who created and last
 * changed the row and when. All properties use BaseModel.SetProperty, and there are no navigation
 * properties or SQLite attributes.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_ReferenciasEquivalentesPorTercero : BaseModel
    {
        decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        string _StrItemCodigoTercero;
        public string StrItemCodigoTercero
        {
            get { return _StrItemCodigoTercero; }
            set { SetProperty(ref _StrItemCodigoTercero, value); }
        }
        decimal _NumIdTercero;
        public decimal NumIdTercero
        {
            get { return _NumIdTercero; }
            set { SetProperty(ref _NumIdTercero, value); }
        }
        string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }
        /// <summary>
        /// Not nullable, so a row built without setting it holds DateTime.MinValue rather than an
        /// empty date.
        /// </summary>
        DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }
        string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }
        /// <summary>
        /// Nullable, so an unmodified row keeps null here while StrUsuarioModifica also stays
        /// unset.
        /// </summary>
        DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }
        string _UPCCode;
        public string UPCCode
        {
            get { return _UPCCode; }
            set { SetProperty(ref _UPCCode, value); }
        }
        /// <summary>
        /// CantidadInterna defaults to 0 on a new instance. Nothing here rejects zero or negative
        /// values.
        /// </summary>
        private decimal _CantidadInterna;
        public decimal CantidadInterna
        {
            get { return _CantidadInterna; }
            set { SetProperty(ref _CantidadInterna, value); }
        }
    }
}
