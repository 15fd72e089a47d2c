namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Types of Excel Data types
    /// </summary>
    public static class ExcelDataTypes
    {
        /// <summary>
        /// Indicates the value is a shared string
        /// </summary>
        public const string SharedString = "s";
        /// <summary>
        /// Indicates the value is an inline string
        /// </summary>
        public const string InlineString = "inlineStr";
        /// <summary>
        /// Indicates an error
        /// </summary>
        public const string Error = "e";
        /// <summary>
        /// Specifies a boolean value
        /// </summary>
        public const string Boolean = "b";
        /// <summary>
        /// Specifies a number
        /// </summary>
        public const string Number = "n";
        /// <summary>
        /// Specifies a string stored in a cell.
        /// </summary>
        public const string String = "str";
        /// <summary>
        /// Specifies a date value
        /// </summary>
        public const string Date = "d";
    }
}
