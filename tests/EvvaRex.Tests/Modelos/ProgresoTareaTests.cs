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

            Assert.True(progreso.TiempoRestanteEstimado >= TimeSpan.FromSeconds(1));
        }
    }
}
