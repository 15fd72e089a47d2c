using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EvvaRex.BussinessObjects.DocEngine
{
    public class ControlDocumentalParms : BaseModel
    {
        private bool _Totalizado;
        private decimal _GranTotal;

        public string Modo { get; set; }
        public string StrIdDocumento { get; set; }
        public decimal IdTercero { get; set; }
        public int IdTipoDocumento { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DapperContext Context { get; set; }
        public List<ResumenDocumento> Documentos { get; set; }
        public CancellationToken CancelToken { get; set; }
        public ProgresoTarea Progreso { get; set; }
        public Action CallBack { get; set; }
        public bool TotalizarFletes { get; set; }
        /// <summary>
        /// The movement tables ("Mov", "Ped", "Nov") of the modules of the documents found.
        /// </summary>
        public List<string> Origenes => (Documentos ?? new List<ResumenDocumento>()).Select(d => d.Modulo?.DocMgr_TablaMovimiento?.Trim())
            .Where(t => !string.IsNullOrEmpty(t)).Distinct().ToList();
        /// <summary>
        /// The filter of the documents found, on the header alias enc: the date range (whole days)
        /// and, when given, the third party and the document type, as the parameters @fechaInicial,
        /// @fechaFinal, @idTercero and @idModulo.
        /// </summary>
        public string WhereClause => "enc.DatFechaDocumento >= cast(@fechaInicial as date) and enc.DatFechaDocumento < dateadd(day, 1, cast(@fechaFinal as date))"
            + (IdTercero != 0 ? " and enc.NumIdContrato = @idTercero" : string.Empty)
            + (IdTipoDocumento != 0 ? " and enc.IntIdDocumento = @idModulo" : string.Empty);
        /// <summary>
        /// Only Totalizado and GranTotal go through SetProperty; the other properties are plain
        /// auto-properties.
        /// </summary>
        public bool Totalizado { get => _Totalizado; set => SetProperty(ref _Totalizado, value); }
        public decimal GranTotal { get => _GranTotal; set => SetProperty(ref _GranTotal, value); }

        #region - Engine Progreso Funciones -
        /// <summary>
        /// Each progress method does nothing when no Progreso is attached, so a run can go without
        /// progress reporting.
        /// </summary>
        public void IniciarProgreso()
        {
            // Documentos must be assigned before this call, because Count() needs a list even when
            // Progreso is null. Its count sets how many steps the progress run expects.
            Progreso?.IniciarProgreso(Documentos.Count(), "Totalizando");
        }

        public void ActualizarProgreso()
        {
            // Passes 0 to Progreso's numeric overload.
            Progreso?.ActualizarProgreso(0);
        }

        public void ActualizarProgreso(string message)
        {
            Progreso?.ActualizarProgreso(message);
        }

        public void FinalizarProgreso()
        {
            Progreso?.FinalizarProgreso();
        }

        #endregion
    }
}
