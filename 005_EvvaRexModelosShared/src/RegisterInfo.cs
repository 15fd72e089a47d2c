using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    /// Registration of this device with the licensing service, kept as the single row with ID 1 of
    /// the local SQLite table.
    /// </summary>
    public class RegisterInfo : BaseModel
    {
        private string _EmpresaId;
        private string _TokenId;
        private string _DeviceId;

        [PrimaryKey]
        public int ID { get; set; }
        public string EmpresaId { get => _EmpresaId; set => SetProperty(ref _EmpresaId, value); }
        public string TokenId { get => _TokenId; set => SetProperty(ref _TokenId, value); }
        public string DeviceId { get => _DeviceId; set => SetProperty(ref _DeviceId, value); }
    }
}
