/*
 * Plain holder pairing the system user's data with the station configuration; no behavior, and
 * both properties start null.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;

namespace EvvaRex.Modelos.Shared
{
    public class ConfigInfo
    {
        public SystemUser UserInfo { get; set; }
        public Merlin_ParametrosEmpresa_Estaciones EstacionInfo { get; set; }

        public ConfigInfo() { }
    }
}
