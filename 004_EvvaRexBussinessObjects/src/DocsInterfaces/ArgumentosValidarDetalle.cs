using EvvaRex.Modelos.Transaccional;
using System;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    /// <summary>
    /// Groups the inputs needed to validate one document line, so they can be handed to an
    /// IValidarDetalleBehavior as a single object.
    /// </summary>
    public class ArgumentosValidarDetalle
    {
        /// <summary>
        /// Representa el objeto de detalle a procesar
        /// </summary>
        public IDetalleMovimiento Detalle { get; set; }

        /// <summary>
        /// Representa la conexion global
        /// </summary> 
        public EvvaRexEntities dbContext { get; set; }

        /// <summary>
        /// Representa el maestro del documento a validar
        /// </summary>
        public Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; set; }

        /// <summary>
        /// Representa el tipo de detalle esperado a procesar
        /// </summary>

        public Type TipoDetalleEsperado { get; set; }

        /// <summary>
        /// Indica si los detalles procesados deberian de tener definidos una cantidad
        /// </summary>
        public bool ExigirCantidad { get; set; }

        /// <summary>
        /// Indica si los detalles procesados deberian de tener definida una Cantidad en unidad de menor medida
        /// </summary>
        public bool ExigirCantidadUM2 { get; set; }

        /// <summary>
        /// Representa el tipo de movimiento definido en el maestro del documento
        /// </summary>
        public Merlin_INV_TipoMovimiento TipoMovimientoDigitado { get; set; }
        
        /// <summary>
        /// Representa la bodega seleccionada por el usuario para el documento que se procesa 
        /// </summary>
        public Merlin_INV_Bodegas BodegaDigitada { get; set; }

        /// <summary>
        /// Representa la implementacion de IValidarDetalleBehavior que define como se validaran un conjunto de detalles 
        /// </summary>
        public IValidarDetalleBehavior ValidarDetalleBehavior { get; set; }

        /// <summary>
        /// Inicializa el conjunto de atributos que se requieren, opcionalmente, para validat una colleccion de detalles 
        /// </summary>
        public ArgumentosValidarDetalle(Merlin_MovimientoDocumentosFacturacion_Enc doc, IDetalleMovimiento det, EvvaRexEntities db, Merlin_INV_TipoMovimiento Mov, Merlin_INV_Bodegas Bod, IValidarDetalleBehavior VldDetBH)
        {
            Doc = doc;
            Detalle = det;
            dbContext = db;
            TipoMovimientoDigitado = Mov;
            BodegaDigitada = Bod;
            // By default a line must carry a quantity, while a quantity in the smaller unit of
            // measure is optional. Callers that need other rules change these properties after
            // construction.
            ExigirCantidad = true;
            ExigirCantidadUM2 = false;
            ValidarDetalleBehavior = VldDetBH;
        }

        /// <summary>
        /// Returns true only when the line, the database context and the document header are all
        /// present. An invalid set of arguments should not be validated further.
        /// </summary>
        public bool ArgumentosValidos()
        {
            // The validation strategy, movement type and warehouse are not checked here, so they
            // may still be null when this returns true.
            if (this.Detalle == null || this.dbContext == null || Doc == null)
            {
                return false;
            }
            else
                return true;
        }
    }

}
