/*
 * Bundles what a task run needs: its id, a title and text, two numeric ids, a document id, a date
 * range, whether to spread to other sessions and user credentials.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class TaskParameters
    {

        public TaskParameters(string taskType)
        {
            // The argument is stored as TaskId.
            TaskId = taskType;
            DifundirAOtrasSessiones = DifundirAOtrasSessiones.No;
        }
        /// <summary>
        /// Both constructors start with DifundirAOtrasSessiones.No.
        /// </summary>
        public TaskParameters() { DifundirAOtrasSessiones = DifundirAOtrasSessiones.No; }


        public string TaskId { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public decimal IdTercero { get; set; }
        public decimal IdMascota { get; set; }
        public string IdDocumento { get; set; }
        public DateTime FechaIni { get; set; }
        public DateTime FechaFin { get; set; }
        public DifundirAOtrasSessiones DifundirAOtrasSessiones { get; set; }
        public UserCredentials Credentials { get; set; }

    }


}
