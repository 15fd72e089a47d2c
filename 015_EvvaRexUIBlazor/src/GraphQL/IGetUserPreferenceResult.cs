using System.CodeDom.Compiler;

namespace EvvaRex.UI.Blazor.GraphQL
{
    [GeneratedCode("StrawberryShake", "15.1.15.0")]
    public partial interface IGetUserPreferenceResult
    {
        global::EvvaRex.UI.Blazor.GraphQL.IGetUserPreference_GetUserPreference
            GetUserPreference
        {
            get;
        }
    }
}
