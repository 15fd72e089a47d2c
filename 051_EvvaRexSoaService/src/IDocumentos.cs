/*
 * Defines the service contract for documents: creating one for a third party and module, adding
 * and deleting item lines, reading, confirming, voiding and printing it, managing production
 * variable components and order conditions, and updating the diner count of a location. Every
 * operation takes a credentials string first and returns its result as a string, asynchronously.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvvaRex.Soa.Service
{
    [ServiceContract]
    public interface IDocumentos
    {
        [OperationContract]
        Task<string> CrearDocumento(string creds, decimal idTercero, Modules module, int idUbicacion, String guid);

        [OperationContract]
        Task<string> AddItemDocumento(string creds, string idDocumento, decimal idTransaccion, decimal idItem, decimal cantidad, bool producido, bool generarOpAlVender);

        [OperationContract]
        Task<string> DeleteItemDocumento(string creds, string idDocumento, decimal idTransaccion);

        [OperationContract]
        Task<string> GetPedidoAsync(string creds, String idDocumento, decimal idTransaccion, int idUbicacion, String guid);

        [OperationContract]
        Task<string> ConfirmarDocumento(string creds, string idDocumento, int idUbicacion, string guid);

        [OperationContract]
        Task<string> AdminComponentesVariablesProduccion(string creds, string compVariableInfo);

        [OperationContract]
        Task<string> AnularDocumento(string creds, string idDocumento, string explicacion, int idUbicacion, String guid);

        [OperationContract]
        Task<string> ImprimirDocumento(string creds, string idDocumento);

        /// <summary>
        /// A single operation covers several actions on order conditions, chosen by the
        /// CrudeOperations value; the condition id, group and description are passed whichever
        /// action is chosen.
        /// </summary>
        [OperationContract]
        Task<string> AdminCondicionesPedido(string creds, string idDocumento, decimal idTransaccion, int idCondicion, CrudeOperations operation, int grupo, string descripcion);

        [OperationContract]
        Task<string> ActualizarComensales(string creds, int idUbicacion, int cantidadComensales);
    }
}
