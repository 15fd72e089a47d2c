using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataPos
{
    /// <summary>
    /// Documents that the hotel reception stores by code, in the caller's context and transaction.
    /// </summary>
    public static class SaveDocumentos
    {
        /// <summary>
        /// The check-in document: a reception document for the billing third party of the registration, on the room,
        /// with the rate item and quantity of the registration and the lines of the room's pending order (the
        /// reservation advance is built the same way in EngineFuncs.CreateDocReservaAsync).
        /// </summary>
        public static async Task<EngineDocument> SaveCheckIn(EvvaRex_Hotel_RegistroHuesped registro, string idPedido, DapperContext dpCx)
        {
            var docDefinition = EngineFuncs.GetDocDefinition(Modules.Recepcion, DocCustomizations.No);
            docDefinition.Config.ModoProcesamiento = ModoProcesamiento.PedirMasTarde;
            docDefinition.Config.IdTercero = registro.NumIdTerceroFactura;
            var doc = await EngineFuncs.CreateDocument(docDefinition.Config, dpCx, intIdMesa: registro.IntIdHabitacion);
            await EngineFuncs.AddItem(doc, registro.NumIdConcepto, registro.NumCantidad);
            if (!string.IsNullOrWhiteSpace(idPedido))
                await EngineFuncs.AgregarDocumentosAFactura(doc, new List<string> { idPedido }, new ProgresoTarea(), dpCx);
            doc.Header.IdRegistroHuesped = registro.IdRegistroHuesped;
            await EngineFuncs.SaveProgramaticDocumentInExternalContext(doc, dpCx);
            return doc;
        }
    }
}
