/*
 * Log event codes fixed at 0–13. Aliases reuse them, so Insert and Creado are 1 and BeforeAulate
 * is Cancel's 4.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum LogEvents
    {
        NaN = 0,
        Create = 1,
        Modify = 2,
        Print = 3,
        Cancel = 4,
        AddRecord = 5,
        DeleteRecord = 6,
        ModifyRecord = 7,
        JustLogRecord = 8,
        LogLostCreatedAgain = 9,
        Insert = Create,
        Creado = Create,
        Update = Modify,
        Modificado = Modify,
        AddDetail = AddRecord,
        FullLog = JustLogRecord,
        BeforeAulate = Cancel,
        /// <summary>
        /// FinishTransmission resumes the new codes at 10, after the aliases.
        /// </summary>
        FinishTransmission = 10,
        Sys_AnularDocs = 11,
        DocumentoEliminado = 12,
        PedidoEliminado = 13,
    }
}
