namespace EvvaRex.Recursos.Lenguaje {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Errores {
        
        /// <summary>
        ///   Busca una cadena traducida similar a La base del impuesto es mayor que el precio de venta con impuestos.
        /// </summary>
        public static string IMPUESTO_BaseImpuestoInvalida {
            get {
                return ResourceManager.GetString("IMPUESTO_BaseImpuestoInvalida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Falta el tipo de impuesto.
        /// </summary>
        public static string IMPUESTO_FaltaElTipoDeImpuesto {
            get {
                return ResourceManager.GetString("IMPUESTO_FaltaElTipoDeImpuesto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se ha no se ha asignado correctamente la característica módulo de uso del impuesto.
        /// </summary>
        public static string IMPUESTO_FaltaModuloUsoImpuesto {
            get {
                return ResourceManager.GetString("IMPUESTO_FaltaModuloUsoImpuesto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Falta el nombre del impuesto.
        /// </summary>
        public static string IMPUESTO_FaltaNombreImpuesto {
            get {
                return ResourceManager.GetString("IMPUESTO_FaltaNombreImpuesto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se ha asignado el rubro para facturación electrónica.
        /// </summary>
        public static string IMPUESTO_FaltaRubroFacturacionElectronica {
            get {
                return ResourceManager.GetString("IMPUESTO_FaltaRubroFacturacionElectronica", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Debe marcar por lo menos un impuesto o retención.
        /// </summary>
        public static string IMPUESTO_MarcarImpuestoORetencion {
            get {
                return ResourceManager.GetString("IMPUESTO_MarcarImpuestoORetencion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Tasa de impuesto inválida.
        /// </summary>
        public static string IMPUESTO_TasaImpuestoInvalida {
            get {
                return ResourceManager.GetString("IMPUESTO_TasaImpuestoInvalida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El cálculo de los impuestos cuando son asumidos, no está implementado.
        /// </summary>
        public static string IMPUESTOS_AIU_NoImplementado {
            get {
                return ResourceManager.GetString("IMPUESTOS_AIU_NoImplementado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El campo en el cual se suministran los impuestos no se ha suministrado.
        /// </summary>
        public static string IMPUESTOS_AIU_NoSuministrado {
            get {
                return ResourceManager.GetString("IMPUESTOS_AIU_NoSuministrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Alguno de los argumentos no ha sido suministrado.
        /// </summary>
        public static string IMPUESTOS_ArgumentosNoValidos {
            get {
                return ResourceManager.GetString("IMPUESTOS_ArgumentosNoValidos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La cantidad de referencia no puede ser cero.
        /// </summary>
        public static string IMPUESTOS_CantidadNoPuedeSerCero {
            get {
                return ResourceManager.GetString("IMPUESTOS_CantidadNoPuedeSerCero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El detalle del documento no ha sido especificado.
        /// </summary>
        public static string IMPUESTOS_DetalleDocumentoNoEspecificado {
            get {
                return ResourceManager.GetString("IMPUESTOS_DetalleDocumentoNoEspecificado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Este valor de suministrar impuestos incluidos no ha sido suministrado.
        /// </summary>
        public static string IMPUESTOS_ForzarImpuestosInlcuidosNoEspecificado {
            get {
                return ResourceManager.GetString("IMPUESTOS_ForzarImpuestosInlcuidosNoEspecificado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Uno o varios impuestos no existen.
        /// </summary>
        public static string IMPUESTOS_ImpuestoNoExiste {
            get {
                return ResourceManager.GetString("IMPUESTOS_ImpuestoNoExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El item{0} tiene un impuesto de valor fijo y el precio de venta es menor al impuesto.
        /// </summary>
        public static string IMPUESTOS_ItemImpuestoValorFijoConPrecioVentaMenor {
            get {
                return ResourceManager.GetString("IMPUESTOS_ItemImpuestoValorFijoConPrecioVentaMenor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La tasa en la referencia y en el item no coinciden, o el tipo de impuesto no coincide.
        /// </summary>
        public static string IMPUESTOS_LaTasaOTipoNoCoinciden {
            get {
                return ResourceManager.GetString("IMPUESTOS_LaTasaOTipoNoCoinciden", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se encuentra información de precio del item{0}.
        /// </summary>
        public static string IMPUESTOS_NoHayInformacionDePrecio {
            get {
                return ResourceManager.GetString("IMPUESTOS_NoHayInformacionDePrecio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No implementado para Pedidos.
        /// </summary>
        public static string IMPUESTOS_NoIMplementadoPedidos {
            get {
                return ResourceManager.GetString("IMPUESTOS_NoIMplementadoPedidos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El detalle no se pudo actualizar correctamente.
        /// </summary>
        public static string IMPUESTOS_NoSePudoActualizarElDetalle {
            get {
                return ResourceManager.GetString("IMPUESTOS_NoSePudoActualizarElDetalle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se pudieron eliminar los impuestos del detalle.
        /// </summary>
        public static string IMPUESTOS_NoSePudoEliminarAsociados {
            get {
                return ResourceManager.GetString("IMPUESTOS_NoSePudoEliminarAsociados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a No se pudieron guardar los impuestos asociados.
        /// </summary>
        public static string IMPUESTOS_NoSePudoGuardarImpuestosAsociados {
            get {
                return ResourceManager.GetString("IMPUESTOS_NoSePudoGuardarImpuestosAsociados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El origen de los impuestos no ha sido especificado.
        /// </summary>
        public static string IMPUESTOS_OrigenNoEspecificado {
            get {
                return ResourceManager.GetString("IMPUESTOS_OrigenNoEspecificado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Alguno de los conteos no tiene toma física.
        /// </summary>
        public static string INVENTARIO_DiferenciaEntreConteos {
            get {
                return ResourceManager.GetString("INVENTARIO_DiferenciaEntreConteos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El documento tiene conteos asociados. No se puede eliminar el documento..
        /// </summary>
        public static string INVENTARIO_NoSePuedeEliminarConConteos {
            get {
                return ResourceManager.GetString("INVENTARIO_NoSePuedeEliminarConConteos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a Se requiere una bodega..
        /// </summary>
        public static string INVENTARIOS_BodegaRequerida {
            get {
                return ResourceManager.GetString("INVENTARIOS_BodegaRequerida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La cantidad disponible asociada al detalle del lote no es suficiente para esta operación..
        /// </summary>
        public static string INVENTARIOS_CantidadDisponibleNoEsSuficiente {
            get {
                return ResourceManager.GetString("INVENTARIOS_CantidadDisponibleNoEsSuficiente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Se requiere el control de lotes de acuerdo al movimiento para este item..
        /// </summary>
        public static string INVENTARIOS_ControlDeLotesRequerido {
            get {
                return ResourceManager.GetString("INVENTARIOS_ControlDeLotesRequerido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El costo no puede quedar en cero ó no se pudo calcular..
        /// </summary>
        public static string INVENTARIOS_CostoNoPuedeSerCero {
            get {
                return ResourceManager.GetString("INVENTARIOS_CostoNoPuedeSerCero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes asignarle un nombre a la toma física..
        /// </summary>
        public static string INVENTARIOS_DebesAsignarUnNombreAlInvFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_DebesAsignarUnNombreAlInvFisico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El conteo indicado no es válido..
        /// </summary>
        public static string INVENTARIOS_ElConteoIndicadoNoEsValido {
            get {
                return ResourceManager.GetString("INVENTARIOS_ElConteoIndicadoNoEsValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El físico ya está ajustado..
        /// </summary>
        public static string INVENTARIOS_FisicoAjustado {
            get {
                return ResourceManager.GetString("INVENTARIOS_FisicoAjustado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El físico se encuentra sin ajustar..
        /// </summary>
        public static string INVENTARIOS_FisicoSinAjustar {
            get {
                return ResourceManager.GetString("INVENTARIOS_FisicoSinAjustar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los datos del lote no se han ingresado completos..
        /// </summary>
        public static string INVENTARIOS_InfoLoteIncompleta {
            get {
                return ResourceManager.GetString("INVENTARIOS_InfoLoteIncompleta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La cantidad informada en el detalle no coincide con la cantidad del item.
        /// </summary>
        public static string INVENTARIOS_ItemManejaLotesDetalleLoteDifCantidad {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemManejaLotesDetalleLoteDifCantidad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item tiene lotes pero no tiene informada la información de lotes.
        /// </summary>
        public static string INVENTARIOS_ItemManejaLotesSinDetalleLote {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemManejaLotesSinDetalleLote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no controla inventario..
        /// </summary>
        public static string INVENTARIOS_ItemNoControlaInventario {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemNoControlaInventario", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Uno o varios items no se encuentran programados en el inventario..
        /// </summary>
        public static string INVENTARIOS_ItemNoProgramadoEnFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemNoProgramadoEnFisico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Uno o varios items ya fueron programados en un inventario abierto..
        /// </summary>
        public static string INVENTARIOS_ItemsYaProgramadosEnInventarioAbierto {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemsYaProgramadosEnInventarioAbierto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item ya fue incluido en este conteo..
        /// </summary>
        public static string INVENTARIOS_ItemYaIncluidoEnConteo {
            get {
                return ResourceManager.GetString("INVENTARIOS_ItemYaIncluidoEnConteo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La bodega {0} no permite negativos..
        /// </summary>
        public static string INVENTARIOS_LaBodegaNoPermiteNegativos {
            get {
                return ResourceManager.GetString("INVENTARIOS_LaBodegaNoPermiteNegativos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a La cantidad disponible en el detalle de la bodega no permite negativos..
        /// </summary>
        public static string INVENTARIOS_LaBodegaNoPermiteNegativosDocumento {
            get {
                return ResourceManager.GetString("INVENTARIOS_LaBodegaNoPermiteNegativosDocumento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar a El disponible del detalle del misma bodega, no permite negativos. .
        /// </summary>
        public static string INVENTARIOS_LoteNoPermiteNegativos {
            get {
                return ResourceManager.GetString("INVENTARIOS_LoteNoPermiteNegativos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item y lote del detalle, no existen..
        /// </summary>
        public static string INVENTARIOS_LotesEtiquetaNoValida {
            get {
                return ResourceManager.GetString("INVENTARIOS_LotesEtiquetaNoValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El lote seleccionado solo puede asociarse a un item..
        /// </summary>
        public static string INVENTARIOS_LoteSoloDebeContenerUnItem {
            get {
                return ResourceManager.GetString("INVENTARIOS_LoteSoloDebeContenerUnItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El lote seleccionado ya existe y el item no se puede cambiar por el seleccionado..
        /// </summary>
        public static string INVENTARIOS_LoteYaExisteSoloSePuedeCrearUnaVezPorTercero {
            get {
                return ResourceManager.GetString("INVENTARIOS_LoteYaExisteSoloSePuedeCrearUnaVezPorTercero", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No hay ningún item asociado con los criterios indicados para crear el inventario..
        /// </summary>
        public static string INVENTARIOS_NoHayItemSeleccionadosParaFisico {
            get {
                return ResourceManager.GetString("INVENTARIOS_NoHayItemSeleccionadosParaFisico", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se puede eliminar el movimiento del lote..
        /// </summary>
        public static string INVENTARIOS_NoSePudoEliminarMovimientoLote {
            get {
                return ResourceManager.GetString("INVENTARIOS_NoSePudoEliminarMovimientoLote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo orbtener el costo de devolución..
        /// </summary>
        public static string INVENTARIOS_NoSePudoObtenerElCostoDevolucion {
            get {
                return ResourceManager.GetString("INVENTARIOS_NoSePudoObtenerElCostoDevolucion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo promediar..
        /// </summary>
        public static string INVENTARIOS_NoSePudoPromediar {
            get {
                return ResourceManager.GetString("INVENTARIOS_NoSePudoPromediar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Existen diferencias entre el conteo 1 y 2. Procesa el conteo 3 para ajustar diferencias..
        /// </summary>
        public static string INVENTARIOS_NoSePuedeAjustarDiferenciaConteos {
            get {
                return ResourceManager.GetString("INVENTARIOS_NoSePuedeAjustarDiferenciaConteos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Revisa el número de conteos. No puede ser 0. Máximo 3..
        /// </summary>
        public static string INVENTARIOS_NumeroDeConteosErrado {
            get {
                return ResourceManager.GetString("INVENTARIOS_NumeroDeConteosErrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Alguno de los parámetros para el reproceso no siguen los criterios.
        /// </summary>
        public static string INVENTARIOS_ParametrosReprocesoInsuficientes {
            get {
                return ResourceManager.GetString("INVENTARIOS_ParametrosReprocesoInsuficientes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La {0} línea del archivo excel no tiene los datos requeridos (Item, código asistente, conteo terminado?).
        /// </summary>
        public static string INVENTARIOS_RegistroExcelInvalido {
            get {
                return ResourceManager.GetString("INVENTARIOS_RegistroExcelInvalido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La {0} línea del archivo excel no tiene un item, por favor revisa.
        /// </summary>
        public static string INVENTARIOS_RegistroExcelSinItem {
            get {
                return ResourceManager.GetString("INVENTARIOS_RegistroExcelSinItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El reproceso no se puede realizar por falta de trans referencia en el {0}..
        /// </summary>
        public static string INVENTARIOS_ReprocesarInventarioItemDescorcheSinTransRef {
            get {
                return ResourceManager.GetString("INVENTARIOS_ReprocesarInventarioItemDescorcheSinTransRef", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes seleccionar una bodega o seleccionar la opción "Todas".
        /// </summary>
        public static string INVENTARIOS_SeleccionaUnaBodegaOSeleccionaTodas {
            get {
                return ResourceManager.GetString("INVENTARIOS_SeleccionaUnaBodegaOSeleccionaTodas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes seleccionar una clase o bien, seleccionar la opción "Todas".
        /// </summary>
        public static string INVENTARIOS_SeleccionaUnaClaseOSeleccionaTodas {
            get {
                return ResourceManager.GetString("INVENTARIOS_SeleccionaUnaClaseOSeleccionaTodas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes seleccionar una línea o bien, seleccionar la opción "Todas".
        /// </summary>
        public static string INVENTARIOS_SeleccionaUnaLineaOSeleccionaTodas {
            get {
                return ResourceManager.GetString("INVENTARIOS_SeleccionaUnaLineaOSeleccionaTodas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes seleccionar un grupo de items o bien, seleccionar la opción "Todos".
        /// </summary>
        public static string INVENTARIOS_SeleccionaUnGrupoOSeleccionaTodos {
            get {
                return ResourceManager.GetString("INVENTARIOS_SeleccionaUnGrupoOSeleccionaTodos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes seleccionar un item o bien, seleccionar la opción "Todos".
        /// </summary>
        public static string INVENTARIOS_SeleccionaUnItemOSeleccionaTodos {
            get {
                return ResourceManager.GetString("INVENTARIOS_SeleccionaUnItemOSeleccionaTodos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El tipo de movimiento de inventario no es válido..
        /// </summary>
        public static string INVENTARIOS_TipoDeMovimientoNoEsValido {
            get {
                return ResourceManager.GetString("INVENTARIOS_TipoDeMovimientoNoEsValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se ha asignado el documento del tipo de documento adecuado..
        /// </summary>
        public static string INVENTARIOS_TipoDocumentoAjusteSinAsignar {
            get {
                return ResourceManager.GetString("INVENTARIOS_TipoDocumentoAjusteSinAsignar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta asignar un tipo de movimiento de inventario para entrada de ajuste..
        /// </summary>
        public static string INVENTARIOS_TipoMovimientoAjusteEntradaNoValido {
            get {
                return ResourceManager.GetString("INVENTARIOS_TipoMovimientoAjusteEntradaNoValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta asignar un tipo de movimiento de inventario para serie de ajuste..
        /// </summary>
        public static string INVENTARIOS_TipoMovimientoAjusteSalidaNoValido {
            get {
                return ResourceManager.GetString("INVENTARIOS_TipoMovimientoAjusteSalidaNoValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Ya existe un inventario para el grupo y línea de consulta (o item){0} {1} (item{2})..
        /// </summary>
        public static string INVENTARIOS_YaExisteInstantanea {
            get {
                return ResourceManager.GetString("INVENTARIOS_YaExisteInstantanea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El codigo debe empezar con letra y luego el prefijo ej: A, I, M -servicio, bien, materia prima respectivamente-.
        /// </summary>
        public static string ITEMS_ {
            get {
                return ResourceManager.GetString("ITEMS_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Se le está agregando un item a la factura{0}.
        /// </summary>
        public static string ITEMS_AgregandoItem {
            get {
                return ResourceManager.GetString("ITEMS_AgregandoItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El tipo de item es incompatible con el aprovechamiento de la cartera..
        /// </summary>
        public static string ITEMS_AprovecahmientoCarteraNoCompatible {
            get {
                return ResourceManager.GetString("ITEMS_AprovecahmientoCarteraNoCompatible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Las cantidades del item sólo se pueden indicar con máximo {0} decimales..
        /// </summary>
        public static string ITEMS_CantidadDecimalesExcedida {
            get {
                return ResourceManager.GetString("ITEMS_CantidadDecimalesExcedida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La cantidad del item se encuentra fuera del rango de la cantidad invt del diccionario DIA con exclusión de IVA..
        /// </summary>
        public static string ITEMS_CantidadFueraDeRangoDiaSinIVA {
            get {
                return ResourceManager.GetString("ITEMS_CantidadFueraDeRangoDiaSinIVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La cantidad interna del item debe ser mayor o igual a 1..
        /// </summary>
        public static string ITEMS_CantidadInternaMayorQue1 {
            get {
                return ResourceManager.GetString("ITEMS_CantidadInternaMayorQue1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Al definir la cantidad interna debes asignar la unidad de medida..
        /// </summary>
        public static string ITEMS_CantidadInternaRequiereUnidadDeMedida {
            get {
                return ResourceManager.GetString("ITEMS_CantidadInternaRequiereUnidadDeMedida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los items de clase de control de activos fijos no pueden mezclarse con otros tipos de control..
        /// </summary>
        public static string ITEMS_ClaseControlActivosFijosNoCompatibleOtrosControles {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlActivosFijosNoCompatibleOtrosControles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los items de clase de control de inventario no pueden mezclarse con otros tipos de control..
        /// </summary>
        public static string ITEMS_ClaseControlInventarioNoCompatibleOtrosControles {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlInventarioNoCompatibleOtrosControles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los items de clase de control de otros ingresos y egresos no pueden mezclarse con otros tipos de control..
        /// </summary>
        public static string ITEMS_ClaseControlOtrosIngresosEgresosNoCompatibleOtrosControles {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlOtrosIngresosEgresosNoCompatibleOtrosControles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los items de clase de control de nómina no pueden mezclarse con otros tipos de control..
        /// </summary>
        public static string ITEMS_ClaseControlRecursosNoCompatibleOtrosControles {
            get {
                return ResourceManager.GetString("ITEMS_ClaseControlRecursosNoCompatibleOtrosControles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La clase{0} No se puede reclasificar, ya que ya fue usado por algún documento..
        /// </summary>
        public static string ITEMS_ClaseNoSePuedeReclasificarConMovimiento {
            get {
                return ResourceManager.GetString("ITEMS_ClaseNoSePuedeReclasificarConMovimiento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Verifica el nombre de la clase seleccionada..
        /// </summary>
        public static string ITEMS_ClaseSinDescripcipon {
            get {
                return ResourceManager.GetString("ITEMS_ClaseSinDescripcipon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La clasificación de exento o excluido no es válida..
        /// </summary>
        public static string ITEMS_ClasificacionExentoExluidoNoEsValida {
            get {
                return ResourceManager.GetString("ITEMS_ClasificacionExentoExluidoNoEsValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El codigo de barras está asociado a otro item.
        /// </summary>
        public static string ITEMS_CodigoDeBarrasAsociadoAOtroItem {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDeBarrasAsociadoAOtroItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Uno o varios codigos de barras no se encontraron.
        /// </summary>
        public static string ITEMS_CodigoDeBarrasNoEncontrado {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDeBarrasNoEncontrado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El código de la clase ya está utilizado..
        /// </summary>
        public static string ITEMS_CodigoDeClaseYaExiste {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDeClaseYaExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El código del item ya está asignado a otro item..
        /// </summary>
        public static string ITEMS_CodigoDeItemEnUso {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDeItemEnUso", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El código de la línea ya está utilizado..
        /// </summary>
        public static string ITEMS_CodigoDeLineaYaExiste {
            get {
                return ResourceManager.GetString("ITEMS_CodigoDeLineaYaExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El código del grupo ya existe, escribe otro código..
        /// </summary>
        public static string ITEMS_CodigoGrupoYaExiste {
            get {
                return ResourceManager.GetString("ITEMS_CodigoGrupoYaExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes agregar un código de barras para poder eliminar este.
        /// </summary>
        public static string ITEMS_DebesAgregarUnCodigoDeBarras {
            get {
                return ResourceManager.GetString("ITEMS_DebesAgregarUnCodigoDeBarras", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes indicar el grupo..
        /// </summary>
        public static string ITEMS_DebesIndicarElGrupo {
            get {
                return ResourceManager.GetString("ITEMS_DebesIndicarElGrupo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Los decimales válidos para el número de item son de 0 a 3..
        /// </summary>
        public static string ITEMS_DecimalesDe0a3 {
            get {
                return ResourceManager.GetString("ITEMS_DecimalesDe0a3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La descripción ya está siendo utilizada por otro item..
        /// </summary>
        public static string ITEMS_DescripcionExiste {
            get {
                return ResourceManager.GetString("ITEMS_DescripcionExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El impuesto ya está asignado a este concepto.
        /// </summary>
        public static string ITEMS_ElImpuestoYaEstaAsignadoAEsteConcepto {
            get {
                return ResourceManager.GetString("ITEMS_ElImpuestoYaEstaAsignadoAEsteConcepto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta asignar el impuesto a uno o varios grupos..
        /// </summary>
        public static string ITEMS_FaltaImpuesto {
            get {
                return ResourceManager.GetString("ITEMS_FaltaImpuesto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta asignar la retención a uno o varios grupos..
        /// </summary>
        public static string ITEMS_FaltaLaRetencion {
            get {
                return ResourceManager.GetString("ITEMS_FaltaLaRetencion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El grupo tiene items asociados, no lo puede eliminar.
        /// </summary>
        public static string ITEMS_GrupoConItems {
            get {
                return ResourceManager.GetString("ITEMS_GrupoConItems", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta código arancelario HTS. .
        /// </summary>
        public static string ITEMS_HTSCodigoArancelarioRequerido {
            get {
                return ResourceManager.GetString("ITEMS_HTSCodigoArancelarioRequerido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta código HTS genérico..
        /// </summary>
        public static string ITEMS_HTSCodigoGenericoRequerido {
            get {
                return ResourceManager.GetString("ITEMS_HTSCodigoGenericoRequerido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes cargar una imagen, el tamaño no puede sobrepasa 500 x 500 pixeles..
        /// </summary>
        public static string ITEMS_ImagenRequerida {
            get {
                return ResourceManager.GetString("ITEMS_ImagenRequerida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta el valor del impuesto en una o varias referencias del impuesto..
        /// </summary>
        public static string ITEMS_ImpuestoValorFijoFaltaValor {
            get {
                return ResourceManager.GetString("ITEMS_ImpuestoValorFijoFaltaValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item debe asociarse a un grupo y una línea con impuesto IVA..
        /// </summary>
        public static string ITEMS_ItemGravadoRequiereIva {
            get {
                return ResourceManager.GetString("ITEMS_ItemGravadoRequiereIva", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item está inactivo en: {0}.
        /// </summary>
        public static string ITEMS_ItemInactivo {
            get {
                return ResourceManager.GetString("ITEMS_ItemInactivo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item tiene retenciones asociadas.
        /// </summary>
        public static string ITEMS_ItemRetencionesRelacionados {
            get {
                return ResourceManager.GetString("ITEMS_ItemRetencionesRelacionados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item tiene impuestos asociados.
        /// </summary>
        public static string ITEMS_ItemTieneImpuestosRelacionados {
            get {
                return ResourceManager.GetString("ITEMS_ItemTieneImpuestosRelacionados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La línea tiene grupos con items asociados, no lo puede eliminar.
        /// </summary>
        public static string ITEMS_LineaConGruposAsociados {
            get {
                return ResourceManager.GetString("ITEMS_LineaConGruposAsociados", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Verifica el nombre de la línea seleccionada..
        /// </summary>
        public static string ITEMS_LineaSinDescripcipon {
            get {
                return ResourceManager.GetString("ITEMS_LineaSinDescripcipon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes indicar la descripción del item en el campo ¨Descripción (producto) adicional¨. .
        /// </summary>
        public static string ITEMS_NecesitaDescripcion {
            get {
                return ResourceManager.GetString("ITEMS_NecesitaDescripcion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no existe o está mal digitado..
        /// </summary>
        public static string ITEMS_NoExiste {
            get {
                return ResourceManager.GetString("ITEMS_NoExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no está habilitado para diccionario DIA sin exclusión de IVA..
        /// </summary>
        public static string ITEMS_NoHabilitadoParaDiaSinIVA {
            get {
                return ResourceManager.GetString("ITEMS_NoHabilitadoParaDiaSinIVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El nombre del grupo es requerido..
        /// </summary>
        public static string ITEMS_NombreGrupoRequerido {
            get {
                return ResourceManager.GetString("ITEMS_NombreGrupoRequerido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Este item no se puede crear en otros ingresos y egresos..
        /// </summary>
        public static string ITEMS_NoPuedeSerDeOtrosIngresosYEgresos {
            get {
                return ResourceManager.GetString("ITEMS_NoPuedeSerDeOtrosIngresosYEgresos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se puede convertir entre unidades de medida diferentes..
        /// </summary>
        public static string ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes {
            get {
                return ResourceManager.GetString("ITEMS_NoPuedoConvertirEntreTiposDeUmDiferentes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo crear el grupo al que está asociado este item..
        /// </summary>
        public static string ITEMS_NoSePudoCrearElGrupo {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoCrearElGrupo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo crear el item..
        /// </summary>
        public static string ITEMS_NoSePudoCrearElItem {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoCrearElItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo crear la clase al que está asociado este item..
        /// </summary>
        public static string ITEMS_NoSePudoCrearLaClase {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoCrearLaClase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo crear la línea al que está asociado este item..
        /// </summary>
        public static string ITEMS_NoSePudoCrearLaLinea {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoCrearLaLinea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudieron eliminar los impuestos asociados a la línea {0}..
        /// </summary>
        public static string ITEMS_NoSePudoEliminarImpuestosAsociadosALinea {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoEliminarImpuestosAsociadosALinea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo predeterminar los impuestos en la línea {0}..
        /// </summary>
        public static string ITEMS_NoSePudoPredeterminarImpuestosLinea {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoPredeterminarImpuestosLinea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se pudo predeterminar las cuentas contables del grupo..
        /// </summary>
        public static string ITEMS_NoSePudoPredeterminarLasCuentasContablesDelGrupo {
            get {
                return ResourceManager.GetString("ITEMS_NoSePudoPredeterminarLasCuentasContablesDelGrupo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en activos fijos, solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarActivoFijo {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarActivoFijo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en aportes (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarAporte {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarAporte", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en intereses (pagos nomina) de inventarios, solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarComoInteres {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarComoInteres", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en costos indirectos (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarCostoIndirecto {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarCostoIndirecto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en cuentas de participacion (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarCuentasParticipacion {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarCuentasParticipacion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en hospedaje (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarHospedaje {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarHospedaje", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en interes corriente (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarInteresCorriente {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarInteresCorriente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en interes de mora (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarInteresMora {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarInteresMora", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en mano de obra (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarManoDeObra {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarManoDeObra", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en material de empaque desechable (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarMaterialDeEmpaque {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarMaterialDeEmpaque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en material de empaque retornable (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarMaterialDeEmpaqueRetornable {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarMaterialDeEmpaqueRetornable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en producción (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarProduccion {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarProduccion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item no se puede incluir en prorrateo de contratos (pagos nomina), solo puede crearse en el modulo de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeClasificarProrratearContratos {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeClasificarProrratearContratos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se puede inactivar.
        /// </summary>
        public static string ITEMS_NoSePuedeInactivar {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeInactivar", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El item{0} No se puede reclasificar, ya que no hizo parte de un movimiento de inventarios..
        /// </summary>
        public static string ITEMS_NoSePuedeReclasificarConMovimiento {
            get {
                return ResourceManager.GetString("ITEMS_NoSePuedeReclasificarConMovimiento", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Ya existe un grupo con este nombre..
        /// </summary>
        public static string ITEMS_OtroGrupoConEsenombre {
            get {
                return ResourceManager.GetString("ITEMS_OtroGrupoConEsenombre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El precio se encuentra fuera del rango del precio invt  del diccionario DIA con exclusión de IVA..
        /// </summary>
        public static string ITEMS_PrecioFueraDeRangoDiaSinIVA {
            get {
                return ResourceManager.GetString("ITEMS_PrecioFueraDeRangoDiaSinIVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El precio regular no puede ser menor que el precio.
        /// </summary>
        public static string ITEMS_PrecioRegularMenorQuePrecio {
            get {
                return ResourceManager.GetString("ITEMS_PrecioRegularMenorQuePrecio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El precio de venta debe ser mayor que cero..
        /// </summary>
        public static string ITEMS_PrecioRequiereUnValor {
            get {
                return ResourceManager.GetString("ITEMS_PrecioRequiereUnValor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La cantidad de la presentación de item hijo no es valida. Verifica que la cantidad se haya ingresado correctamente o que sea mayor o igual a 1.
        /// </summary>
        public static string ITEMS_PresentacionCantidadNoEsValida {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionCantidadNoEsValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La operación no es valida. Verifica que la relación entre presentaciones no sea circular..
        /// </summary>
        public static string ITEMS_PresentacionLaOperacionNoEsValida {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionLaOperacionNoEsValida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes asociar una presentación hija..
        /// </summary>
        public static string ITEMS_PresentacionSinItemChild {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionSinItemChild", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Debes asociar una presentación padre..
        /// </summary>
        public static string ITEMS_PresentacionSinItemPadre {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionSinItemPadre", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а La presentación ya fue registrada y está activa. Si quieres actualizar la cantidad de la presentación, elimina y crea nuevamente la presentación para este item..
        /// </summary>
        public static string ITEMS_PresentacionYaExiste {
            get {
                return ResourceManager.GetString("ITEMS_PresentacionYaExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Seleciona la clase a reclasificar..
        /// </summary>
        public static string ITEMS_ReclasificarItemsClaseNoExiste {
            get {
                return ResourceManager.GetString("ITEMS_ReclasificarItemsClaseNoExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Tienes uno o varios items que ya tienen asignada la referencia..
        /// </summary>
        public static string ITEMS_ReferenciaAsigandaAOtroItem {
            get {
                return ResourceManager.GetString("ITEMS_ReferenciaAsigandaAOtroItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Se requiere un item valido..
        /// </summary>
        public static string ITEMS_SeRequiereUnItem {
            get {
                return ResourceManager.GetString("ITEMS_SeRequiereUnItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Ya no existe disponibilidad de elementos con los serial indicados..
        /// </summary>
        public static string ITEMS_SerialNoDisponible {
            get {
                return ResourceManager.GetString("ITEMS_SerialNoDisponible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а No se encontró el serial{0}..
        /// </summary>
        public static string ITEMS_SerialNoExiste {
            get {
                return ResourceManager.GetString("ITEMS_SerialNoExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El serial indicado «{0}» consiste en caracteres no validos. Serial solo puede contener las letras sin tildes y sin distinción de mayúsculas o minúsculas «a» hasta «z» inclusive, los números del «0» hasta el «9» inclusive y los caracteres «&amp;»,»#»,»(»,»-»,».»,»_».
        /// </summary>
        public static string ITEMS_SerialNoValido {
            get {
                return ResourceManager.GetString("ITEMS_SerialNoValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El serial indicado «{0}» ya existe dentro del tercero, ítem y consecutivo indicados.
        /// </summary>
        public static string ITEMS_SerialYaExiste {
            get {
                return ResourceManager.GetString("ITEMS_SerialYaExiste", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta la unidad de medida interna..
        /// </summary>
        public static string ITEMS_UnidadDeMedidaConsumoRequerida {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeMedidaConsumoRequerida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Falta la unidad de medida..
        /// </summary>
        public static string ITEMS_UnidadDeMedidaRequerida {
            get {
                return ResourceManager.GetString("ITEMS_UnidadDeMedidaRequerida", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Error actualizando la licencia..
        /// </summary>
        public static string LICENCIAMIENTO_ErrorActualizandoLicencia {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ErrorActualizandoLicencia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El módulo de producción no está activado..
        /// </summary>
        public static string LICENCIAMIENTO_ModuloProduccionNoActivado {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_ModuloProduccionNoActivado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El plugin E-Commerce Integration no está activado..
        /// </summary>
        public static string LICENCIAMIENTO_PluginECommerceIntegrationNoActivado {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_PluginECommerceIntegrationNoActivado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El plugin Reclasificar Items no está activado..
        /// </summary>
        public static string LICENCIAMIENTO_PluginReclasificarItemsNoActivado {
            get {
                return ResourceManager.GetString("LICENCIAMIENTO_PluginReclasificarItemsNoActivado", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Uno o varios terceros no tienen Cust Code asociado..
        /// </summary>
        public static string LOGISTICA_CustCodeRequerido {
            get {
                return ResourceManager.GetString("LOGISTICA_CustCodeRequerido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Presenta faltantes en los datos de las guías..
        /// </summary>
        public static string LOGISTICA_DatosGuiasRequeridos {
            get {
                return ResourceManager.GetString("LOGISTICA_DatosGuiasRequeridos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а El detalle de la guía tiene faltantes en la información de Item, empaque, cantidad, peso o unidad de medida..
        /// </summary>
        public static string LOGISTICA_DetalleGuiaNoEsValido {
            get {
                return ResourceManager.GetString("LOGISTICA_DetalleGuiaNoEsValido", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Busca una cadena traducida similar а Ingresa los datos de fecha y hora cuando la orden es FIXED..
        /// </summary>
        public static string LOGISTICA_FechaOrdenFijaRequerida {
            get {
                return ResourceManager.GetString("LOGISTICA_FechaOrdenFijaRequerida", resourceCulture);
            }
        }
    }
}
