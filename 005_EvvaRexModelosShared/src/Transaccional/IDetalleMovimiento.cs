using System.Collections.Generic;
using System.ComponentModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	/// <summary>
	/// Implicit values: ContenidaEnCiclo is 0, FinalizaEnCiclo is 1, IniciaEnCiclo is 2 and
	/// ContieneElCiclo is 3. Reordering changes them.
	/// </summary>
	public enum ModoCalculoEnCiclo
	{
		/// <summary>
		/// Todos los dias del ciclo se encuentran dentro del rango de fechas 
		/// estipulado [fecha inicial, fecha final]
		/// </summary>
		ContenidaEnCiclo,

		/// <summary>
		/// La ultima fecha del ciclo es igual a la fecha final y esta contenida en el rango de fechas.
		/// </summary>
		FinalizaEnCiclo,

		/// <summary>
		/// La fecha inicial del ciclo es igual a la fecha minima del rango, y date es menor que la fecha máxima del rango.
		/// </summary>
		IniciaEnCiclo,

		/// <summary>
		/// El ciclo indica todos los días del rango de fechas
		/// </summary>
		ContieneElCiclo,
        IniAndFin = ContenidaEnCiclo,
        Fin = FinalizaEnCiclo,
        Inicio = IniciaEnCiclo,
        IniFin = ContieneElCiclo,
	}

	/// <summary>
	/// Combines change notification, validation, control and entity contracts. OnPropertyChanged is
	/// exposed so that callers can raise notifications explicitly.
	/// </summary>
	public interface IDetalleMovimiento : IControlable, INotifyPropertyChanged, IValidable, IEntity

	{

		/// <summary>
		/// This holds the name of the last field a behavior changed. Handlers can read it to tell
		/// which field a behavior last wrote.
		/// </summary>
		string LastFieldAfectedByBehavior { get; set; }

		bool IsReadOnly { get; set; }

		DetalleMovimientoAuxiliar Auxiliar { get; set; }

		bool BitGenerarOPAlvender { get; set; }

		decimal? GramaMovimientoId { get; set; }

		short? IntIdEstadoItem { get; set; }

		int? IntIdTiempo { get; set; }

		short IntStatus { get; set; }

		/// <summary>
		/// Quantities are decimal, so fractional units are allowed.
		/// </summary>
		decimal NumCantidadDespachada { get; set; }

		decimal NumCantidadPerdidasRupturas { get; set; }

		decimal? NumIdDiagnostico { get; set; }

		decimal? NumIdtransaccionParent { get; set; }

		decimal? IdDoc { get; set; }

		string StrIdDocumentoCausacion { get; set; }

		decimal? NumIdServicio { get; set; }

		short NumCuotas { get; set; }

		string StrListaCiclos { get; set; }

		decimal NumIdTransaccion { get; set; }

		decimal? NumIdtransaccionreferencia { get; set; }

		int IntIdEmpresa { get; set; }

		decimal NumIdContrato { get; set; }

		int IntIdDocumento { get; set; }

		decimal NumDocumentonumero { get; set; }

		string StrIdDocumento { get; set; }

		string StrIdDocumentoCruce { get; set; }

		string StrIdDocumentoCruceOriginal { get; set; }

		string StrIdDocumentoPresupuesto { get; set; }

		string StrIdDocumentoreferencia { get; set; }

		decimal NumIdprecio { get; set; }

		decimal NumValorFacturacion { get; set; }

		decimal NumIdConcepto { get; set; }

		decimal NumCantidad { get; set; }

		/// <summary>
		/// NumCantidadDigitada is nullable, unlike NumCantidad. Null means no quantity was entered,
		/// as opposed to 0.
		/// </summary>
		decimal? NumCantidadDigitada { get; set; }

		decimal? NumCantidadRechazada { get; set; }

		int IntIdLista { get; set; }

		decimal NumValor { get; set; }

		string StrIdCr_Db { get; set; }

		string StrObservacionConcepto { get; set; }

		int IntIdModulo { get; set; }

		int IntTipoRegistro { get; set; }

		string StrUsuarioGenera { get; set; }

		DateTime DatFechaGenera { get; set; }

		decimal? NumIdProyectoCliente { get; set; }

		int? IntIdUM { get; set; }

		int? IntIdUM_Opc { get; set; }

		/// <summary>
		/// The optional unit and quantity pair, IntIdUM_Opc and NumCantidad_Opc, are both nullable.
		/// They are expected to be set together.
		/// </summary>
		decimal? NumCantidad_Opc { get; set; }

		decimal NumValorMonedaTrans { get; set; }

		decimal NumCostoUnitaro { get; set; }

		decimal NumCostoTotal { get; set; }

		int? IntIdBodega { get; set; }

		int? IntIdBodegaPara { get; set; }

		int? IntIdMovimientoInv { get; set; }

		decimal NumValorDescuentoComercial { get; set; }

		decimal? NumBaseDescuentoComercial { get; set; }

		decimal? NumPorcentajeDescuento { get; set; }

		/// <summary>
		/// ModoDescuento appears alongside both the percentage and the commercial discount value.
		/// </summary>
		ModoDescuento ModoDescuento { get; set; }

		decimal? NumIdTerceroVendedor { get; set; }

		int? IntIdConceptoTransaccional { get; set; }

		decimal NumCantidadObsequio { get; set; }

		decimal? NumCantidadPeriodosAlquiler { get; set; }

		decimal? NumValorFacturacionDigitado { get; set; }

		string DetalleAdicional { get; set; }

		string PO { get; set; }

		string SP { get; set; }

		string OrdenCliente { get; set; }

		decimal? NumIdConceptoEmpaque { get; set; }

		decimal NumCantidadEmpaques { get; set; }

		decimal NumCantidadPorEmpaque { get; set; }

		int? GrupoEmpaque { get; set; }

		decimal? NumIdEmpaque { get; set; }

		decimal? NumIdTercero { get; set; }

		string CodigoConceptoEmpaque { get; set; }

		string CustCode { get; set; }

		string IdProduccion { get; set; }

		/// <summary>
		/// A flag letting implementers skip their own property-changed handling.
		/// </summary>
		bool DontHandleOnPropertyChanged { get; set; }

		string UPCCode { get; set; }

		int? FirstCustBoxId { get; set; }

		/// <summary>
		/// Zero values are permitted only when this flag is set.
		/// </summary>
		bool PermitirValorCero { get; set; }

		bool ForzarValidacion { get; set; }

		decimal? ValorImpuestoDescontado { get; set; }

		decimal? CantidadEnPromo { get; set; }

		string InfoPromo { get; set; }

		bool Importado { get; set; }

		Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }

		Merlin_ConceptosFacturacion Merlin_ConceptosFacturacionEmpaque { get; set; }

		Merlin_Movimientos_Info_Alquiler Merlin_Movimientos_Info_Alquiler { get; set; }

		decimal Aiu_A { get; set; }

		decimal Aiu_I { get; set; }

		decimal Aiu_U { get; set; }

		decimal NumValorBruto{ get; set; }

		decimal SubTotal { get; set; }

		decimal ValorTotalImpuestos { get; set; }

		decimal SaldoCartera { get; set; }

		bool InvNegativo { get; set; }

		bool CapturarInfoLotes { get; set; }

		Merlin_INV_Bodegas Merlin_INV_Bodegas { get; set; }

		Merlin_INV_TipoMovimiento Merlin_INV_TipoMovimiento { get; set; }

		/// <summary>
		/// OrigenMov is read-only on the contract and is derived by the implementer.
		/// </summary>
		OrigenDelMovimiento OrigenMov { get; }

		Merlin_UnidadesDeMedida Merlin_UnidadesDeMedida { get; set; }

		/// <summary>
		/// The Merlin_Tercero_Detalle property is typed as Merlin_Contratos, not as a third-party
		/// type.
		/// </summary>
		Merlin_Contratos Merlin_Tercero_Detalle { get; set; }

		Merlin_ListaPreciosdetalle Merlin_ListaPreciosdetalle { get; set; }

		string DocumentoReferencia { get; set; }

		bool RegistroConfirmado { get; set; }

		int Version { get; set; }

		Type TableType { get; set; }

		int? IntIdCentroDeCostos { get; set; }

		Merlin_ParametrosEmpresa_CentrosDeCosto Merlin_ParametrosEmpresa_CentrosDeCosto { get; set; }

		/// <summary>
		/// EstadoDetallesAdcionales is spelled as shown. Implementers and callers must use this
		/// exact name.
		/// </summary>
		IDetalleMovimientoDetallesAdicionalStatus EstadoDetallesAdcionales { get; set; }

		ObservableCollection<Merlin_Movimientos_Novedades_Impuestos> Merlin_Movimientos_Novedades_Impuestos { get; set; }

		ObservableCollection<Merlin_Movimientos_Pedidos_Impuestos> Merlin_Movimientos_Pedidos_Impuestos { get; set; }

		ObservableCollection<Merlin_Movimientos_Impuestos> Merlin_Movimientos_Impuestos { get; set; }

		ICollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote { get; set; }

		ObservableCollection<Merlin_Movimientos_Seriales> Merlin_Movimientos_Seriales { get; set; }

		ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva> Merlin_Movimientos_Pedidos_DetalleReserva { get; set; }

		ObservableCollection<Merlin_Movimientos_Produccion> Merlin_Movimientos_Produccion { get; set; }

		/// <summary>
		/// The Impuestos collection is an ICollection. NewImpuesto and RemoveImpuesto are the
		/// members for adding and removing entries.
		/// </summary>
		ICollection<IImpuestos> Impuestos { get; set; }

		IImpuestos NewImpuesto();

		void RemoveImpuesto(IImpuestos impuesto);

		/// <summary>
		/// LockINPC_Propagation and UnLockINPC_Propagation form a pair. Call UnLock after every
		/// Lock, including when an exception occurs.
		/// </summary>
		void LockINPC_Propagation();

		void UnLockINPC_Propagation();

		void OnPropertyChanged(string field);

		/// <summary>
		/// Nature the line takes by default in advance documents (credit in sales advances, debit in
		/// purchase advances) and in income (credit) and expense (debit) documents.
		/// </summary>
		TipoCreditoDebito AnticiposDefaultNatCr { get; set; }

		TipoCreditoDebito AnticiposDefaultNatDb { get; set; }

		TipoCreditoDebito IngresosDefaultNatCr { get; set; }

		TipoCreditoDebito EgresosDefaultNatDb { get; set; }

		/// <summary>
		/// Last purchase cost and weighted average cost of the line's item, worked out when the line
		/// enters inventory (ItemFuncs.CalcularCostoPonderadoAsync).
		/// </summary>
		decimal NumCostoUltimaCompra { get; set; }

		decimal NumCostoPromedio { get; set; }

		decimal NumId { get; set; }

		decimal NumIdTransaccionSistema { get; set; }

		/// <summary>
		/// Consumption tax (impoconsumo) rate of the line; null when none is set.
		/// </summary>
		decimal? NumPorcentajeImpoconsumo { get; set; }

		/// <summary>
		/// Column that keeps the tagged contract id of the price list applied to the line.
		/// </summary>
		decimal NumPrueba1 { get; set; }

		/// <summary>
		/// Non-accounting value of the line: the typed quantity as text under packaging capture and
		/// for rental items.
		/// </summary>
		string StrValornocontable { get; set; }
	}

	public static class DetalleMovimientoExtensions
	{
		/// <summary>
		/// Applies a change of the line's values unless the line is read-only.
		/// </summary>
		public static void TrySetValor(this IDetalleMovimiento det, Action aplicar)
		{
			if (!det.IsReadOnly) aplicar();
		}
	}
}
