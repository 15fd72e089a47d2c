using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// One named setting of the company database (table SystemSettings, key Key): the value is kept
    /// as text with the type it is read as, e.g. the last e-mail date that the DIAN purchase import
    /// read ("UltimaFechaEmailLeido", round-trip "o" format).
    /// </summary>
    public class SystemSettings : BaseModel
    {
        [PrimaryKey]
        public string Key { get; set; }
        public string Value { get; set; }
        public string DataType { get; set; }
        public string Category { get; set; }
        public string Description { get; set; }
        public bool IsSystemSettings { get; set; }
    }
}
