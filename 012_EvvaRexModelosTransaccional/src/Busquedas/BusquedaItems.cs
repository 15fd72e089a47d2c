/*
 * Sets up a search over billing items (Merlin_ConceptosFacturacion) and resolves a typed code to a
 * single item. Each constructor calls Inicializar, which points the base search at the item info
 * view. Inicializar then builds the SQL fragment WhereAdicional from the requested item types plus
 * an active/inactive clause, and the tag and contract-type constructors replace that fragment
 * afterwards. FiltrarCodigo is registered as SearchByCode: it picks item number, reference or
 * barcode from the trimmed input length, falls back to a barcode lookup, records a validation
 * inconsistency when nothing matches and publishes the result through SelectedItem. SelectItem
 * loads the chosen row by key into ItemSeleccionado.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Windows.Media;

using EvvaRex.Modelos.Base;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;

namespace EvvaRex.Modelos.Transaccional.Busquedas
{
	public class BusquedaItems : BusquedaBase
	{
		/*PROPIEDADES */
		private Merlin_ConceptosFacturacion _ItemSeleccionado;

		/// <summary>
		/// Length ranges are read from company parameters when the instance is built. Field
		/// initializers run before the constructor body, so IdentificarEuristica can always use
		/// them.
		/// </summary>
		int minCharsItem = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongItemMin").Value;
		int maxCharsItem = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongItemMax").Value;
		int minCharsCodB = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongCbarrMin").Value;
		int maxCharsCodB = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongCbarrMax").Value;
		int minCharsRefe = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongReferMin").Value;
		int maxCharsRefe = ParametrosEmpresa.ParametroEmpresaToInt("NumCapturaItm_LongReferMax").Value;

		public BusquedaItems(EvvaRexEntities dbContext, int tipoContrato)
		{
			Inicializar(dbContext, new[] { TipoDeItem.Todos });
			// The contract filter assigns WhereAdicional outright, so the type and Inactivo
			// clauses built by Inicializar are replaced, not combined.
			AplicarFiltroTipoDeContrato(tipoContrato);
		}
		
		public BusquedaItems(EvvaRex_Tags[] tags)
		{
			// Uses the shared Credentials.Db context instead of one passed by the caller.
			Inicializar(Credentials.Db, new[] { TipoDeItem.Todos });
			// AplicarFiltroTag replaces the filter built by Inicializar; the tags go only into the
			// SQL and are not stored in the Tags property.
			AplicarFiltroTag(tags);
		}

        public BusquedaItems(EvvaRexEntities dbContext, EvvaRex_Tags[] tags)
        {
            Inicializar(dbContext, new[] { TipoDeItem.Todos });
            AplicarFiltroTag(tags);
        }

		public BusquedaItems(EvvaRexEntities dbContext, TipoDeItem TipoDeItemABuscar)
		{
			Inicializar(dbContext, new[] { TipoDeItemABuscar });
		}

		public BusquedaItems(EvvaRexEntities dbContext, TipoDeItem[] TiposDeItems)
		{
			Inicializar(dbContext, TiposDeItems);
		}

		/// <summary>
		/// The order of steps matters. BuscarActivoInactivo must be set before ProcesarTiposDeItem,
		/// which reads it for the Inactivo clause. ImageSource is set before it so that
		/// AsignarImagen can override the image.
		/// </summary>
		private void Inicializar(EvvaRexEntities dbContext, TipoDeItem[] TiposDeItems)
		{
            BuscarActivoInactivo = TipoDeItem.Activo;
            db = dbContext;
			// The sample row comes from Credentials.Db, whichever context was passed in.
			SearchClass = Credentials.Db.Merlin_vw_ItemsInfoBasica.FirstOrDefault();
			SearchField = "StrSearchKey";
			KeyField = "NumIdConcepto";
			ReturnType = typeof(Merlin_ConceptosFacturacion);
			ImageSource = Imagenes.IMG_Item;
			TopN = 10;
            ProcesarTiposDeItem(TiposDeItems);
			AllowSearchByCode = true;
			SearchByCode = FiltrarCodigo;
		}

		/// <summary>
		/// Being async void, this cannot be awaited; the outcome arrives through SelectedItem and
		/// EstadoValidar. Example with item lengths configured as 1 to 6: '1234' is treated as an
		/// item number, so the NumIdConcepto query runs, and if it finds nothing the barcode lookup
		/// is tried next.
		/// </summary>
		public async void FiltrarCodigo(string filtro)
		{
			var dbContext = (EvvaRexEntities)db;
			EuristicaBusquedaReferencia Tipo = IdentificarEuristica(filtro);
			IQueryable<Merlin_ConceptosFacturacion> x = dbContext.Merlin_ConceptosFacturacion;
			Merlin_ConceptosFacturacion Item = null;


			switch (Tipo)
			{
				case EuristicaBusquedaReferencia.Item:
					// Only a length check routes here, so non-numeric text of item-number length
					// matches no item number and goes on to the barcode try below.
					decimal item;
					if (decimal.TryParse(filtro, out item))
						x = x.Where(x2 => x2.NumIdConcepto == item);
					else
						x = x.Where(x2 => false);
					break;
				case EuristicaBusquedaReferencia.Referencia:
					// The comparison uses the untrimmed filter, although the length was measured
					// after trimming.
					x = x.Where(x2 => x2.StrItemCodigo == filtro);
					break;
				case EuristicaBusquedaReferencia.CodBarras:
					x = x.Where(x2 => x2.StrCodBarras == filtro);
					break;
				// Input whose length fits no range still queries by barcode on the main table.
				default:
					x = x.Where(x2 => x2.StrCodBarras == filtro);
					break;
			}
			Item = null;
			// For barcode-length input, the query built above is skipped in favour of
			// SearchByCodBarras, which also checks the EAN-13 table.
			if (Tipo == EuristicaBusquedaReferencia.CodBarras)
				Item = await SearchByCodBarras(filtro);
			else
				Item = await x.FirstOrDefaultAsync();

			// Any other kind that found nothing gets a second try as a barcode. A Ninguna input is
			// therefore checked against the main table twice and then against the EAN-13 table.
			if (Item == null && Tipo != EuristicaBusquedaReferencia.CodBarras)
				Item = await SearchByCodBarras(filtro);

			// Earlier inconsistencies are cleared on every lookup, so only the latest code's error
			// remains.
			EstadoValidar.Clean();
			if (Item == null)
				EstadoValidar.AddInconsistencia(Labels.GENERAL_Item, $"({filtro}): {Errores.ITEMS_NoExiste}", TipoInconsistencia.CodigoNoExiste, GrupoInconsistencias.Items);

			// Null is published when nothing matched.
			SelectedItem = Item;
		}

		/// <summary>
		/// Looks in the main item table by StrCodBarras first. Only on a miss does it read the
		/// EAN-13 table and load the item by that row's NumidConcepto. Returns null when both miss,
		/// or when the EAN-13 row points to no item.
		/// </summary>
		public async Task<Merlin_ConceptosFacturacion> SearchByCodBarras(string filtro)
		{
			var dbContext = (EvvaRexEntities)db;

			Merlin_ConceptosFacturacion Item = await dbContext.Merlin_ConceptosFacturacion.FirstOrDefaultAsync(x => x.StrCodBarras == filtro);
			if (Item == null)
			{
				var cod = await dbContext.Merlin_ConceptosFacturacion_Ean13.FirstOrDefaultAsync(x => x.StrCodBarras == filtro);
				if (cod != null)
						Item = await dbContext.Merlin_ConceptosFacturacion.FirstOrDefaultAsync(x => x.NumIdConcepto == cod.NumidConcepto);
			}

			return Item;
		}

		/// <summary>
		/// Classifies by trimmed length alone, without checking the characters. For example, with
		/// reference lengths 7 to 15 and barcode lengths 8 to 13, a 10-character value is a
		/// reference, because that range is tested first.
		/// </summary>
		private EuristicaBusquedaReferencia IdentificarEuristica(string filtro)
		{
			int len = filtro.Trim().Length;
			if (len >= minCharsItem && len <= maxCharsItem)
				return EuristicaBusquedaReferencia.Item;
			else if (len >= minCharsRefe && len <= maxCharsRefe)
				return EuristicaBusquedaReferencia.Referencia;
			else if (len >= minCharsCodB && len <= maxCharsCodB)
				return EuristicaBusquedaReferencia.CodBarras;
			else
				return EuristicaBusquedaReferencia.Ninguna;

		}

		/// <summary>
		/// Read by ProcesarTiposDeItem: when set, the tag filter replaces the per-type filters.
		/// </summary>
		public EvvaRex_Tags[] Tags { get; set; }

		/// <summary>
		/// Joins the IdTag of each non-null tag with commas into an IN list. For example, tags 3
		/// and 7 give ' NumIdConcepto in(select NumIdConcepto from EvvaRex_TagsXItem where IdTag in
		/// (3,7))'. The result overwrites WhereAdicional.
		/// </summary>
		private void AplicarFiltroTag(EvvaRex_Tags[] Tags)
		{
			var where = string.Empty;
			foreach (var tag in Tags)
			{
				if (tag != null)
				{
					if (string.IsNullOrEmpty(where))
						where += tag.IdTag.ToString().Trim();
					else
						where += "," + tag.IdTag.ToString().Trim();
				}
			}

			this.WhereAdicional = string.Format(" NumIdConcepto in(select NumIdConcepto from EvvaRex_TagsXItem where IdTag in ({0}))", where);
		}

		/// <summary>
		/// Keeps only items configured for the given contract type in Merlin_Configuracion_CBC,
		/// overwriting any earlier WhereAdicional.
		/// </summary>
		public void AplicarFiltroTipoDeContrato(int IdTipoContrato)
		{
			this.WhereAdicional = string.Format(" NumIdConcepto in ( select NumIdConcepto from Merlin_Configuracion_CBC where IntTipoAsociado = {0})", IdTipoContrato);
		}

		/*PROPIEDADES */
		public TipoDeItem BuscarActivoInactivo
        {
			// Only Inactivo selects inactive items; any other value filters on Inactivo = 0. A
			// change takes effect only when ProcesarTiposDeItem runs again.
			get; set;
		}

        /// <summary>
        /// Rebuilds WhereAdicional from scratch, and Tipos needs at least one element because the
        /// first one picks the image. Example for {ProductoServicio, Impuesto} with
        /// BuscarActivoInactivo = Activo: the first type gives '(IntTipoEspecialItem = n and
        /// BitEsImpuesto = 0 )', where n is the enum's int value. The second appends ' or
        /// (BitEsImpuesto) '. The whole is wrapped in parentheses, and then ' and (Inactivo = 0)'
        /// is added.
        /// </summary>
        public void ProcesarTiposDeItem(TipoDeItem[] Tipos)
		{
			ModoProceso Modo = ModoProceso.ProductoServicio;
			AsignarImagen(Tipos[0]);
			WhereAdicional = string.Empty;
            if (Tags != null)
            {
				AplicarFiltroTag(Tags);
            }
            else
            {
				foreach (var TipoItem in Tipos)
				{
					switch (TipoItem)
					{
						case TipoDeItem.ProductoServicio:
							Modo = ModoProceso.ProductoServicio;
							break;
						case TipoDeItem.AjusteEnCambio:
							Modo = ModoProceso.ProductoServicio;
							break;
						case TipoDeItem.DescuentosDeducciones:
							Modo = ModoProceso.ProductoServicio;
							break;
						case TipoDeItem.DescuentosDeduccionesComoAnticipo:
							Modo = ModoProceso.ProductoServicio;
							break;
						case TipoDeItem.Todos:
							Modo = ModoProceso.Todos;
							break;
						default:
							Modo = ModoProceso.Booleano;
							break;
					}

					ProcesarTipoDeItem(TipoItem, Modo);
					if (Modo == ModoProceso.Todos)
					{
						break;
					}
				}
            }

			// The parentheses keep the OR chain together before ProcesarFiltroActivoInactivo adds
			// an AND.
			if (!string.IsNullOrEmpty(WhereAdicional))
				WhereAdicional = string.Format("({0})", WhereAdicional);

            ProcesarFiltroActivoInactivo(Tipos);

			return;
		}

		/// <summary>
		/// Only MaterialDeEmpaque changes the image; other types keep the one set in Inicializar.
		/// </summary>
		private void AsignarImagen(TipoDeItem TipoItem)
        {
            switch (TipoItem)
            {
                case TipoDeItem.MaterialDeEmpaque:
                    ImageSource = Imagenes.IMG_ItemRegalo;
                    break;
            }
        }

        private void ProcesarFiltroActivoInactivo(TipoDeItem[] Tipos)
        {
            if (Tipos.Contains(TipoDeItem.ProductoServicio) || Tipos.Contains(TipoDeItem.Todos))
            {
                if (string.IsNullOrEmpty(WhereAdicional))
                    WhereAdicional = $" (Inactivo = {(BuscarActivoInactivo == TipoDeItem.Inactivo ? 1 : 0)})";
                else
                    WhereAdicional = $"({WhereAdicional}) and (Inactivo = {(BuscarActivoInactivo == TipoDeItem.Inactivo ? 1 : 0)})";
            }
        }

        /// <summary>
        /// The kind of code guessed from the input length in IdentificarEuristica; Ninguna means no
        /// range matched.
        /// </summary>
        private enum EuristicaBusquedaReferencia
		{
			Ninguna,
			Item,
			Referencia,
			CodBarras
		}

		/// <summary>
		/// How ProcesarTipoDeItem builds a type's condition: by IntTipoEspecialItem, by a flag
		/// column, or with no condition at all.
		/// </summary>
		private enum ModoProceso
		{
			ProductoServicio,
			Booleano,
			Todos
		}

		/// <summary>
		/// Builds one type's condition and appends it to WhereAdicional, joined as ' or (...) '
		/// unless the filter is still empty.
		/// </summary>
		private void ProcesarTipoDeItem(TipoDeItem tipo, ModoProceso Modo)
		{
			Merlin_ConceptosFacturacion Item = new Merlin_ConceptosFacturacion();

			var query = "";
			switch (Modo)
			{
				case ModoProceso.ProductoServicio:
					query = $"(IntTipoEspecialItem = {(int)tipo} and BitEsImpuesto = 0 )";
					break;
				case ModoProceso.Todos:
					WhereAdicional = "";
					break;
				case ModoProceso.Booleano:

					switch (tipo)
					{
						case TipoDeItem.ProductoServicio:
							query = " IntTipoEspecialItem = 1 ";
							break;
						case TipoDeItem.Impuesto:
							query = "BitEsImpuesto";
							break;
						case TipoDeItem.Retencion:
							query = "(BitEsretencion = 1 and IntIdTipoRetencion is not null)";
							break;
						case TipoDeItem.Anticipo:
							query = "BitOtrosItms_Anticipos=1";
							break;
						case TipoDeItem.OtrosEgresos:
							query = "BitOtrosItms_DeEgreso = 1";
							break;
						case TipoDeItem.OtrosIngresos:
							query = "BitOtrosItms_DeIngreso = 1";
							break;
						case TipoDeItem.MaterialDeEmpaque:
							query = "BitEsMaterialDeEmpaque=1";
							break;
                        case TipoDeItem.MaterialDeEmpaqueRetornable:
                            query = "BitEsMaterialDeEmpaqueRetornable=1";
                            break;
                        case TipoDeItem.Produccion:
							query = "BitProducido = 1";
							break;
						case TipoDeItem.ControlaInventario:
							query = "BitControlInventario = 1";
							break;
						case TipoDeItem.NoControlaInventario:
							query = "(IntTipoEspecialItem = 1 and BitControlInventario = 0)";
							break;
						case TipoDeItem.ActivoFijo:
							query = "Bit_AF_EsActivoFijo =1";
							break;
                        case TipoDeItem.Inactivo:
                            query = "Inactivo=1";
                            break;
                        case TipoDeItem.Activo:
                            query = "Inactivo=0";
                            break;
                        case TipoDeItem.TarifasHospedaje:
                            query = "EsTarifaHospedaje=1";
                            break;
                        case TipoDeItem.AporteCooperativa:
                            query = "BitConceptoAporteCooperativas=1";
                            break;
                        case TipoDeItem.ManoDeObra:
                            query = "BitEsManoDeObra=1";
                            break;
                        case TipoDeItem.Kit:
                            query = "BitEsKit=1";
                            break;
                        case TipoDeItem.Cif:
                            query = "BitEsCostoIndirectoCIF=1";
                            break;
                        case TipoDeItem.InteresMora:
                            query = "BitInteresPorMora=1";
                            break;
                        case TipoDeItem.InteresCorriente:
                            query = "BitInteresCorriente=1";
                            break;
                        case TipoDeItem.AnticipoVentas:
                            query = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeIngreso = 1)";
                            break;
                        case TipoDeItem.AnticipoCompras:
                            query = "(BitOtrosItms_Anticipos=1 and BitOtrosItms_DeEgreso = 1)";
                            break;
                    }


					break;
			}
			WhereAdicional = WhereAdicional + (string.IsNullOrEmpty(WhereAdicional) ? query : $" or ({query}) ");
		}

        /// <summary>
        /// Loads the full item for the chosen key after the base class handles the selection. The
        /// key is unboxed as decimal, so it must be a boxed decimal. A null key clears both
        /// ItemSeleccionado and SelectedItem.
        /// </summary>
        public override void SelectItem(object clave, [CallerMemberName] string MetodoLLama = "")
        {
			base.SelectItem(clave, MetodoLLama);
			if (clave != null)
			{
				var x = ((EvvaRexEntities)db).Merlin_ConceptosFacturacion;
				ItemSeleccionado = x.FirstOrDefault(x2 => x2.NumIdConcepto == (decimal)clave);
			}
			else
				this.ItemSeleccionado = null;

			this.SelectedItem = ItemSeleccionado;
		}

		/*PROPIEDADES DE BUSQUEDA*/
		public Merlin_ConceptosFacturacion ItemSeleccionado
		{
			get { return _ItemSeleccionado; }
			set { SetProperty(ref _ItemSeleccionado, value, "ItemSeleccionado"); }
		}
	}

}
