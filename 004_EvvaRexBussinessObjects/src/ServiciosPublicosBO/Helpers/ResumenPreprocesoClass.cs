/*
 * One row of a preprocessing summary: a print flag, sector id and name, third-party id, contract
 * number, name, address and three amounts. Each property has a private backing field, and its
 * setter goes through BaseModel.SetProperty. There is no other logic, and no property is derived
 * from another.
 */
using EvvaRex.Modelos;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers
{
    public class ResumenPreprocesoClass : EvvaRex.Modelos.Shared.Base.BaseModel
    {
        /// <summary>
        /// Backing field for Imprimir. Assign through the property, because writing the field
        /// directly skips SetProperty, as it would for every other field here.
        /// </summary>
        private bool _Imprimir;

        public bool Imprimir {

            get
            {
                return _Imprimir;
            }
            set
            {
                SetProperty(ref _Imprimir, value);
            }
        }

        private decimal _IdSector;

        public decimal IdSector {

            get
            {
                return _IdSector;
            }
            set
            {
                SetProperty(ref _IdSector, value);
            }
        }

        /// <summary>
        /// Stored next to IdSector with no lookup tying the name to the id.
        /// </summary>
        private string _NombreSector;

        public string NombreSector {

            get
            {
                return _NombreSector;
            }
            set
            {
                SetProperty(ref _NombreSector, value);
            }
        }
        private decimal _IdTercero;

        public decimal IdTercero {

            get
            {
                return _IdTercero;
            }
            set
            {
                SetProperty(ref _IdTercero, value);
            }
        }

        /// <summary>
        /// A decimal contract number kept separately from IdTercero; neither value is checked here.
        /// </summary>
        private decimal _NumeroContrato;

        public decimal NumeroContrato {

            get
            {
                return _NumeroContrato;
            }
            set
            {
                SetProperty(ref _NumeroContrato, value);
            }
        }

        private string _Nombre;

        public string Nombre {

            get
            {
                return _Nombre;
            }
            set
            {
                SetProperty(ref _Nombre, value);
            }
        }
        private string _Direccion;

        public string Direccion {

            get
            {
                return _Direccion;
            }
            set
            {
                SetProperty(ref _Direccion, value);
            }
        }

        /// <summary>
        /// The three amounts are independent: ValorTotal is not computed from ValorItems and
        /// ValorImpuestos here, so whoever fills the row must keep them in step.
        /// </summary>
        private decimal _ValorItems;

        public decimal ValorItems {

            get
            {
                return _ValorItems;
            }
            set
            {
                SetProperty(ref _ValorItems, value);
            }
        }


        private decimal _ValorImpuestos;

        public decimal ValorImpuestos {

            get
            {
                return _ValorImpuestos;
            }
            set
            {
                SetProperty(ref _ValorImpuestos, value);
            }
        }

        private decimal _ValorTotal;

        public decimal ValorTotal {

            get
            {
                return _ValorTotal;
            }
            set
            {
                SetProperty(ref _ValorTotal, value);
            }
        }
    }
}
