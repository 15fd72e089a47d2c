/*
 * Pairs finished SQL command text with the parameter object sent alongside it.
 */
namespace EvvaRex.Tools.Dapper
{
    public class ExecParms
    {
        public string Command { get; set; }
        public object CommandParameters { get; set; }
    }
}
