namespace EvvaRex.Modelos.Shared.Enums
{
    public static partial class Tags
    {
        /// <summary>
        /// Tags of the incoterms group (EvvaRexTagsGroups.FACEIncoterms_17).
        /// </summary>
        public static class FACEIncoterms
        {
            /// <summary>
            /// The tag that marks the group's elements.
            /// </summary>
            public static EvvaRexTags FaceElemento = EvvaRexTags.FaceElemento_1000017;
        }
    }
}
