/*
 * Sets a new date on a document's billing header, then on the movement rows that belong to it. The
 * module of the header picks the table: billing movements, accounting-category novelties or
 * point-of-sale orders. Every change is held by one context from Credentials.Db until a single
 * save. Errors are not thrown; they are added to the returned EstadoProceso.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using Labels = EvvaRex.Recursos.Lenguaje.Labels;
using Errores = EvvaRex.Recursos.Lenguaje.Errores;
namespace EvvaRex.Modelos.DataRepository
{
    public static partial class DocumentsRepository
    {
        public static async Task<EstadoProceso> UpdateFechaDocumento(string idDocumento, DateTime fecha)
        {
            var estado = new EstadoProceso();
            using (var cx = Credentials.Db)
            {
                try
                {
                    //Actualizo la fecha del documento
                    var doc = cx.Merlin_MovimientoDocumentosFacturacion_Enc.Where(x => x.StrIdDocumento == idDocumento).FirstOrDefault();
                    if (doc != null)
                    {
                        doc.DatFechaDocumento = fecha;
                        // Marking the column modified makes the save write DatFechaDocumento even
                        // when change detection would see no difference.
                        cx.Entry(doc).Property("DatFechaDocumento").IsModified = true;
                    }
                    //Actualizo la fecha de los movimientos
                    if (doc.IntIdModulo == (int)Modules.Facturacion)
                    {
                        // Every row of the document in the module's table gets the new date. A
                        // module outside these three leaves all rows untouched, so only the header
                        // is saved.
                        foreach (var item in cx.Merlin_Movimientos.Where(x => x.StrIdDocumento == idDocumento))
                        {
                            item.DatFecha = fecha;
                            cx.Entry(item).Property("DatFecha").IsModified = true;
                        }
                    }
                    else if (doc.IntIdModulo == (int)Modules.CategoriasContables)
                    {
                        foreach (var item in cx.Merlin_Movimientos_Novedades.Where(x => x.StrIdDocumento == idDocumento))
                        {
                            item.DatFecha = fecha;
                            cx.Entry(item).Property("DatFecha").IsModified = true;
                        }
                    }
                    else if (doc.IntIdModulo == (int)Modules.PuntoDeVenta)
                    {
                        foreach (var item in cx.Merlin_Movimientos_Pedidos.Where(x => x.StrIdDocumento == idDocumento))
                        {
                            item.DatFecha = fecha;
                            cx.Entry(item).Property("DatFecha").IsModified = true;
                        }
                    }

                    // One save writes the header and the rows together, and Entity Framework runs
                    // it in one transaction, so a failure keeps the old dates everywhere.
                    await cx.SaveChangesAsync();
                }
                catch (Exception ex)
                {
                    // The exception is recorded, not rethrown, so the caller has to check the
                    // returned estado to learn that the update failed.
                    estado.AddInconsistencia("Actualizar Fecha de documento", ex);
                }
            }
            return estado;
        }
    }
}
