using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetOrderByIdResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IGetOrderById_GetOrderById GetOrderById
        {
            get;
        }
    }
}
