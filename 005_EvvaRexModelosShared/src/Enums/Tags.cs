/*
 * Gathers selected EvvaRexTags values into nested static classes, so callers can use short names
 * for profile and field-source tags instead of the numbered enum members.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public static partial class Tags
    {


        /// <summary>
        /// Holds four fields, and each one is set to a different EvvaRexTags member.
        /// </summary>
        public static class AppProfiles
        {
            public static EvvaRexTags PerfilMesero = EvvaRexTags.PerfilMesero_90;
            public static EvvaRexTags PerfilCajero = EvvaRexTags.PerfilCajero_91;
            public static EvvaRexTags PerfilMucama = EvvaRexTags.PerfilMucama_92;
            public static EvvaRexTags PerfilAutoservicio = EvvaRexTags.PerfilAutoservicio_93;
        }


        /// <summary>
        /// Holds three fields. Because they are static but not readonly, code can reassign them
        /// while the program runs.
        /// </summary>
        public static class DriverFieldSource
        {
            public static EvvaRexTags Database = EvvaRexTags.Database_206;
            public static EvvaRexTags Function = EvvaRexTags.Function_207;
            public static EvvaRexTags DefaultValue = EvvaRexTags.DefaultValue_208;
        }



    }
}
