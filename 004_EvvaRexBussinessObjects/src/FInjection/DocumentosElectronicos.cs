/*
 * Holds two injected asynchronous functions and exposes wrappers that forward a document id and
 * database context to them. One function prepares a document for sending and the other sends it
 * synchronously. Configure must run before either wrapper is called; until then each wrapper
 * throws InvalidOperationException instead of invoking a null delegate.
 */
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FInjection
{
    /// <summary>
    /// Bridge de DI para operaciones de documentos electrónicos.
    /// </summary>
    public static class DocumentosElectronicos
    {
        public delegate Task<bool> PrepareBillForSendFunc(string idDocumento, DapperContext context);
	    public delegate Task<PostprocesoFaceAction> SendBillSyncFunc(string idDocumento, DapperContext context);
        private static PrepareBillForSendFunc _prepareBillForSend;
        private static SendBillSyncFunc _SendBillSync;

        /// <summary>
        /// Both delegates are required. A null func throws before anything is stored, but a null
        /// sendFunc throws after the prepare delegate has already been replaced.
        /// </summary>
        public static void Configure(PrepareBillForSendFunc func, SendBillSyncFunc  sendFunc)
        {
            _prepareBillForSend = func ?? throw new ArgumentNullException(nameof(func));
            _SendBillSync = sendFunc ?? throw new ArgumentNullException(nameof(sendFunc));
        }

		public static async Task<bool> PrepareBillForSendAsync(string idDocumento, DapperContext context)
        {
            if (_prepareBillForSend is null)
                throw new InvalidOperationException("PrepareBillForSend function has not been injected.");
            return await _prepareBillForSend(idDocumento,context);
        }

		public static async Task<PostprocesoFaceAction> SendBillSyncFuncAsync(string idDocumento, DapperContext context)
		{
			if (_SendBillSync is null)
				throw new InvalidOperationException("SendBillSync function has not been injected.");
			return await _SendBillSync(idDocumento,context);
		}

	}
}
