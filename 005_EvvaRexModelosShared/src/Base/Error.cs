namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Error
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Error(int code, string description)
        {
            ErrorCode = code;
            Descripcion = description;
        }

        /// <summary>
        /// Codigo
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// Descripcion
        /// </summary>
        public string Descripcion { get; set; }

        /// <summary>
        /// Dar formato
        /// </summary>
        public string Format(object[] parms)
        {
            // A null parms returns the text as is; otherwise, a placeholder beyond the given
            // values or a lone brace throws FormatException.
            return parms == null ? Descripcion : string.Format(Descripcion, parms);
        }
    }
}
