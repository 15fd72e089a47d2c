/*
 * Serves as the base for pivot models. It declares the shared period columns and a Query text.
 * GetColumns reflects over the concrete instance, and GetParms returns a dynamic object with
 * FechaIni and FechaFin. GetQuery and QualityAnalysis throw unless a subclass overrides them, so
 * each model must set Query and override GetQuery before it is used.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Pivot;

namespace EvvaRex.Modelos.Shared.Admin
{

    public class OlapModelBase : IOlapDataModel, IOlapTimePeriods
    {
        [PivotColumn]
        public int Year { get; set; }


        [PivotColumn]
        public int Semestre { get; set; }


        [PivotColumn]
        public int Trimestre { get; set; }


        [PivotColumn]
        public int Bimestre { get; set; }


        [PivotColumn]
        public int Mes { get; set; }


        [PivotColumn]
        public string DiaSemana { get; set; }

        /// <summary>
        /// Because GetOlapModel reads the runtime type, calling this on a derived model yields its
        /// own columns plus the six period columns.
        /// </summary>
        public virtual List<PivotColum> GetColumns() => this.GetOlapModel();

        public virtual object GetParms(DateTime startDate, DateTime endDate)
        {
            dynamic atrributes = new ExpandoObject();
            atrributes.FechaIni = startDate;
            atrributes.FechaFin = endDate;
            return atrributes;
        }

        public virtual string GetQuery(bool getAll)
        {
            throw new NotImplementedException("Debes hacer override a GetQuery");
        }

        public virtual async Task QualityAnalysis()
        {
            throw new NotImplementedException("Debes hacer override a QualityAnalysis");
        }

        public string Query { get; set; }
    }
}
