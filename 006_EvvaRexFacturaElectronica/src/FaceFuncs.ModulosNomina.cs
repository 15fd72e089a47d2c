using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// The modules of the individual electronic payroll documents: the payroll support
        /// document and its adjustment note, each also in its test-set form.
        /// </summary>
        public static readonly List<Modules> ModulosNomina = new List<Modules>
        {
            Modules.DocumentoSoporteNomina,
            Modules.DocumentoSoporteNominaSetPruebas,
            Modules.NotaAjusteDocSoporteNomina,
            Modules.NotaAjusteDocSoporteNominaSetPruebas
        };
    }
}
