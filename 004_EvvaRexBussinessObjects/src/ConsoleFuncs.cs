namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Console output of the command-line tools (031) and of the file/third-party jobs they run: errors in red,
    /// highlighted titles, "label: value" lines.
    /// </summary>
    public static class ConsoleFuncs
    {
        public static void WriteError(string text) => Write(text, ConsoleColor.Red, true);

        public static void WriteHighLightText(string text, bool newLine = true) => Write(text, ConsoleColor.Yellow, newLine);

        public static void WriteLabeledInfo(string label, string value)
        {
            Write($"{label}: ", ConsoleColor.Cyan, false);
            Console.WriteLine(value);
        }

        /// <summary>Waits for a key before the tool goes on.</summary>
        public static void WriteContinuar()
        {
            Write("Presione una tecla para continuar...", ConsoleColor.Yellow, true);
            Console.ReadKey(true);
        }

        private static void Write(string text, ConsoleColor color, bool newLine)
        {
            var previous = Console.ForegroundColor;
            Console.ForegroundColor = color;
            if (newLine) Console.WriteLine(text); else Console.Write(text);
            Console.ForegroundColor = previous;
        }
    }
}
