/*
 * Adds nothing to ImportPropertyBase; it only forwards the column name to the base constructor.
 */
using EvvaRex.Modelos.Shared.Excel;

namespace EvvaRex.Administrativo.BO.Import
{
    public class ImportPropertyTercero : ImportPropertyBase
    {
        public ImportPropertyTercero(string columName) : base( columName) { }
    }
}
