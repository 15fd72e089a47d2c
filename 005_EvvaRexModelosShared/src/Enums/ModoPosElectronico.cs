namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// SinEstablecer is explicit zero, so a default field means no electronic POS method is chosen.
    /// </summary>
    public enum ModoPosElectronico
    {        
        /// <summary>
        /// Sin definir, que método van utilizar para facturar electronicamente por POS es sin definir
        /// </summary>
        SinEstablecer =0,
        /// <summary>
        /// Este modo solo se activa al enviar correo, con el fin de facilitarle a los clientes el ingreso de sus datos
        /// en la factura, pero no obliga al cliente a través de resolución a sacar factura electrónica el count.
        /// </summary>
        FacturaElectronicaRecomendada,
        /// <summary>
        /// Este modo lo que dice la resoluciópn renovada de septiembre de 2023
        /// es que no se requiere una factura de venta cuando la compra no supera las 300 Uvt ($13.700.000) 
        /// y se emite a consumidores finales (Deben ser personas naturales), sino apenas punto de venta, 
        /// con estos puntos que piden en la factura:
        /// * Numeración
        /// * Fechahora emisión
        /// * Nombre o razón social del obligado a emitir el documento equivalente POS (DE POS)
        /// * Dirección de la sede del establecimiento
        /// * Valor total de la operación
        /// * Concepto del cobro del IVA
        /// f) Si se detecta que hay IVA en ITems, aplica que obligatoriamente el COMPRADOR REGISTRE NIT, debidamente registrado en BD
        /// 
        /// El DE POS No da Derecho a Devoluciones. solo cuando supera 213 Uvt, se requiere una Factura de Venta abalada
        /// con Factura Electrónica. Por ello se requiere que una compra se realice posterior a confirmar que ha sido exitosa
        /// la de la factura
        /// </summary>
        DocumentoEquivalentePOSresolucion165_2023,
        /// <summary>
        /// The first three members take 0, 1 and 2 by position; this one is pinned to 3, so its
        /// number does not depend on the members above it.
        /// </summary>
        FacturaElectronicaResolucion042_2020_5_Uvt_Descontinuado = 3,
        Clasico = 4,
        Equivalente = DocumentoEquivalentePOSresolucion165_2023,
        Electronico = FacturaElectronicaRecomendada,
        Obligatorio = 5,
    }
}
