using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Modelos.Shared.Nomina
{
    /// <summary>
    /// One employee's payroll for a reporting month: the employee, the company, the payroll lines,
    /// the payment dates and the engine document generated for it. The payroll builders read it
    /// through IFaceDoc.NominaInfo.
    /// </summary>
    public class FACENominaInfo
    {
        public NominaEmpleadoInfo Tercero { get; set; }
        public FACE_InfoEmpresa Empresa { get; set; }
        public List<NominaDetalle> Detalle { get; set; } = new();
        public List<DateTime> FechasPago { get; set; } = new();
        public EngineDocument Document { get; set; }
        /// <summary>Ids, prefix and number of the generated document (Document is the engine document).</summary>
        public EvvaRex.FacturaElectronica.Documento Doc { get; set; }
        public int Mes { get; set; }
        public int Anio { get; set; }
        public EstadoProceso EstadoValidar { get; set; } = new EstadoProceso();

        /// <summary>
        /// Whether a payroll document can be built for the employee: the worker type and subtype
        /// DIAN asks for and a valid hire date. What is missing is added to EstadoValidar.
        /// </summary>
        public Task<bool> SePuedeGenerarDocumento()
        {
            EstadoValidar.HandleError(Tercero == null || string.IsNullOrWhiteSpace(Tercero.TipoTrabajador), Errors.NOMINA_TipoTrabajadorRequerido);
            EstadoValidar.HandleError(Tercero == null || string.IsNullOrWhiteSpace(Tercero.SubTipoTrabajador), Errors.NOMINA_SubTipoTrabajadorRequerido);
            EstadoValidar.HandleError(Tercero == null || Tercero.FechaIngreso == default, Errors.NOMINA_FechaIngresoNoEsValida);
            return Task.FromResult(!EstadoValidar.TieneInconsistencias);
        }

        /// <summary>
        /// Completes Doc from the generated note's header: its numbering resolution and the
        /// prefix of its document type.
        /// </summary>
        public Task InfoRelacion()
        {
            Doc.IdResolucion = Document.Header.IntIdResolucion ?? 0;
            Doc.Prefijo ??= Document.Header.Merlin_TiposDocumentos?.StrPrefijoDocumento ?? string.Empty;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Once DIAN accepted the adjustment note, marks the document it adjusts as replaced or,
        /// for a deleting note, as deleted.
        /// </summary>
        public async Task RegistrarLogReemplazoEliminacionNomina()
        {
            var header = Document.Header;
            var estado = header.TipoNotaAjusteNomina == (int)TipoNotaAjusteNomina.Eliminar ? EstadoDocumentoNomina.Eliminado : EstadoDocumentoNomina.Reemplazado;
            using var dpCx = Cx.Clone(Document.Context);
            await dpCx.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set EstadoDocumentoNomina = @Estado where StrIdDocumento = @IdDocumentoBase",
                                    new { Estado = (int)estado, IdDocumentoBase = header.StrIdDocumentoBaseNota });
        }
    }
}
