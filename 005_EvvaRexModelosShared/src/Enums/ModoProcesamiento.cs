using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// El modo de procesamiento le indica, a partir de donde el sistema se esta comunicando con este.
    /// </summary>
    public enum ModoProcesamiento
    {
        /// <summary>
        /// Programatico is listed first here and takes zero, the reverse of Modo, where Interactivo
        /// is zero; casting between the two enums by number swaps their meaning.
        /// </summary>
        [Description("Los items son agregados por operaciones internas del sistema")]
        [AmbientValue(false)]
        Programatico,
        /// <summary>
        /// AmbientValue true on Interactivo, SoloLectura and WebServiceRequest marks the modes
        /// linked to user-facing handling; only Programatico carries false.
        /// </summary>
        [Description("Los items son agregados directamente por el usuario")]
        [AmbientValue(true)]
        Interactivo,
        /// <summary>
        /// Modo Solo lectura indica que was solicitado para abrir el panel, pero este no se puede editar
        /// es soolo de lectura básicamente
        /// </summary>
        [Description("Modo solo lectura, no permite edición")]
        [AmbientValue(true)]
        SoloLectura,
        /// <summary>
        /// Este modo es el modo de procesamiento en Modo Schedulado, este modo indica al sistema que debe ser tratado
        /// como una edición casi que Programatica pero aquí tiene particularidades:
        /// 1. No se debe validar los no repetir de detalles
        /// 2. no dbe validar código existente de los ítems
        /// 3. No se deben hacer llamados a los descuentos o a los planes de pago, ni a otras promociones.
        /// 4. Es indispensable que los campos de impuestos / iva / autoretenciones vengan explicitos.
        /// Este modo es intercambiable siempre y cuando solo se use entre personal autorizado como los desarrolladores
        /// </summary>
        [Description("Similar a interactivo, pero sin el refresh de tablas")]
        [AmbientValue(true)]
        WebServiceRequest,
        EsDocumento
        /// <summary>Read the stored settings without writing changes back.</summary>
        ,Local,
        /// <summary>Every change is written straight back to the store.</summary>
        DirectoMemoria,
        /// <summary>Feature sets: validates and saves the changes.</summary>
        Normal,
        /// <summary>Feature sets: validates only, saves nothing.</summary>
        Proactivo,
        Desatentido,
        // members the document engine (EngineFuncs) uses
        Replicado,
        Persistente,
        PedirMasTarde,
        Manual,
        Lotes,
        Editar,
        Temporal,
        Standard,
        Regular,
        Rapido,
        Forma,
        Documento,
        DocEngine,
        CondicionesOTarifasPersona,
        CambiarListaPrecios,
        CONSULTAR,
        APP,
        Automatico,
        Catalogo,
        CatalogoApp,
        /// <summary>Only the header of the document is created or loaded.</summary>
        SoloEncabezado,
        /// <summary>The document is loaded with header and detail.</summary>
        Completo,
        EdicionRelacionada,
        MemoryImport,
        DocumentoNuevo,
        CarteraSinImpuestos,
        Añadir,
        Backend,
        CLIENTE,
        SERVIDOR,
        Captura,
        Creacion,
        Modificar,
        DevolucionVenta,
        FacturaVenta,
        Recibo,
        Documentoscomerciales,
        Inventarios,
        EnProceso,
        Finaliza,
        Inmediato,
        Memoria,
        NoDefinido,
        Playback,
        Procesar,
        SyncAndCommit,
        TipoDocLibreEnCascada,
        Validar,
        Visual,
        Edicion = Interactivo,
        ModoManual = Manual,
        Batch = Lotes,
        /// <summary>The feature sets' default: the screen's edits are validated and saved, as in Normal.</summary>
        Session = Normal,
        Alta = 60,
        Mixto = 61,
        Parametrizacion = 62,
        Programado = 63,
        SoloDocumento = 64,
        CASO_GENERACION = 65,
        DocumentoGuardado = 66,
        Forzado = 67,
        PermitirDummies = 68,
        Silencioso = 69,
        TipoTransaccionMixto = 70,
        Totalitario = 71,
    }
}
