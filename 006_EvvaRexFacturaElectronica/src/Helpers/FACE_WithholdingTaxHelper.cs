using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Linq;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_WithholdingTaxHelper
    {
        public FACE_WithholdingTaxHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        public IFaceDoc Documento { get; set; }

        /// <summary>
        /// Withholding totals are not built. Any item flagged as withholding records an E
        /// inconsistency, and the result is always an empty list. An item with a null flag counts
        /// as not a withholding.
        /// </summary>
        internal List<TaxTotalType> GetWithholdingTaxTotal()
        {
            if (Documento.DocInfo.Items
                .Where(x => x.BitEsretencion == true)
                .Count() > 0)
            {
                Documento.EstadoValidar.AddInconsistencia(
                            string.Empty,
                            $"FACE_WithholdingTaxHelper.GetWithholdingTaxTotal(\"Pag 61-63. Anexo técnico 1.6\")",
                            TipoInconsistencia.E,
                            GrupoInconsistencias.General,
                            objetoRelacionado: null,
                            taskInfo: null
                            );
            }

            return new List<TaxTotalType>();
        }
    }
}
