using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// The person type (natural, juridical) recorded on the third party; Nan when none is.
        /// </summary>
        private static TipoPersona GetTipoContrato(Merlin_Contratos ter) => (TipoPersona)ter.IntTipoPersona;

        /// <summary>
        /// Fills the minimal related rows of a third party that CreateFrom has just written: the
        /// patient data (birth date) when the record carries a birth date and has none stored yet.
        /// </summary>
        public static async Task TabulaTerceroMinimalSimplified(Merlin_Contratos person, DapperContext dpCx)
        {
            if (person.FechaNacimiento == null || person.NumIdContrato == 0)
                return;

            var existe = await dpCx.QueryAsync<decimal>(
                "select NumIdTercero_DatosPaciente from Merlin_Terceros_DatosPaciente where NumIdTercero_DatosPaciente = @NumIdContrato",
                new { person.NumIdContrato });
            if (existe.Any())
                return;

            await dpCx.InsertAsync(new Merlin_Terceros_DatosPaciente
            {
                NumIdTercero_DatosPaciente = person.NumIdContrato,
                DatFechaNacimiento = person.FechaNacimiento
            });
        }
    }

    /// <summary>
    /// Numbering of the third parties that are created from outside the screens (electronic
    /// documents received, the API).
    /// </summary>
    public static class FacturaElectronicaTerceroExtensions
    {
        /// <summary>
        /// The next contract number: the highest NumContratoNumero plus one, or null when the table
        /// has no numbered row.
        /// </summary>
        public static async Task<decimal?> GetExternalNumber(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            return (await dpCx.QueryAsync<decimal?>("select Max(NumContratoNumero) + 1 from Merlin_Contratos")).FirstOrDefault();
        }
    }
}
