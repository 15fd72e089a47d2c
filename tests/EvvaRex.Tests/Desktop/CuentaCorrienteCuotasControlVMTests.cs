using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvvaRex.Administrativo.BO.ViewModel;
using EvvaRex.BussinessObjects.Connectors;
using EvvaRex.Modelos.Shared;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class CuentaCorrienteCuotasControlVMTests
    {
        /// <summary>Runs the view model's event handlers in place and keeps what they throw.</summary>
        sealed class Handlers : SynchronizationContext
        {
            public readonly List<Exception> Errors = new();
            public override void Post(SendOrPostCallback d, object state) { try { d(state); } catch (Exception e) { Errors.Add(e); } }
        }

        [Fact]
        public void Opening_a_document_reads_the_instalments_of_that_document()
        {
            MySettings.Settings ??= new SettingsModel(); // the handlers log what they throw
            var db = new RecordingConnection().Answer("NumeroMaximoCuotas", 12m);
            var (porDefecto, clone, cloneOrDefault) = (Cx.Default, Cx.Clone, Cx.CloneOrDefault);
            DapperContext Contexto() { var c = db.Context; c.Credentials = new UserCredentials { CustomerId = "CtaCteCuotas" }; return c; }
            (Cx.Default, Cx.Clone, Cx.CloneOrDefault) = (Contexto, c => c == null ? clone(c) : Contexto(), _ => Contexto());
            var test = SynchronizationContext.Current;
            var handlers = new Handlers();
            try
            {
                var vm = new CuentaCorrienteCuotasControlVM { Connector = new CuentaCorrienteCuotasConnector(ModoGuiCuentaCorriente.EditorDeCuentaCorriente) };
                SynchronizationContext.SetSynchronizationContext(handlers);

                // the first document the screen is given, before any was loaded
                vm.IdDocumento = "FV-2";

                // the document itself is not in the recorded database, so its loading stops after the instalments were read
                Assert.DoesNotContain(handlers.Errors, e => e is NullReferenceException);
                Assert.Contains(db.Log, q => q.Sql.Contains("EvvaRex_CuentaCorriente_Cuotas") && q.Parms.Values.Contains("FV-2"));
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(test);
                (Cx.Default, Cx.Clone, Cx.CloneOrDefault) = (porDefecto, clone, cloneOrDefault);
            }
        }
    }
}
