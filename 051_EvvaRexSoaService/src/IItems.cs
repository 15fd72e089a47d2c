/*
 * Declares the item service contract: reading all items or one item, reading lines, groups by line
 * and items by group, reading a product's technical sheet, downloading the whole catalogue as
 * bytes, and administering item conditions by operation. Every operation returns a string except
 * the catalogue call, which returns bytes.
 */
using EvvaRex.Common.Enums;
using System;
using System.ServiceModel;
using System.Threading.Tasks;


namespace EvvaRex.Soa.Service
{
    [ServiceContract]
    public interface IItems
    {

        [OperationContract]
        Task<string> GetItems(string Token);

        [OperationContract]
        Task<string> GetItem(string Token, decimal IdItem);

        #region "Backup en blanco de items antes genarar codigo automático

        [OperationContract]
        Task<string> GetLineasBR_Async(string credentials);

        [OperationContract]
        Task<string> GetGruposBR_ByLineaAsync(string credentials, decimal linea);

        [OperationContract]
        Task<string> GetItemsBR_ByGrupoAsync(string credentials, decimal grupo);

        #endregion

        [OperationContract]
        Task<string> GetFichaTecnicaProdById(string credentials, decimal idItem);

        [OperationContract]
        Task<Byte[]> GetInMemoryABHCatalog(string credentials);

        [OperationContract]
        Task<string> AdminCondicionesItem(string credentials, string condicionJson, CrudeOperations operation);
    }
}
