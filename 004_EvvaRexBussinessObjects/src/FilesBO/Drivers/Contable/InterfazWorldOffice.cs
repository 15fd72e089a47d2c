/*
 * Exports one posted lot to a pair of Excel sheets with fixed column layouts, one of journal
 * movements and one of third parties. Each method first loads the lot header by its id, and if
 * there is none, it returns "false" and writes nothing. Otherwise it builds the file name from the
 * lot's start and end dates and the cached "StrNit" parameter, and fills the supplied
 * configuration with quoting, trimming and header options and an ordered list of columns. It then
 * reads the matching view and hands the rows and the path to FileGenerator.EntityToExcel. Results
 * are the strings "true" or "false", not booleans.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
	using Modelos.Shared;
	using Modelos.Shared.Base;
	using Modelos.Shared.Extensions;
	using Tools.Dapper;

	/// <summary>
	/// Implements IInterfazContable so the lot export can be driven through the shared interface.
	/// No instance state is shared between the two export methods.
	/// </summary>
	public class InterfazWorldOffice : BaseModel, IInterfazContable
	{

		public InterfazWorldOffice()
		{

		}

		public bool OpenTargetFolder { get; set; }

		/// <summary>
		/// Writes the movement sheet for lot IdLote from the lotes-contabilizados detail view.
		/// IdEscenario is not read. The caller should pass a fresh conf, because the columns are
		/// appended to conf.FieldsList. A reused conf would repeat every column.
		/// </summary>
		public async Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
		{

			decimal IdLote_ = IdLote;

            Modelos.Shared.Transaccional.Merlin_LotesContabilizados LotesContabilizados = null;
			string res = "false";
            
			using (DapperContext dc = Cx.Default())
			{
				// The lot header supplies only the date range used for naming. A missing lot
				// leaves the variable null and skips the whole export.
				LotesContabilizados = dc.Select<Modelos.Shared.Transaccional.Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote_).FirstOrDefault();
			}

			if (LotesContabilizados != null)
			{
				// DatFechaIni and DatFechaFin are read with .Value, so a lot with either date null
				// throws InvalidOperationException here. If ToANSI yields A for the start and B
				// for the end, this becomes "A-B-Mov".
				string strConsecutivo = $"{LotesContabilizados.DatFechaIni.Value.ToANSI()}-{LotesContabilizados.DatFechaFin.Value.ToANSI()}-Mov";
				// The name part is the trimmed company "StrNit" parameter joined to the same
				// range, for example "<nit>_A-B_Mov". Trim throws if the parameter resolves to
				// null, so that parameter must be configured.
				string file = FileHelper.CreateExcelSheetInterfacePath("WorldOffice", IdLote_, $"{Cache.GetParm<string>("StrNit", Cx.Default(), false).Trim()}_{ LotesContabilizados.DatFechaIni.Value.ToANSI() }-{ LotesContabilizados.DatFechaFin.Value.ToANSI() }_Mov", strConsecutivo);
				// The generator is built before the options and columns below are set on the same
				// conf instance.
				FileGenerator fileGenerator = new FileGenerator(conf);

				// Text fields are quoted, CR/LF removed and values trimmed. Headers end up enabled
				// for this sheet.
				conf.QuoteAllTextFields = true;
				conf.IncludeHeaders = false;
				conf.RemoveCLRF = true;
				conf.Trim = true;

				conf.IncludeHeaders = true;

				// Each Field pairs a property name of the view row with the label written for it.
				// The sheet's column sequence follows the order of these calls, so inserting or
				// moving a line changes the layout.
				conf.FieldsList.Add(new Field("StrRazonSocial", "Empresa"));
				conf.FieldsList.Add(new Field("StrPrefijoDocumento", "IdCuentaContableDocumento"));
				conf.FieldsList.Add(new Field("Prefijo", "prefijo"));

				conf.FieldsList.Add(new Field("NumDocumentonumero", "DocumentoNúmero"));
				conf.FieldsList.Add(new Field("StrFechaDocumento", "Fecha"));
				conf.FieldsList.Add(new Field("StrNit", "Terceros_Identificacion"));
				conf.FieldsList.Add(new Field("StrIdDocContableCruce", "NúmDocumentoExterno"));
				conf.FieldsList.Add(new Field("Terceros_1_Identificacion", "Terceros_1_Identificacion"));
				conf.FieldsList.Add(new Field("StrNombreDocumento", "CuentasContables - Asientos_Nota"));
				conf.FieldsList.Add(new Field("CuentasContablesAsientos_Verificado", "CuentasContables - Asientos_Verificado"));
				conf.FieldsList.Add(new Field("FormaDePago", "FormaDePago"));
				conf.FieldsList.Add(new Field("CCA_Clasificaciones_Clasificación", "CCA_Clasificaciones_Clasificación"));
				conf.FieldsList.Add(new Field("Personalizado1", "Personalizado1"));
				conf.FieldsList.Add(new Field("Personalizado2", "Personalizado2"));
				conf.FieldsList.Add(new Field("Personalizado3", "Personalizado3"));
				conf.FieldsList.Add(new Field("Personalizado4", "Personalizado4"));
				conf.FieldsList.Add(new Field("Personalizado5", "Personalizado5"));
				conf.FieldsList.Add(new Field("Personalizado6", "Personalizado6"));
				conf.FieldsList.Add(new Field("Personalizado7", "Personalizado7"));
				conf.FieldsList.Add(new Field("Personalizado8", "Personalizado8"));
				conf.FieldsList.Add(new Field("Personalizado9", "Personalizado9"));
				conf.FieldsList.Add(new Field("Personalizado10", "Personalizado10"));
				conf.FieldsList.Add(new Field("Personalizado11", "Personalizado11"));
				conf.FieldsList.Add(new Field("Personalizado12", "Personalizado12"));
				conf.FieldsList.Add(new Field("Personalizado13", "Personalizado13"));
				conf.FieldsList.Add(new Field("Personalizado14", "Personalizado14"));
				conf.FieldsList.Add(new Field("Personalizado15", "Personalizado15"));
				conf.FieldsList.Add(new Field("StrCuenta", "CódigoCuentaContable"));
				conf.FieldsList.Add(new Field("Debito", "Débito"));
				conf.FieldsList.Add(new Field("Credito", "Crédito"));
				conf.FieldsList.Add(new Field("Terceros_2_Identificacion", "Terceros_2_Identificacion"));
				conf.FieldsList.Add(new Field("DatFechaVencimiento", "Vencimiento"));
				conf.FieldsList.Add(new Field("StrDetalle", "CuentasContables - Asientos - Detalles_Nota"));
				conf.FieldsList.Add(new Field("CuentasContables_Asientos_Detalles_Verificado", "CuentasContables - Asientos - Detalles_Verificado"));
				conf.FieldsList.Add(new Field("Banco_Cheque", "Banco_Cheque"));
				conf.FieldsList.Add(new Field("AbonaCheque", "AbonaCheque"));
				conf.FieldsList.Add(new Field("Porcentaje_Rentecion", "Porcentaje_Rentecion"));
				conf.FieldsList.Add(new Field("CCD_Clasificaciones_1_Clasificación", "CCD_Clasificaciones_1_Clasificación"));
				conf.FieldsList.Add(new Field("DocumentoDePago", "DocumentoDePago"));
				conf.FieldsList.Add(new Field("Anulado", "Anulado"));

				using (DapperContext dc = Cx.Default())
				{
					List<Modelos.Shared.Transaccional.merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice> listTransaccional = new List<Modelos.Shared.Transaccional.merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice>();
					// Only detail rows whose NumIdLote equals the requested lot are fetched.
					listTransaccional = await dc.Select<Modelos.Shared.Transaccional.merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice>().Where(x => x.NumIdLote == IdLote_).ToListAsync();
					// Sorting happens in memory after the fetch. It puts rows in order by document
					// prefix, then document number, then account code. This keeps each document's
					// lines together in account order.
					listTransaccional = listTransaccional.OrderBy(o => o.StrPrefijoDocumento).ThenBy(o => o.NumDocumentonumero).ThenBy(o => o.StrCuenta).ToList();
					// The boolean from EntityToExcel is not consulted. Once the write call
					// completes without throwing, the method reports "true".
					bool resultado = await fileGenerator.EntityToExcel<Modelos.Shared.Transaccional.merlin_vw_LotesContabilizados_Detalle_Interfase_WorldOffice>(listTransaccional, file, false);
					res = "true";

					listTransaccional = null;
				}
				fileGenerator = null;
			}

			// Returns "false" only when the lot was not found. An exception from the lookup, query
			// or file write propagates to the caller instead.
			return res;
		}

		/// <summary>
		/// Writes the third-party sheet for a lot, using the same naming and configuration steps as
		/// ObtenerArchivoMov. The lot is looked up only to confirm it exists and to take its dates
		/// for the file name. Here too, conf must start without columns, because the fields are
		/// appended.
		/// </summary>
		public async Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote)
		{

            decimal IdLote_ = IdLote;

            Modelos.Shared.Transaccional.Merlin_LotesContabilizados LotesContabilizados = null;
            string res = "false";

            using (DapperContext dc = Cx.Default())
            {
                LotesContabilizados = dc.Select<Modelos.Shared.Transaccional.Merlin_LotesContabilizados>().Where(x => x.NumIdLote == IdLote_).FirstOrDefault();
            }

            if (LotesContabilizados != null)
            {
                // The name follows the movement file's pattern with the suffix "Nits", for example
                // "A-B-Nits" and "<nit>_A-B_Nits".
                string strConsecutivo = $"{LotesContabilizados.DatFechaIni.Value.ToANSI()}-{LotesContabilizados.DatFechaFin.Value.ToANSI()}-Nits";
                // As in the movement export, the "StrNit" parameter is trimmed, so it must be
                // present and non-null.
                string file = FileHelper.CreateExcelSheetInterfacePath("WorldOffice", IdLote_, $"{Cache.GetParm<string>("StrNit", Cx.Default(), false).Trim()}_{ LotesContabilizados.DatFechaIni.Value.ToANSI() }-{ LotesContabilizados.DatFechaFin.Value.ToANSI() }_Nits", strConsecutivo);
                FileGenerator fileGenerator = new FileGenerator(conf);

                conf.QuoteAllTextFields = true;
                conf.IncludeHeaders = false;
                conf.RemoveCLRF = true;
                conf.Trim = true;

				conf.IncludeHeaders = true;

				// The columns are listed in the order they appear in the output. Each property
				// name must match a member of Merlin_vw_NitsWorldOffice.
				conf.FieldsList.Add(new Field("StrCodigoTipoIdentificacion", "TipoDeIdentificacion"));
				conf.FieldsList.Add(new Field("StrNitUsuario", "Terceros_Identificacion"));
				conf.FieldsList.Add(new Field("StrCiudad", "Ciudad"));
				conf.FieldsList.Add(new Field("CodigoTercero", "CódigoTercero"));
				conf.FieldsList.Add(new Field("PrimerNombre", "Primer_Nombre"));
				conf.FieldsList.Add(new Field("SegundoNombre", "Segundo_Nombre"));
				conf.FieldsList.Add(new Field("PrimerApellido", "Primer_Apellido"));
				conf.FieldsList.Add(new Field("SegundoApellido", "Segundo_Apellido"));
				conf.FieldsList.Add(new Field("Terceros_Propiedades", "Terceros_Propiedades"));
				conf.FieldsList.Add(new Field("Nota", "Nota"));
				conf.FieldsList.Add(new Field("Activo", "Activo"));
				conf.FieldsList.Add(new Field("StrDescripcionConceptoTransaccional", "Terceros - ClasificaciónUno_Clasificación"));
				conf.FieldsList.Add(new Field("ClasificacionDos", "Terceros - ClasificaciónDos_Clasificación"));
				conf.FieldsList.Add(new Field("ClasificacionTres", "Terceros - ClasificaciónTres_Clasificación"));
				conf.FieldsList.Add(new Field("StrFechaCrea", "FechaDeCreación"));
				conf.FieldsList.Add(new Field("IntPlazoPagodias", "Plazo"));
				conf.FieldsList.Add(new Field("Descripcion", "Descripcion"));
				conf.FieldsList.Add(new Field("TarifaIca", "TarifaIca"));
				conf.FieldsList.Add(new Field("ColaboradorCargo", "Cargo"));
				conf.FieldsList.Add(new Field("Terceros_1_Identificacion", "Terceros_1_Identificacion"));
				conf.FieldsList.Add(new Field("LisPrecios", "ListPrecios"));
				conf.FieldsList.Add(new Field("Personalizado1", "Personalizado1"));
				conf.FieldsList.Add(new Field("Personalizado2", "Personalizado2"));
				conf.FieldsList.Add(new Field("Personalizado3", "Personalizado3"));
				conf.FieldsList.Add(new Field("Personalizado4", "Personalizado4"));
				conf.FieldsList.Add(new Field("Personalizado5", "Personalizado5"));
				conf.FieldsList.Add(new Field("Personalizado6", "Personalizado6"));
				conf.FieldsList.Add(new Field("Personalizado7", "Personalizado7"));
				conf.FieldsList.Add(new Field("Personalizado8", "Personalizado8"));
				conf.FieldsList.Add(new Field("Personalizado9", "Personalizado9"));
				conf.FieldsList.Add(new Field("Personalizado10", "Personalizado10"));
				conf.FieldsList.Add(new Field("Personalizado11", "Personalizado11"));
				conf.FieldsList.Add(new Field("Personalizado12", "Personalizado12"));
				conf.FieldsList.Add(new Field("Personalizado13", "Personalizado13"));
				conf.FieldsList.Add(new Field("Personalizado14", "Personalizado14"));
				conf.FieldsList.Add(new Field("Personalizado15", "Personalizado15"));
				conf.FieldsList.Add(new Field("Zona1", "ZonaUno"));
				conf.FieldsList.Add(new Field("Zona2", "ZonaDos"));
				conf.FieldsList.Add(new Field("StrDireccion", "Dirección"));
				conf.FieldsList.Add(new Field("StrTelefono", "Teléfonos"));
				conf.FieldsList.Add(new Field("StrNombregeografico", "Ciudad_Direccion"));
				conf.FieldsList.Add(new Field("Dir_Principal", "Dir_Principal"));

				using (DapperContext dc = Cx.Default())
				{
					List<Modelos.Shared.Transaccional.Merlin_vw_NitsWorldOffice> listTransaccional = new List<Modelos.Shared.Transaccional.Merlin_vw_NitsWorldOffice>();
					// This query has no lot filter, so every row of the third-party view is
					// exported, sorted by StrNitUsuario in the database query. The lot only
					// determines the file name and folder.
					listTransaccional = await dc.Select<Modelos.Shared.Transaccional.Merlin_vw_NitsWorldOffice>().OrderBy(o => o.StrNitUsuario).ToListAsync();
                    bool resultado = await fileGenerator.EntityToExcel<Modelos.Shared.Transaccional.Merlin_vw_NitsWorldOffice>(listTransaccional, file, false);
                    res = "true";
					// The folder is opened after the third-party sheet is written, which the
					// movement export does not do. Calling the movement export and then this one
					// opens the folder once, after both files exist.
					FileHelper.OpenFolder();
					listTransaccional = null;
				}
				fileGenerator = null;
			}

			// Returns "true" after a write and "false" when the lot id matched no header row.
			return res;
		}

	}

}
