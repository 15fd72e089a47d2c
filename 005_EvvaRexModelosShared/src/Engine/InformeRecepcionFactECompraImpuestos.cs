/*
 * One tax on a line of a received purchase invoice: its type, name, the tax concept id it maps to,
 * rate, base and value. Tasa, Base and Valor are stored as read and are not recomputed here, so
 * Valor need not equal Base times Tasa. Instances are held in the Impuestos collection of
 * InformeRecepcionFacECompraDetalle.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class InformeRecepcionFactECompraImpuestos : BaseModel
    {
        private string _TipoImpuesto;
        public string TipoImpuesto
        {
            get => _TipoImpuesto;
            set => SetProperty(ref _TipoImpuesto, value);
        }

        private string _Nombre;
        public string Nombre
        {
            get => _Nombre;
            set => SetProperty(ref _Nombre, value);
        }

        private decimal _NumIdConceptoImpuesto;
        public decimal NumIdConceptoImpuesto
        {
            get => _NumIdConceptoImpuesto;
            set => SetProperty(ref _NumIdConceptoImpuesto, value);
        }

        private decimal _Tasa;
        public decimal Tasa
        {
            get => _Tasa;
            set => SetProperty(ref _Tasa, value);
        }

        private decimal _Base;
        public decimal Base
        {
            get => _Base;
            set => SetProperty(ref _Base, value);
        }

        private decimal _Valor;
        public decimal Valor
        {
            get => _Valor;
            set => SetProperty(ref _Valor, value);
        }
    }
}
