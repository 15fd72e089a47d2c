/*
 * Checks that the replacement-payroll task fails when its document cannot be read, using an empty
 * in-memory SQLite database.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.FacturaElectronica;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using Microsoft.Data.Sqlite;
using Xunit;

namespace EvvaRex.Tests.Nomina
{
    public class NominaDeAjusteTests
    {
        [Fact]
        public async Task The_replacement_task_fails_when_its_document_cannot_be_read()
        {
            // The in-memory database is opened empty, with no tables for the task to read.
            using var cx = new SqliteConnection("Data Source=:memory:");
            cx.Open();
            using var context = new DapperContext(cx);

            // The task comes back unstarted, so the test starts it. Start would throw on a task
            // that was already running.
            var tarea = FaceFuncs.GetTaskNominaDeReemplazo("2024-03", "DOC1", Ambiente.Habilitacion, context);
            tarea.Start();

            await Assert.ThrowsAnyAsync<Exception>(() => tarea);
        }
    }
}
