/*
 * Pairs a value of any type with an EstadoProceso state, both exposed as settable properties.
 */
#region Usings

using EvvaRex.Modelos.Shared.Base;

#endregion

namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    public class DatasourceValueInfo<T>
    {
        public T Value { get; set; }
        public EstadoProceso Estado { get; set; }
    }
}
