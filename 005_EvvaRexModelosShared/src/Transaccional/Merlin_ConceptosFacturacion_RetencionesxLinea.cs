/*
 * Links a product-line id to the id of a concept used as a withholding, with creation audit data.
 * Two [Ignore] references let code hold the line object and the withholding concept object next to
 * the stored ids. Nothing here sets those references or keeps them matched with NumIdLineaProducto
 * and NumIdConcepto_Retencion.
 */
using System;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_RetencionesxLinea
    /// </summary>
    public class Merlin_ConceptosFacturacion_RetencionesxLinea : BaseModel
    {
        private decimal _NumIdLineaProducto;
        private decimal _NumIdConcepto_Retencion;
        private string _StrUsuariocrea;
        private DateTime _DatFechaCrea;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacionRetencion;
        private Merlin_ConceptosFacturacion_Lineas _Merlin_ConceptosFacturacion_Lineas;
        /// <summary>
        /// Typed as the general concept class. The Retencion suffix only tells it apart from the
        /// line reference. It is null until assigned, because the class has no constructor.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionRetencion { get => _Merlin_ConceptosFacturacionRetencion; set => SetProperty(ref _Merlin_ConceptosFacturacionRetencion, value); } 

        [Ignore]
        public virtual Merlin_ConceptosFacturacion_Lineas Merlin_ConceptosFacturacion_Lineas { get => _Merlin_ConceptosFacturacion_Lineas; set => SetProperty(ref _Merlin_ConceptosFacturacion_Lineas, value); } 

        /// <summary>
        /// Both stored ids are decimal, matching the decimal concept ids in the other tables here,
        /// so they compare without conversion.
        /// </summary>
        public decimal NumIdLineaProducto { get => _NumIdLineaProducto; set => SetProperty(ref _NumIdLineaProducto, value); } 

        public decimal NumIdConcepto_Retencion { get => _NumIdConcepto_Retencion; set => SetProperty(ref _NumIdConcepto_Retencion, value); } 

        public string StrUsuariocrea { get => _StrUsuariocrea; set => SetProperty(ref _StrUsuariocrea, value); } 

        /// <summary>
        /// Non-nullable, so it reads as DateTime.MinValue when left unset.
        /// </summary>
        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); } 

    }
}
