using System.Threading.Tasks;
using EvvaRex.Administrativo.BO.Import;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tests.DataRepos;
using EvvaRex.Tools.Dapper;
using Xunit;

namespace EvvaRex.Tests.Desktop
{
    public class ImportConfigTerceroTests
    {
        [Fact]
        public async Task A_record_that_fails_its_checks_leaves_the_import_free_to_check_the_next_rows()
        {
            // the loading of the import's columns (sector, type, six parameters, identification type), then its two receivable items,
            // the columns again when the first group is selected (the parameters now cached), then the record's audit time
            var db = new RecordingConnection().Answer("NumIdSector", 1m).Answer("IntTipoAsociado", 1).Answer("StrTipo", "?")
                .Answer("StrCodigoGeo", "05001").Answer("IntIdMoneda", 1).Answer("IntIdEmpresa", 1).Answer("StrTipo", "?").Answer("StrTipo", "?")
                .Answer("IntIdTipoIdentificacion", (short)1).Answer("StrTipo", "?").Answer("StrTipo", "?")
                .Answer("NumIdSector", 1m).Answer("IntTipoAsociado", 1).Answer("IntIdTipoIdentificacion", (short)1).Answer("Ahora", System.DateTime.Now);
            var (porDefecto, clone, cloneOrDefault) = (Cx.Default, Cx.Clone, Cx.CloneOrDefault);
            DapperContext Contexto() { var c = db.Context; c.Credentials = new UserCredentials { CustomerId = "ImportTerceros" }; return c; }
            (Cx.Default, Cx.Clone, Cx.CloneOrDefault) = (Contexto, c => c == null ? clone(c) : Contexto(), _ => Contexto());
            try
            {
                var import = new ImportConfigTercero();
                // as the import screen does before checking a file
                import.EstadoValidar.Clean();
                var sinIdentificacion = new Merlin_Contratos { StrNitUsuario = "", PrimerNombre = "Ana", StrDireccion = "Calle 1", BitCliente = true, IntIdempresa = 1, IntIdMoneda = 1,
                    NumIdSector = 1, IntTipoAsociado = 1, IntIdListaPrecios = 1, IntIdConceptoTransaccionalVentas = 1 };

                var estado = await import.ValidateRowData(sinIdentificacion);

                Assert.True(estado.TieneInconsistencias);
                Assert.False(import.EstadoValidar.TieneInconsistencias);
            }
            finally { (Cx.Default, Cx.Clone, Cx.CloneOrDefault) = (porDefecto, clone, cloneOrDefault); }
        }
    }
}
