using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.Generic;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Totals the documents the document control search left in parms.Documentos.
        /// </summary>
        public static Task TotalizarDocumentosControlDocumentalAsync(ControlDocumentalParms parms) => TotalizarDocumentos(parms);

        /// <summary>
        /// Confirms the document (and prints it, as ConfirmarDocumento does by default); no button
        /// for a document that can no longer be modified.
        /// </summary>
        public static Task<DelegateCommandBase> ComandoConfirmarDocumento(EngineDocument doc)
            => Task.FromResult(NuevoComando(doc, "Confirmar", 1, () => ConfirmarDocumento(doc), () => doc.IsValid));

        public static Task<DelegateCommandBase> ComandoConfirmarDocumentoConImpresion(EngineDocument doc)
            => Task.FromResult(NuevoComando(doc, "Confirmar", 1, () => ConfirmarDocumento(doc, dontPrint: false), () => doc.IsValid));

        public static Task<DelegateCommandBase> ComandoConfirmarDevolucion(EngineDocument doc)
            => Task.FromResult(NuevoComando(doc, "Confirmar", 1, () => ConfirmarDevolucion(doc), () => doc.IsValid));

        /// <summary>
        /// Discards the unconfirmed changes of the document (CancelarDocumento).
        /// </summary>
        public static Task<DelegateCommandBase> ComandoCancelarDocumento(EngineDocument doc)
            => Task.FromResult(NuevoComando(doc, "Cancelar", 4, () => CancelarDocumento(doc), () => true));

        static DelegateCommandBase NuevoComando(EngineDocument doc, string caption, int index, Func<Task> accion, Func<bool> habilitado)
        {
            if (!doc.CanBeModified) return null;
            return new DelegateCommandBase(async p => await accion(), p => doc.CanBeModified && habilitado()) { Caption = caption, Index = index };
        }

        /// <summary>
        /// The commands most documents show: confirm, cancel and print.
        /// </summary>
        public static List<CommandSetElement> GetDefaultCommands() => new List<CommandSetElement>
        {
            new CommandSetElement(ComandoConfirmarDocumento),
            new CommandSetElement(ComandoCancelarDocumento),
            new CommandSetElement(ComandoImprimirDocumento)
        };
    }
}
