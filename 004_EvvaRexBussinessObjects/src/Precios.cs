/*
 * Looks up and maintains product prices held in price lists. The static helpers find the list
 * flagged BitListaSistema. Through the active-price view merlin_ListaPreciosDetalle_Activa they
 * resolve a product's NumIdPrecio, and then its full Merlin_ListaPreciosdetalle row. Most helpers
 * open and dispose their own context, while one overload works on a context the caller supplies.
 * ActualizarPrecio is the instance operation, gated by the "ActualizarPrecio" permission, that
 * edits an existing price row or creates one and reports the outcome through an EstadoProceso
 * instead of throwing.
 */
using System;
using System.Data.Entity;
using System.Linq;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Threading.Tasks;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Recursos;
using EvvaRex.Modelos.Shared;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Registers the class under the Precios security module; the "ActualizarPrecio" key declared
    /// on the method below is the one IsAllowed checks.
    /// </summary>
    [IsSecured("Precios", SecurityModules.Precios, "Precios* Permite Gestionar precios de productos")]
    public class Precios : EvvaRexViewModelBase
    {

        /// <summary>
        /// Retorna el id de la lista de precios 'Sistema'
        /// </summary>
        /// <returns></returns>
        public static int IdListaPreciosSistema()
        {
            // The context is disposed when the using block ends, so only the plain int id leaves
            // it.
            using (var db = Credentials.DbNoDetectChanges)
            {
                // First throws when no list carries BitListaSistema; the query has no ordering, so
                // with several flagged lists the one picked is not fixed by this code.
                var listaPreciosLocales = (from x in db.Merlin_ListasPrecios
                                           where x.BitListaSistema
                                           select x.IntIdLista).First();

                return listaPreciosLocales;

            }
        }
        /// <summary>
        /// Retorna el id del precio para un item que se encuentre en la lista de precios del sistema
        /// </summary>
        /// <param name="NumIdConcepto">Id único del producto</param>
        /// <returns></returns>
        public static decimal IdPrecioListSistema(decimal NumIdConcepto)
        {

            using (var db = Credentials.DbNoDetectChanges)
            {
                // Same system-list lookup as IdListaPreciosSistema, repeated inline so both
                // queries run on this one context.
                int ListaSistema = (from x in db.Merlin_ListasPrecios
                                    where x.BitListaSistema
                                    select x.IntIdLista).First();

                // Reads the id from the active-price view rather than the detail table; First
                // throws if the product has no active row in the system list.
                var IdPrecio = (from p in db.merlin_ListaPreciosDetalle_Activa
                                where (p.NumIdConcepto == NumIdConcepto) && (p.IntIdLista == ListaSistema)
                                select p.NumIdPrecio).First();

                return IdPrecio;


            }
        }
        /// <summary>
        /// Obtiene el precio aplicable a la compra o venta del producto
        /// </summary>
        /// <param name="NumIdConcepto">número único del producto</param>
        /// <param name="db">db de la base de datos</param>
        /// <returns></returns>
        public static Merlin_ListaPreciosdetalle PrecioActual(decimal NumIdConcepto, EvvaRexEntities db)
        {
            // Runs on the caller's context and leaves it open; nothing in this overload disposes
            // db.
            int ListaSistema = (from x in db.Merlin_ListasPrecios
                                where x.BitListaSistema
                                select x.IntIdLista).First();

            var IdPrecio = (from p in db.merlin_ListaPreciosDetalle_Activa
                            where (p.NumIdConcepto == NumIdConcepto) && (p.IntIdLista == ListaSistema)
                            select p.NumIdPrecio).First();


            // The view only yields the id; this third query loads the full detail row for that id.
            var precio = (from p in db.Merlin_ListaPreciosdetalle
                          where p.NumIdPrecio == (IdPrecio)
                          select p).First();

            return precio;
        }
        /// <summary>
        /// Obtiene el precio aplicable a la compra o venta del producto
        /// </summary>
        /// <param name="NumIdConcepto">número único del producto</param>
        /// <param name="IntIdLista">Número de Lista del producto</param>
        /// <returns></returns>
        public static Merlin_ListaPreciosdetalle PrecioActual(decimal NumIdConcepto, int IntIdLista)
        {


            using (var db = Credentials.DbNoDetectChanges)
            {
                Merlin_ListaPreciosdetalle precio = null;
                try
                {
                    // FirstOrDefault yields 0 when the product has no active row in list
                    // IntIdLista, and the guard below then skips the detail query so precio stays
                    // null.
                    var IdPrecio = (from p in db.merlin_ListaPreciosDetalle_Activa
                                    where (p.NumIdConcepto == NumIdConcepto) && (p.IntIdLista == IntIdLista)
                                    select p.NumIdPrecio).FirstOrDefault();

                    if (IdPrecio > 0)
                        precio = (from x in db.Merlin_ListaPreciosdetalle
                                  where x.NumIdPrecio == IdPrecio
                                  select x).FirstOrDefault();

                }
                catch (Exception ex)
                {
                    // Any failure inside the try is replaced by the same item-without-price error,
                    // built from the product description and the list name; these lookups use
                    // First, so an unknown product or list id throws an InvalidOperationException
                    // here instead.
                    throw new EvvaRexException(String.Format(Recursos.Lenguaje.Errores.PRECIOS_ItemSinPrecio,
                                                                        (from x in db.Merlin_ConceptosFacturacion
                                                                         where x.NumIdConcepto == NumIdConcepto
                                                                         select x).First().StrDescripcionConcepto.Trim(),
                                                                         (from x in db.Merlin_ListasPrecios
                                                                          where x.IntIdLista == IntIdLista
                                                                          select x).First().StrNombreLista.Trim()));
                }
                // Example: product 15 with no active row in list 3 gives IdPrecio 0, precio stays
                // null, and this exception is thrown, so callers never receive null.
                if (precio == null)
                    throw new EvvaRexException(String.Format(Recursos.Lenguaje.Errores.PRECIOS_ItemSinPrecio,
                                                                       (from x in db.Merlin_ConceptosFacturacion
                                                                        where x.NumIdConcepto == NumIdConcepto
                                                                        select x).First().StrDescripcionConcepto.Trim(),
                                                                        (from x in db.Merlin_ListasPrecios
                                                                         where x.IntIdLista == IntIdLista
                                                                         select x).First().StrNombreLista.Trim()));


                return precio;
            }
        }

        /// <summary>
        /// Actualiza un registros en la tabla de precios
        /// </summary>
        /// <param name="Idprecio"> Referencia única del precio a modificar</param>
        /// <param name="Valor">Nuevo valor del precio</param>
        [SecurityOptions("Precios", "Actualizar precio:*Permite crear o actualizar el precio de un unico item a la vez.", "ActualizarPrecio", true)]
        public Task<EstadoProceso> ActualizarPrecio(int ListaPrecios, decimal NumIdConcepto, decimal Idprecio, decimal Valor, bool ImpuestoIncluido)
        {
            // The work runs through Task.Factory.StartNew; failures inside the try are recorded in
            // rsp, so callers inspect the returned EstadoProceso rather than catching.
            return Task.Factory.StartNew(() =>
                 {
                     EstadoProceso rsp = new EstadoProceso(null);
                     // When permission is denied, an inconsistency is added and nothing touches
                     // the database.
                     if (this.IsAllowed("ActualizarPrecio"))
                     {
                         // Uses Credentials.Db rather than the no-detect-changes context used by
                         // the read helpers, since rows here are modified and saved.
                         using (var db = Credentials.Db)
                         {
                             bool Crear = Idprecio == 0;
                             try
                             {
                                 // With Idprecio equal to 0 the update branch is skipped and a new
                                 // row is created. Creation is also reached when a nonzero Idprecio
                                 // with a positive Valor finds no row.
                                 if ((Idprecio != 0) && (Valor > 0))
                                
                                {
                                    var precio = (from x in db.Merlin_ListaPreciosdetalle
                                                  where x.NumIdPrecio == Idprecio
                                                  select x).FirstOrDefault();

                                    // Only the value and the tax-included flag change; the
                                    // existing row keeps its concept and list, so NumIdConcepto
                                    // and ListaPrecios are ignored on this path.
                                    if (precio != null)
                                    {
                                        precio.NumValorFacturacion = Valor;
                                        precio.BitImpuestosIncluidos = ImpuestoIncluido;
                                        db.SaveEntity(precio);
                                        rsp.ObjetoAnalizado = precio;
                                    }
                                    else
                                        Crear = true;


                                }
                                if (Crear == true)
                                {
                                    // Creation needs all three values positive; NumIdPrecio is not
                                    // set on the new row before it is passed to SaveEntity.
                                    if ((NumIdConcepto > 0) && (Valor > 0) && (ListaPrecios > 0))
                                    {
                                        var precio = new Merlin_ListaPreciosdetalle();
                                        precio.NumIdConcepto = NumIdConcepto;
                                        precio.IntIdlista = ListaPrecios;
                                        precio.NumValorFacturacion = Valor;
                                        precio.BitImpuestosIncluidos = ImpuestoIncluido;
                                        db.SaveEntity(precio);
                                        rsp.ObjetoAnalizado = precio;
                                    }
                                    else
                                    {
                                        // Names only the parameters that are exactly 0 and leaves
                                        // each other slot empty; for example NumIdConcepto 0,
                                        // Valor 50, ListaPrecios 0 yields the item label, an empty
                                        // middle slot and the list label.
                                        string mensaje = String.Format(Recursos.Lenguaje.Errores.PRECIOS_ParametrosNecesariosInsuficientes,
                                                                        String.Format("{0} {1} {2}",
                                                                                      NumIdConcepto == 0 ? Recursos.Lenguaje.Labels.ITEMS_Nombre : String.Empty,
                                                                                      Valor == 0 ? Recursos.Lenguaje.Labels.GENERAL_Valor : String.Empty,
                                                                                      ListaPrecios == 0 ? Recursos.Lenguaje.Labels.PRECIOS_ListaPrecios : String.Empty));

                                        rsp.AddInconsistencia(Recursos.Lenguaje.Labels.PRECIOS_GestorPrecios, mensaje);
                                    }
                                }



                             }
                             catch (Exception ex)
                             {
                                 // The exception travels with the inconsistency instead of
                                 // propagating, so the task completes normally.
                                 rsp.AddInconsistencia(Recursos.Lenguaje.Labels.PRECIOS_GestorPrecios, Recursos.Lenguaje.Errores.PRECIOS_OtrasExcepciones, ex);
                             }

                         }
                     }
                     else
                         rsp.AddInconsistencia(Recursos.Lenguaje.Labels.PRECIOS_GestorPrecios, Recursos.Lenguaje.Errores.PRECIOS_SinPermisoParaModificarCrear);


                     // rsp.ObjetoAnalizado is assigned only when a row was updated or created.
                     return rsp;
                 });
        }




    }
}
