/*
 * Builds AutoMapper's static configuration, which maps transactional model types to their Shared
 * counterparts and sets up same-type maps for copying instances. Init must run before Mapper.Map
 * is used with these types. The static Inicializado flag turns every later call into a no-op. An
 * exception thrown while the configuration is built is caught, and its message is kept only in a
 * local variable.
 */
using AutoMapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>
    /// Inicialización de AutoMapper
    /// </summary>
    public static class AutoMapperInit
    {
        /// <summary>
        /// Guards Init. Setting it back to false makes the next Init call run the whole
        /// configuration again.
        /// </summary>
        public static bool Inicializado { get; set; } = false;
        public static void Init()
        {
            if (!Inicializado)
            {
                // The flag is set before the configuration runs, so later calls return at once
                // even if Mapper.Initialize threw.
                Inicializado = true;
                try
                {
                    // All maps must be registered in this single lambda, because Mapper.Initialize
                    // builds the global configuration from this one callback.
                    Mapper.Initialize(cfg =>
                    {
                        cfg.CreateMap<EvvaRex_vw_JALSALIA_SOA_DocumentoDetalle_Pedido, EvvaRex_vw_JALSALIA_SOA_DocumentoDetalle_Pedido_Shared>();

                        cfg.CreateMap<EvvaRex_vw_JALSALIA_SOA_DetalleOrdenProduccion, EvvaRex_vw_JALSALIA_SOA_DetalleOrdenProduccion_Shared>();

                        cfg.CreateMap<EstadoProceso, EstadoProceso>();

                        cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion, Merlin_vw_BR_ConceptosFacturacion_Shared>();
                        cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion_Lineas, Merlin_vw_BR_ConceptosFacturacion_Lineas_Shared>();
                        cfg.CreateMap<Merlin_vw_BR_ConceptosFacturacion_Grupos, Merlin_vw_BR_ConceptosFacturacion_Grupos_Shared>();

                        cfg.CreateMap<EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion, EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion_Shared>();
                        // The list map converts each element through the element map above by way
                        // of ctx.Mapper. A null source list yields null rather than an empty list,
                        // and an empty list yields an empty list.
                        cfg.CreateMap<List<EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion>, List<EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion_Shared>>()
                           .ConvertUsing((src, dest, ctx) => src?.ConvertAll(x => ctx.Mapper.Map<EvvaRex_vw_JALSALIA_SOA_FichatecnicaProduccion_Shared>(x)));

                        cfg.CreateMap<EvvaRex_vw_TagsXItem, EvvaRex_vw_TagsXItem_Shared>();
                        cfg.CreateMap<EvvaRex_vw_BR_Tags, EvvaRex_vw_BR_Tags_Shared>();

                        // ReverseMap also registers the Shared-to-view direction, so either type
                        // can be mapped back to the other.
                        cfg.CreateMap<Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables, Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables_Shared>().ReverseMap();

                        cfg.CreateMap<Merlin_vw_BR_Condiciones, Merlin_vw_BR_Condiciones_Shared>().ReverseMap();
                        cfg.CreateMap<ResultadoAdminCondiciones, EvvaRex.Modelos.Shared.ResultadoAdminCondiciones>();


                        cfg.CreateMap<Merlin_BR_Condiciones_x_Pedido, Merlin_BR_Condiciones_x_Pedido_Shared>();
                        // A same-type map such as this one lets Mapper.Map copy the members of one
                        // instance into a new one of the same type.
                        cfg.CreateMap<UserCredentials, UserCredentials>().ReverseMap();
                        cfg.CreateMap<Merlin_BR_Tiempos, Merlin_BR_Tiempos_Shared>();

                        cfg.CreateMap<EvvaRex_Log_Documentos, EvvaRex.Modelos.Shared.EvvaRex_Log_Documentos>();
                        
                        cfg.CreateMap<Merlin_ParametrosEmpresa_Estaciones, Merlin_ParametrosEmpresa_Estaciones>();
                        cfg.CreateMap<EvvaRex_Predios, EvvaRex_Predios>();


                        cfg.CreateMap<Merlin_BR_Ubicaciones, Merlin_BR_Ubicaciones_Shared>();
                        cfg.CreateMap<Merlin_br_ubicacionesTipos, Merlin_br_ubicacionesTipos_Shared>();


                        cfg.CreateMap<EvvaRex_Hotel_RegistroHuesped, EvvaRex_Hotel_RegistroHuesped_Shared>();
                        cfg.CreateMap<EvvaRex_Hotel_RegistroHuesped_Detalle, EvvaRex_Hotel_RegistroHuesped_Detalle_Shared>();

                        cfg.CreateMap<InfoEstado, InfoEstado>();

                        // This map is paired with the one at 128, so EvvaRex_Person and
                        // Merlin_Contratos convert in both directions by matching member names.
                        cfg.CreateMap<EvvaRex_Person, Merlin_Contratos>();
                        // EsSeleccionable and ColorDelModo are left out of the mapping, so the
                        // mapper leaves those two destination members as they are and does not
                        // fill them from the source.
                        cfg.CreateMap<Merlin_BR_Mesas, EvvaRex.Modelos.Shared.Merlin_BR_Mesas>()
                           .ForMember(m => m.EsSeleccionable, op => op.Ignore())
                           .ForMember(m => m.ColorDelModo, op => op.Ignore())
                           ;
                        cfg.CreateMap<Merlin_Contratos, EvvaRex_Person>();

                        cfg.CreateMap<Merlin_Movimientos_Caja, Merlin_Movimientos_Caja>();

                        cfg.CreateMap<EvvaRex.Recursos.Controles.Shared.Appointment, EvvaRex.Recursos.Controles.Shared.Appointment>();


                        cfg.CreateMap<MovimientoBase, MovimientoBase>();
                    });

                }
                catch (Exception ex)
                {
                    // The exception message is read into a local and not rethrown, so a failure
                    // here does not reach the caller of Init.
                    string msg = ex.Message;
                }
            }

        }

    }
}
