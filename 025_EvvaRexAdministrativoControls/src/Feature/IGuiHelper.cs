/*
 * Contract for a helper carrying an item of type T, its DapperContext and a parent id.
 */
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Tools.Dapper;


namespace EvvaRex.Administrativo.Controls.Feature
{
    public interface IGuiHelper<T>
    {
        DapperContext Context { get; set; }
        T Item { get; set; }
        string ParentId { get; set; }
    }
}
