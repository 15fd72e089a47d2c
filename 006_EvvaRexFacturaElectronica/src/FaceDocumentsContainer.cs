/*
 * Bundles the state for one batch run: a cycle value, three lists of generated documents,
 * send-queue entries, a Dapper database context, a sender identifier, a send mode and a progress
 * object, with no behaviour of its own.
 */
using Serilog;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;
using EvvaRex.Helpers;

namespace EvvaRex.FacturaElectronica
{
    public class FaceDocumentsContainer : BaseModel
    {
        private ProgresoTarea _Progreso;
        public decimal Ciclo { get; set; }
        public List<DocumentosGenerados> DocumentList { get; set; }
        public List<DocumentosGenerados> DocumentListToPush { get; set; }
        public List<DocumentosGenerados> DocumentListToSend { get; set; }
        public List<EvvaRex_FACE_SendQueue> ToSendList { get; set; }
        public DapperContext Context { get; set; }
        public string SenderGuid { get; set; }
        public int ModoEnvioDelLote { get; set; }
        /// <summary>
        /// Only this property assigns through the base class's SetProperty; the others are plain
        /// auto-properties.
        /// </summary>
        public ProgresoTarea Progreso { get => _Progreso; set => SetProperty(ref _Progreso, value); }
    }
}
