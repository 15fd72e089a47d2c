/*
 * Report object holding a task-progress reference set through BaseModel.SetProperty, a database
 * context, and a private list of per-contract installation and termination dates. The constructor
 * stores the progress and starts the list empty.
 */
using System;
using System.Collections.Generic;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Common;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.Helpers
{
    public class InformeANTV : EvvaRex.Modelos.Shared.Base.BaseModelPrimario
    {
        EvvaRex.Modelos.Shared.Base.ProgresoTarea _Progreso;

        /// <summary>
        /// The field initializer runs before the constructor body, so each instance calls
        /// Cx.Default() once when it is created.
        /// </summary>
        DapperContext Context { get; set; } = Cx.Default();

        public InformeANTV(EvvaRex.Modelos.Shared.Base.ProgresoTarea progreso)
        {
            Progreso = progreso;
            ResumenFechas = new List<FechasPorContrato>();
        }
        public EvvaRex.Modelos.Shared.Base.ProgresoTarea Progreso
        {
            get
            {
                return _Progreso;
            }
            set
            {
                SetProperty(ref _Progreso, value);
            }
        }

        private List<FechasPorContrato> ResumenFechas { get; set; }

        private class FechasPorContrato
        {
            public decimal NumIdContrato { get; set; }
            public DateTime? FechaInstalacion { get; set; }
            public DateTime? FechaTerminado { get; set; }
            /// <summary>
            /// Nuevo defaults to false, and the two dates are nullable and start as null.
            /// </summary>
            public bool Nuevo { get;set; }
        }
    }

}
