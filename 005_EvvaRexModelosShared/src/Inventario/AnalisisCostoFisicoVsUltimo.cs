/*
 * Holds one row that compares an item's physical count and unit cost with its last recorded unit
 * cost, along with the date and document that cost came from. Every setter goes through
 * BaseModel.SetProperty, the same change-notice path the other models here use. The class computes
 * nothing: the difference and the percentage are stored exactly as the code that fills the row
 * sets them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Inventario
{
    public class AnalisisCostoFisicoVsUltimo : BaseModel
    {
        #region Propiedades privadas
        private decimal _NumidConcepto;
        private string _Nombre;
        private decimal _CantidadFisico;
        private decimal _CostoUFisico;
        /// <summary>
        /// Nullable, unlike the physical cost, so a row can carry an item that has no last cost;
        /// FechaUltimoCosto is nullable alongside it.
        /// </summary>
        private decimal? _CostoUUltimo;
        private DateTime? _FechaUltimoCosto;
        /// <summary>
        /// Backing field of the DocUltimoCosto property, which reads and writes it under a
        /// different name.
        /// </summary>
        private string _StrIdDocumento;
        /// <summary>
        /// Stored, not derived: nothing here keeps it in line with CostoUFisico and CostoUUltimo,
        /// so it changes only when set directly.
        /// </summary>
        private decimal _DifFisicoVsUltimo;
        /// <summary>
        /// Also set directly; the class neither takes an absolute value nor scales anything to a
        /// percentage.
        /// </summary>
        private decimal _PorcentajeVariacionAbsoluto;
        #endregion

        #region Propiedades públicas
        public decimal NumidConcepto
        {
            get
            {
                return _NumidConcepto;
            }

            set
            {
                SetProperty(ref _NumidConcepto, value);
            }
        }

        public string Nombre
        {
            get
            {
                return _Nombre;
            }

            set
            {
                SetProperty(ref _Nombre, value);
            }
        }

        public decimal CantidadFisico
        {
            get
            {
                return _CantidadFisico;
            }

            set
            {
                SetProperty(ref _CantidadFisico, value);
            }
        }

        public decimal CostoUFisico
        {
            get
            {
                return _CostoUFisico;
            }

            set
            {
                SetProperty(ref _CostoUFisico, value);
            }
        }

        public decimal? CostoUUltimo
        {
            get
            {
                return _CostoUUltimo;
            }

            set
            {
                SetProperty(ref _CostoUUltimo, value);
            }
        }

        public DateTime? FechaUltimoCosto
        {
            get
            {
                return _FechaUltimoCosto;
            }

            set
            {
                SetProperty(ref _FechaUltimoCosto, value);
            }
        }

        public string DocUltimoCosto
        {
            get
            {
                return _StrIdDocumento;
            }

            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }

        public decimal DifFisicoVsUltimo
        {
            get
            {
                return _DifFisicoVsUltimo;
            }

            set
            {
                SetProperty(ref _DifFisicoVsUltimo, value);
            }
        }

        public decimal PorcentajeVariacionAbsoluto
        {
            get
            {
                return _PorcentajeVariacionAbsoluto;
            }

            set
            {
                SetProperty(ref _PorcentajeVariacionAbsoluto, value);
            }
        }
        #endregion
    }
}
