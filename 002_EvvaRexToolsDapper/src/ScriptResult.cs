/*
 * Holds script text with an error flag, false by default, and a message.
 */
namespace EvvaRex.Tools.Dapper
{
    public class ScriptResult
    {
        public string Script { get; set; }
        public bool HasErrors { get; set; } = false;
        public string Error { get; set; }
    }
}
