/*
 * Describes one related document; setting LegalizarAnticipo also recomputes ModoCartera through
 * CarteraRepository.SetModoAplicarDocACartera.
 */
using System;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class DocumentoRelacionado
    {
        private bool _LegalizarAnticipo;

        public string IdDocumento { get; set; }

        public EvvaRex.Modelos.Shared.Enums.ModoAplicarDocACartera ModoCartera { get; set; }

        public bool Procesado { get; set; }

        public DateTime FechaDocumento { get; set; }

        public Modelos.Shared.Enums.CompatibilidadCartera CompatibilidadCarteraDocRel { get; set; }

        public bool LegalizarAnticipo 
        {
            get
            {
                return _LegalizarAnticipo;
            }
            set
            { 
                _LegalizarAnticipo = value;
                // The new mode is derived from the current one, so assigning ModoCartera after
                // LegalizarAnticipo, for example later in an object initializer, overwrites the
                // derived value.
                ModoCartera = CarteraRepository.SetModoAplicarDocACartera(ModoCartera,value);
            }
        }
        public int Orden { get; set; }
    }
}
