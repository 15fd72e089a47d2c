namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Los modos de los seriales pueden ser determinados por el managment interfaces, segun los datos que se ingresen con
    /// estos tipos de seriales:
    /// 1. Serial comercial que se puede usar cómo una comida un objeto o un item maestro.
    /// 2. Serial Inventariable en donde se requiere un control de este item a través de este serial o codigo, donde se puede
    ///    controlar la existencia de este serial
    /// En detalles de productos compuestos se maneja también que en estas listas no se exploten los seriales de estos.
    /// </summary>
    public enum ModoSerial
    {
        /// <summary>
        /// 
        /// Sin serial permitiría hacer una venta de un item fraccionable,
        /// o un item normal del cual no se esta haciendo control de inventario
        /// a través de un serial
        /// </summary>
        SinSerial = 1,
        /// <summary>
        /// El serial comercial aplica a items en donde el serial es un dato auxiliar que no 
        /// tiene trazabilidad sobre el inventario, pero si es obligatorio ingresarlo, y la tipografía
        /// es estandar (todo a la izquierda)
        /// </summary>
        SerialInformativo =2,
        /// <summary>
        /// El serial inventariable es un serial que si tiene trazabilidad sobre el inventario, es decir
        /// que con este serial  va a haber un control estricto del inventario, versus la existencia de este item
        /// en particular
        /// </summary>
        SerialInventariable=3
    }
}
