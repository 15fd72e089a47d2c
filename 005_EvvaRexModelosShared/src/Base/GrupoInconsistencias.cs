using System;

namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Posibles estados del documento para el registro de inconsistencias (por agrupación)
    /// </summary>
    [Serializable]
    public enum GrupoInconsistencias
    {
        /// <summary>
        /// Todas is zero, which is also what any unset field of this type holds. Every value comes
        /// from declaration order. That is why the doc comments can number EstadoDelPedido 1 and
        /// ParametrosInventario 2, and those numbers hold only while Todas stays first. Stored or
        /// serialized numeric values depend on each member's position. Add new members only at the
        /// end, and never reorder or remove existing ones.
        /// </summary>
        Todas,

        /// <summary>
        /// Estado del documento.
        /// Numero del error 1
        /// Ejemplo document.estado != abierto
        /// </summary>
        EstadoDelPedido,

        /// <summary>
        /// Parametros para el procesamiento de inventarios: Bodega , tipo de movimiento de inventario etc.
        /// Numero del error 2
        /// </summary>
        [System.ComponentModel.Description("Parametros para el procesamiento de inventarios: Bodega , tipo de movimiento de inventario etc.")]
        ParametrosInventario,

        /// <summary>
        /// Validacion de requisitos para producción
        /// </summary>
        [System.ComponentModel.Description("Validacion de requisitos para producción")]
        RequisitosProduccion,

        /// <summary>
        /// Validacion del detalle de un item
        /// </summary>
        [System.ComponentModel.Description("Validacion del detalle de un item")]
        ValidarDetalle,

        /// <summary>
        /// Bloqueo de Documentos
        /// </summary>
        [System.ComponentModel.Description("Bloqueo de documentos")]
        BloqueoDocumentos,

        /// <summary>
        /// Parametros Configuracion del modulo
        /// </summary>
        [System.ComponentModel.Description("Parametros configuracion del módulo")]
        ParametrosConfiguracion,

        /// <summary>
        /// Filtros por aplicar
        /// </summary>
        [System.ComponentModel.Description("Filtros por aplicar")]
        Filtros,

        /// <summary>
        /// Indica razones por las que el documento es protegido
        /// </summary>
        [System.ComponentModel.Description("Razones documento protegido")]
        DocumentoProtegido,

        /// <summary>
        /// Procesamiento de retenciones
        /// </summary>
        [System.ComponentModel.Description("Procesamiento de retenciones")]
        ProcesarRetenciones,

        /// <summary>
        /// Validar Otros Movimientos Contables
        /// </summary>
        [System.ComponentModel.Description("Otros Movimientos Contables")]
        OtrosMovimientosContables,

        /// <summary>
        /// Detallar Lote para Inventarios
        /// </summary>
        [System.ComponentModel.Description("Detallar Lote para Inventarios")]
        InventarioDetalleLote,

        /// <summary>
        /// Permite movimientos de lotes en un documento
        /// </summary>
        [System.ComponentModel.Description("Movimiento de lotes de inventario")]
        InventarioMovLote,

        /// <summary>
        /// Confirmación de un documento, no tiene afectación por si mismo solo informa la confirmación del mismo.
        /// </summary>
        [System.ComponentModel.Description("Confirmar documento")]
        ConfirmarDocumento,

        /// <summary>
        /// Errores generales
        /// </summary>
        [System.ComponentModel.Description("Errores generales")]
        ErroresGenerales,

        /// <summary>
        /// Errores de estructura de archivo al importar
        /// </summary>
        [System.ComponentModel.Description("Errores de estructura al importar")]
        ErroresDeImportacionEstructura,

        /// <summary>
        /// Errores de consistencia de archivo al importar
        /// </summary>
        [System.ComponentModel.Description("Errores de consistencia al importar ")]
        ErroresDeImportacionConsistencia,

        /// <summary>
        /// Errores del ciclo de factura automatica
        /// </summary>
        ConfirmarCicloFacturaAutomatica,

        /// <summary>
        /// This member has no Description attribute, and neither do EstadoDelPedido,
        /// ConfirmarCicloFacturaAutomatica, BusquedaItems or
        /// GestionCuotasAdicionalesCuentaCorriente. Code that reads DescriptionAttribute to build
        /// readable text must handle it being absent.
        /// </summary>
        TesoreriaOtrosItems,

        /// <summary>
        /// Errores de la busqueda de items
        /// </summary>
        BusquedaItems,

        /// <summary>
        /// Bloque de items relacionados con la gestion de cuotas adicionales en un pedido de un paciente
        /// </summary>
        GestionCuotasAdicionalesCuentaCorriente,

        /// <summary>
        /// Errores Realizando el check in de un paciente
        /// </summary>
        [System.ComponentModel.Description("Relacionadas con el check in ")]
        ErroresCheckIn,

        /// <summary>
        /// Errores Realizando el calculo de obsequios y descuentos en un pedido
        /// </summary>
        [System.ComponentModel.Description("Relacionadas con descuentos y obsequios")]
        ObsequiosDescuentos,

        /// <summary>
        /// Errores de consistencia al hacer el check in de un paciente
        /// </summary>
        [System.ComponentModel.Description("Error de consistencia en el check in")]
        ErrorConsistenciaCheckIn,

        /// <summary>
        /// Errores facturando un documento
        /// </summary>
        [System.ComponentModel.Description("Errores facturando")]
        ErrorFacturando,

        /// <summary>
        /// A member added after it (General) takes the next number without shifting any existing
        /// value.
        /// </summary>
        [System.ComponentModel.Description("Gestión de etiquetas")]
        Etiquetado,

        [System.ComponentModel.Description("General")]
        General,
        Items,
        Especifica,
        ErrorEnAccceso,
        Modelo
        ,Merlin,
        FacturacionNueva,
        Interno,
        BaseDeDatos
        // groups the root business objects (004) file their messages under
        ,BadRequest,
        Inventarios,
        MovimientosInventario,
        OperacionesInventario,
        Cartera,
        Anulacion,
        ValidacionDatos,
        Datos_generales,
        ControlEspecial,
        MsgBox,
        Normales,
        OtrosMovimientos,
        Ninguno,
        // members the document engine (EngineFuncs) uses
        general,
        Validaciones_Detalle,
        RUN_TIME_VALIDATION,
        // groups this group's engine files tag their inconsistencies with
        FinalizarDocumento,
        Cascada,
        Datos,
        Inconsistencias,
        Otros,
        Reporte,
        Generacion,
        Error,
        ErrorEnProceso,
        // groups the c6 files (Seguridad, ABH, DataRepository) file their messages under
        Informacion,
        Cabecera,
        CodigoG,
        Advertencia = 63,
        Documentos = 64,
        ERROR_PLUGIN_NO_VALIDO = 65,
        ErroCampoRequerido = 66,
        Local = 67,
        Servicios = 68,
        INVENTARIO = Inventarios,
        Inventario = Inventarios,
        ANTV = 69,
        Aplicacion = 70,
        Busqueda = 71,
        ColumnasSinAsignar = 72,
        Comercial = 73,
        Contabilizacion = 74,
        ControlesRefrescar = 75,
        CuentaCorrienteAbono = 76,
        Detalle = 77,
        Empresa = 78,
        FACE = 79,
        FElectronica = 80,
        GeneralLogica = 81,
        Imprimir = 82,
        InventoryAndBatch = 83,
        Lectura = 84,
        Navegacion = 85,
        Progreso = 86,
        ProximamenteDelivery = 87,
        ServiciosPublicos = 88,
        Sistema = 89,
        Unknown = 90,
        ValidacionDataEntrada = 91,
        Ninguna = Ninguno,
        ValidacionDetalle = Validaciones_Detalle,
        Default = 92,
        DetalleMovimiento = 93,
        NoAplica = Ninguno,
    }
}
