/*
 * Checks two rules of ProgresoTarea. One is the remaining-time estimate after a step. The other is
 * how finishing a subtask counts in its parent.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using Xunit;

namespace EvvaRex.Tests.Modelos
{
    public class ProgresoTareaTests
    {
        [Fact]
        public void A_progress_step_updates_the_remaining_time_estimate()
        {
            var progreso = new ProgresoTarea { MostrarTiempoRestante = true };
            progreso.IniciarProgreso(10);
            progreso.ActualizarProgreso(1);

            // After one of ten steps the estimate must be at least one second.
            Assert.True(progreso.TiempoRestanteEstimado >= TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void Completing_a_subtask_through_its_parent_counts_one_parent_step()
        {
            var progreso = new ProgresoTarea();
            var subTarea = progreso.AddSubTask("Info contratos", 10);

            progreso.ActualizarProgreso(subTarea, 10);

            // All ten steps of the subtask count as one step of the parent, not ten.
            Assert.Equal(1m, progreso.NumeroTareasProcesadas);
        }
    }
}
