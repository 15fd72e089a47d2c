/*
 * Holds a billing document header together with the accounting postings built for it.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.BussinessObjects.Contabilidad
{
    public class AccountingResult : BaseModel
    {
        public Merlin_MovimientoDocumentosFacturacion_Enc Header { get; set; }

        public ObservableCollection<EvvaRex_Contabilidad_Detalle> Postings { get; set; } = new ObservableCollection<EvvaRex_Contabilidad_Detalle>();

        public override bool IsValid
        {
            // The result is valid only when the header and postings exist and none of this object,
            // the header or any posting has inconsistencies. The getter recomputes this each time
            // and does not read what the setter stores.
            get { return Header != null && Postings != null && !EstadoValidar.TieneInconsistencias && !Header.EstadoValidar.TieneInconsistencias && Postings.Where(x => x.EstadoValidar.TieneInconsistencias).Count() == 0; }
            set { base.IsValid = value; }
        }
    }
}
