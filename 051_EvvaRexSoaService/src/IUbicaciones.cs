/*
 * Declares the contract for tables and their groups: listing tables by type, or by type and group;
 * reading one table or its detail; setting a table's state; and taking or releasing a lock on a
 * location keyed by a guid. Only SetMesaState is synchronous, and the two lock operations take no
 * credentials.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvvaRex.Soa.Service
{
    [ServiceContract]
    public interface IUbicaciones
    {
        [OperationContract]
        Task<string> GetMesasByType(string creds, string type);

        [OperationContract]
        Task<string> GetMesaById(string creds, int id);

        [OperationContract]
        Task<string> GetMesasByTypeGroup(string creds, string type, int idUbicacion);

        [OperationContract]
        bool SetMesaState(string creds, int Id, string state);

        [OperationContract]
        Task<string> GetGruposByType(string creds, string type);

        [OperationContract]
        Task<string> GetDetalleMesaAsync(string creds, int idMesa);

        [OperationContract]
        Task<string> RealeaseLock(int idUbicacion, string guid, bool forzar);

        [OperationContract]
        Task<string> GetLock(int idUbicacion, string guid);
    }
}
