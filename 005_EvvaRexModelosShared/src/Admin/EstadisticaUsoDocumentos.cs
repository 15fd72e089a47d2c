/*
 * Holds usage data for one document type: its module, how many documents were generated since a
 * date, a MaxId, its name, whether it requires a resolution, and the resolution's id and object.
 */
using System;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class EstadisticaUsoDocumentos
    {
        public EstadisticaUsoDocumentos()
        {
        }

        /// <summary>
        /// Maps each argument to its property: idModulo goes to IntIdModulo and cantidad goes to
        /// DocumentosGenerados. Because intIdresolucion is a plain int, this constructor always
        /// sets the nullable IntIdResolucion to a value.
        /// </summary>
        public EstadisticaUsoDocumentos(int idModulo, double cantidad, DateTime desde, decimal maxId, string strNombreDocumento, bool bitRequiereResolucion, int intIdresolucion, Merlin_TiposDocumentos_Resoluciones resolucion, int intIdDocumento)
        {
            IntIdModulo = idModulo;
            DocumentosGenerados = cantidad;
            Desde = desde;
            MaxId = maxId;
            StrNombreDocumento = strNombreDocumento;
            BitRequiereResolucion = bitRequiereResolucion;
            IntIdResolucion = intIdresolucion;
            Resolucion = resolucion;
            IntIdDocumento = intIdDocumento;
        }

        public int IntIdModulo { get; set; }

        public double DocumentosGenerados { get; set; }

        public DateTime Desde { get; set; }

        public decimal MaxId { get; set; }

        public string StrNombreDocumento { get; set; }
        public bool BitRequiereResolucion { get; set; }
        /// <summary>
        /// Nullable, so it is null unless it is set, for example by the parameterless constructor
        /// path.
        /// </summary>
        public int? IntIdResolucion { get; set; }
        public Merlin_TiposDocumentos_Resoluciones Resolucion { get; set; }
        public int IntIdDocumento { get; set; }
    }
}
