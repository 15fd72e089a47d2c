using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Reads the flags a schema value stores as text (true/1/si, false/0/no) through 005's StringExtension.
    /// </summary>
    public static class ConversionHelper
    {
        public static bool IsBool(string text) => text.StringToBool() != null;

        public static bool GetBoolFromString(string text) => text.GetBoolFromString();
    }
}
