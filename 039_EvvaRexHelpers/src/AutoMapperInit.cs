using AutoMapper;
using EvvaRex.Apps.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Helpers
{
    /// <summary>
    /// Holds the process-wide AutoMapper configuration, so every mapping must be registered here
    /// before the static Mapper is used.
    /// </summary>
    public static class AutoMapperInit
    {
        public static bool Inicializado { get; set; }
        /// <summary>
        /// The mapper built from the configuration below (the served AutoMapper has no static Mapper.Initialize/Map).
        /// </summary>
        public static IMapper Mapper { get; private set; }
        public static void Init()
        {
            // Mapper.Initialize replaces the whole configuration, so this guard keeps later calls
            // from rebuilding it.
            if (!Inicializado)
            {
                // The flag is set before configuring, so if Initialize throws, later calls skip
                // setup instead of retrying.
                Inicializado = true;
                Mapper = new MapperConfiguration(cfg =>
                {
                    cfg.CreateMap<EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido, EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DocumentoDetalle_Pedido>();
                    cfg.CreateMap<EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion, EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_DetalleOrdenProduccion>();
                    // The target type is unqualified and resolves through the using directives
                    // above.
                    cfg.CreateMap<EvvaRex.Modelos.Shared.Base.EstadoProceso, EstadoProceso>();

                    cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion, EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Shared>();
                    cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion_Lineas, EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas>();
                    cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion_Grupos, EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos>();
                    cfg.CreateMap<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, EvvaRex.Modelos.Shared.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>();
                    // Lists of sheets are mapped through the element map above (a map of the List type itself would map its
                    // indexer and makes the configuration throw).
                    cfg.CreateMap<EvvaRex_vw_TagsXItem, EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem>();

                    cfg.CreateMap<EvvaRex_vw_BR_Tags, EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags>();
                    // ReverseMap also registers shared-to-transactional mapping for this type.
                    cfg.CreateMap<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables, EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>().ReverseMap();
                    cfg.CreateMap<Merlin_vw_BR_Condiciones, EvvaRex.Modelos.Shared.Merlin_vw_BR_Condiciones>().ReverseMap();
                    cfg.CreateMap<ResultadoAdminCondiciones, ResultadoAdminCondiciones>();
                    
                    cfg.CreateMap<Merlin_BR_Condiciones_x_Pedido, Merlin_BR_Condiciones_x_Pedido>();
                    cfg.CreateMap<EvvaRex.Modelos.Shared.UserCredentials, EvvaRex.Modelos.Shared.UserCredentials>().ReverseMap();

                    // The members whose types differ between the rows and the service models (tags, times, variable
                    // components and the inconsistencies of a state) map through these.
                    cfg.CreateMap<EvvaRex_Tags, EvvaRex.Modelos.Shared.EvvaRex_Tags>();
                    cfg.CreateMap<Merlin_BR_Tiempos, EvvaRex.Modelos.Shared.Merlin_BR_Tiempos>();
                    cfg.CreateMap<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables, EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared>();
                    // The older inconsistency of the SOA clients takes the members both hold (Origen, Descripcion, Objeto,
                    // Tipo, Exception, Grupo, Contador); neither side's other members have a counterpart.
                    cfg.CreateMap<EvvaRex.Modelos.Shared.Base.InfoEstado, Inconsistencia>(MemberList.None);
                    // 051's Items catalogue (EvvaRex_ABH_InMemoryCatalogAux.Items) is typed with the Transaccional item row it reads.
                    cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion, Merlin_vw_BR_ConceptosFacturacion>();
                    cfg.CreateMap<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion, EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>();
                    // 051's Documentos reads the variable components in the service model already.
                    cfg.CreateMap<EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables, EvvaRex.Modelos.Shared.Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables>();
                }).CreateMapper();
            }
        }
    }
}
