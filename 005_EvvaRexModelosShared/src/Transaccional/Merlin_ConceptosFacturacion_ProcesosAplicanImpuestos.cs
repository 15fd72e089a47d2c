/*
 * A minimal lookup row pairing a short id with a description, both stored as columns and assigned
 * through BaseModel's SetProperty.
 */
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_ProcesosAplicanImpuestos
    /// </summary>
    public class Merlin_ConceptosFacturacion_ProcesosAplicanImpuestos : BaseModel
    {
        private short _IntIdProcesoAplicaImpuesto;
        private string _StrDescripcion;
        public short IntIdProcesoAplicaImpuesto { get => _IntIdProcesoAplicaImpuesto; set => SetProperty(ref _IntIdProcesoAplicaImpuesto, value); } 

        public string StrDescripcion { get => _StrDescripcion; set => SetProperty(ref _StrDescripcion, value); } 

    }
}
