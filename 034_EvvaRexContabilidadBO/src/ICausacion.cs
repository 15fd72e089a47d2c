/*
 * Contract for processing one billing document: CausarDocumento takes a
 * Merlin_MovimientoDocumentosFacturacion_Enc, with Borrar defaulting to true, and returns an
 * EstadoProceso. Per-kind methods take lists of movements, remissions or orders. The db context,
 * the current Documento and EstadoCausacion are exposed as properties that all these methods can
 * share.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.ContabilidadBO
{
    public interface ICausacion
    {
        EvvaRexEntities db { get; set; }
        EstadoProceso EstadoCausacion { get; set; }
        Merlin_MovimientoDocumentosFacturacion_Enc Documento { get; set; }

        void ReprocesarTercero(Merlin_Contratos tercero);

        EstadoProceso CausarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc documento, bool Borrar = true);

        /// <summary>
        /// The list-taking methods return void, so their results reach the caller only through
        /// shared state such as EstadoCausacion.
        /// </summary>
        void ItemsServicios(List<Merlin_Movimientos> ListaItems);

        void Deducciones(List<Merlin_Movimientos> ListaItems);

        void Anticipos(List<Merlin_Movimientos> ListaItems);

        void Retenciones(List<Merlin_Movimientos> ListaItems);

        void AjusteEnCambio(List<Merlin_Movimientos> ListaItems);

        void Remisiones(List<Merlin_Movimientos_Novedades> ListaItems);

        void Pedidos(List<Merlin_Movimientos_Pedidos> ListaItems);
    }
}
