// The document of the OnComandaPrintStatusChanged subscription (in the generator's form).
#nullable enable

namespace EvvaRex.UI.Blazor.GraphQL
{
    /// <summary>
    /// Same singleton shape as the other subscription documents: a private constructor, a static
    /// Instance and Kind fixed to Subscription.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("StrawberryShake", "15.1.15.0")]
    public class OnComandaPrintStatusChangedSubscriptionDocument : global::StrawberryShake.IDocument
    {
        private OnComandaPrintStatusChangedSubscriptionDocument() { }

        public static OnComandaPrintStatusChangedSubscriptionDocument Instance { get; } = new OnComandaPrintStatusChangedSubscriptionDocument();

        public global::StrawberryShake.OperationKind Kind => global::StrawberryShake.OperationKind.Subscription;

        /// <summary>
        /// A new array is allocated on every read, so the span never exposes shared storage.
        /// ToString turns it back into text with UTF-8.
        /// </summary>
        public global::System.ReadOnlySpan<byte> Body => new byte[] { 115, 117, 98, 115, 99, 114, 105, 112, 116, 105, 111, 110, 32, 79, 110, 67, 111, 109, 97, 110, 100, 97, 80, 114, 105, 110, 116, 83, 116, 97, 116, 117, 115, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 111, 110, 67, 111, 109, 97, 110, 100, 97, 80, 114, 105, 110, 116, 83, 116, 97, 116, 117, 115, 67, 104, 97, 110, 103, 101, 100, 32, 123, 32, 95, 95, 116, 121, 112, 101, 110, 97, 109, 101, 32, 115, 116, 114, 73, 100, 68, 111, 99, 117, 109, 101, 110, 116, 111, 32, 105, 115, 80, 114, 105, 110, 116, 105, 110, 103, 32, 115, 116, 114, 80, 114, 105, 110, 116, 105, 110, 103, 66, 121, 32, 125, 32, 125 };

        /// <summary>
        /// Algorithm label and value are fixed here. Hash.Value is what a request built from this
        /// document would send as its id.
        /// </summary>
        public global::StrawberryShake.DocumentHash Hash { get; } = new global::StrawberryShake.DocumentHash("md5Hash", "51b07e644ff26f5ca1e6c3ddd5b1360b");

        public override string ToString() => global::System.Text.Encoding.UTF8.GetString(Body);
    }
}
