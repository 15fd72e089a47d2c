/*
 * Posts a billing document header to payables (CausarCxP) or receivables (CausarCxC) by running
 * two SQL scripts from Scripts through the Entity Framework context. Each method runs the
 * deductions and withholdings script first, then the portfolio script. Any exception from either
 * command is caught and recorded as an error in the returned EstadoProceso, so callers must
 * inspect it rather than expect a throw.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects
{
    public static class CausarDocumentos
    {
        /// <summary>
        /// Causacion de documentos correspondientes a CxP
        /// </summary>
        /// <param name="Documento"></param>
        /// <param name="dbContext"></param>
        public static EstadoProceso CausarCxP(Merlin_MovimientoDocumentosFacturacion_Enc Documento, EvvaRexEntities dbContext)
        {
            EstadoProceso ep = new EstadoProceso(Documento);
            // The company id is read and cast before the try block, so a missing or non-int
            // parameter throws to the caller instead of being recorded in ep.
            int idEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
            // string.Format fills the script's placeholders in order with company id, contract
            // number and document id; a null Merlin_Contratos throws here, outside the try.
            string sqlCommand = string.Format(Scripts.DOCUMENTO_MantenimientoCarteraCxP, idEmpresa, Documento.Merlin_Contratos.NumContratoNumero, Documento.StrIdDocumento);
            string sqlCommandOpciones = string.Format(Scripts.DOCUMENTO_ProporcionarDeduccionesRetenciones, Documento.StrIdDocumento, 1, 1); // Siempre será reconocido el documento con borrado de deducciones y retenciones

            try
            {
                // The options script runs first; if it throws, the portfolio script is skipped and
                // only the catch runs.
                dbContext.Database.ExecuteSqlCommand(sqlCommandOpciones);
                dbContext.Database.ExecuteSqlCommand(sqlCommand);

            }
            catch (Exception ex)
            {
                // The failure is stored as an Error-type inconsistency carrying the Message of an
                // EvvaRexException built around the caught exception.
                ep.AddInconsistencia(Errores.DOCUMENTO_CxP_NoSePudoCausar, new EvvaRexException("", ex).Message, TipoInconsistencia.Error);
            }
            return ep;
        }

        public static EstadoProceso CausarCxC(Merlin_MovimientoDocumentosFacturacion_Enc Documento, EvvaRexEntities dbContext)
        {
            EstadoProceso ep = new EstadoProceso(Documento);
            int idEmpresa = (int)ParametrosEmpresa.ParametroEmpresa("IntIdEmpresa");
            string sqlCommand = string.Format(Scripts.DOCUMENTO_ReprocesarCxC, idEmpresa, Documento.Merlin_Contratos.NumContratoNumero, Documento.StrIdDocumento);

            // Unlike CausarCxP, the third argument is 0, and the main script is the receivables
            // reprocess script.
            string sqlCommandOpciones = string.Format(Scripts.DOCUMENTO_ProporcionarDeduccionesRetenciones, Documento.StrIdDocumento, 1, 0); // Siempre será reconocido el documento sin borrado de deducciones y retenciones

            try
            {
                dbContext.Database.ExecuteSqlCommand(sqlCommandOpciones);
                dbContext.Database.ExecuteSqlCommand(sqlCommand);

            }
            catch (Exception ex)
            {
                ep.AddInconsistencia(Errores.DOCUMENTO_CxP_NoSePudoCausar, new EvvaRexException("", ex).Message, TipoInconsistencia.Error);

            }

            return ep;
        }



    }
}
