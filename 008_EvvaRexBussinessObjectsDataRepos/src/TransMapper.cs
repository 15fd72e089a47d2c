/*
 * Builds one shared AutoMapper instance at type initialization. Most maps copy an object onto
 * another of the same type, and some convert between EvvaRex_Person and Merlin_Contratos. The
 * static constructor runs Init before Mapper is first read, so callers only use the property, and
 * its public setter lets other code replace the instance.
 */
using System;
using AutoMapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;

namespace EvvaRex.BussinessObjects.DataRepository
{
	public static class TransMapper
	{
		public static IMapper Mapper { get; set; }

		static TransMapper()
		{
			Init();
		}

		private static void Init()
		{
			try
			{
				// Pairing a type with itself makes Map copy it member by member.
				var config = new MapperConfiguration(cfg =>
				{

					cfg.CreateMap<Merlin_INV_Bodegas, Merlin_INV_Bodegas>();
					cfg.CreateMap<Merlin_MovimientoDocumentos_Pedidos_Enc, Merlin_MovimientoDocumentos_Pedidos_Enc>();
					cfg.CreateMap<Merlin_MovimientoDocumentos_Pedidos_Enc, Merlin_MovimientoDocumentos_Pedidos_Enc>();
					cfg.CreateMap<Merlin_MovimientoDocumentosFacturacion_Enc, Merlin_MovimientoDocumentosFacturacion_Enc>();
					cfg.CreateMap<Merlin_Contratos, Merlin_Contratos>();
					cfg.CreateMap<Merlin_Contratos, Merlin_Contratos>();

					cfg.CreateMap<Merlin_ConceptosFacturacion, Merlin_ConceptosFacturacion>();

					cfg.CreateMap<EstadoProceso,EstadoProceso>();
					cfg.CreateMap<ResultadoAdminCondiciones, ResultadoAdminCondiciones>();
					cfg.CreateMap<Merlin_BR_Condiciones_x_Pedido, Merlin_BR_Condiciones_x_Pedido>();

					cfg.CreateMap<UserCredentials, UserCredentials>().ReverseMap();
					cfg.CreateMap<Merlin_ParametrosEmpresa_Estaciones, Merlin_ParametrosEmpresa_Estaciones>();
					cfg.CreateMap<EvvaRex_Predios, EvvaRex_Predios>();

					cfg.CreateMap<Merlin_BR_Ubicaciones, Merlin_BR_Ubicaciones>();
					cfg.CreateMap<Merlin_br_ubicacionesTipos, Merlin_br_ubicacionesTipos>();
					cfg.CreateMap<InfoEstado, InfoEstado>();

					// With the opposite map further down, a person and a contract convert either
					// way.
					cfg.CreateMap<EvvaRex_Person, Merlin_Contratos>();
					// These three members are not copied from the source.
					cfg.CreateMap<Merlin_BR_Mesas, Merlin_BR_Mesas>()
						.ForMember(m => m.EsSeleccionable, op => op.Ignore())
						.ForMember(m => m.ColorDelModo, op => op.Ignore())
					.ForMember(m => m.Merlin_BR_Ubicaciones, op => op.Ignore());

					cfg.CreateMap<Merlin_Contratos, EvvaRex_Person>();
					cfg.CreateMap<Merlin_Movimientos_Caja, Merlin_Movimientos_Caja>();
					cfg.CreateMap<Appointment, Appointment>();

					cfg.CreateMap<MovimientoBase, MovimientoBase>();
					cfg.CreateMap<Merlin_Movimientos_GuiaTpte, Merlin_Movimientos_GuiaTpte>();
				});

				Mapper = config.CreateMapper();
			}
			catch (Exception ex)
			{
				// A configuration error is caught here, so Mapper stays null on first load.
				var x = ex.Message;
			}
		}
	}
}
