using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// One employee's payroll for a reporting month: the employee, the company, the payroll lines,
    /// the payment dates and the engine document generated for it. The payroll builders read it
    /// through IFaceDoc.NominaInfo.
    /// </summary>
    public class FACENominaInfo
    {
        public NominaEmpleadoInfo Tercero { get; set; }
        public FACE_InfoEmpresa Empresa { get; set; }
        public List<NominaDetalle> Detalle { get; set; } = new();
        public List<DateTime> FechasPago { get; set; } = new();
        public EngineDocument Document { get; set; }
        /// <summary>The generated document, as the senders read it.</summary>
        public EngineDocument Doc => Document;
        public int Mes { get; set; }
        public int Anio { get; set; }
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();
    }
}
