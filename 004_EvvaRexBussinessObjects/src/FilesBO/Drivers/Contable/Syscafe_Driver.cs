/*
 * Loads the accounting-export configuration for one fixed driver id and one lote, then runs a
 * file-generation flow around it. GenerateFiles starts progress and calls GetData to fill Fields,
 * Sources, MaxRecords and Lote. If the validation state is invalid afterwards it returns early;
 * otherwise it merges the validation results and opens the output location. QueryBuilder and
 * GetOrderBy read the Fields and Sources lists that GetData fills, so GetData has to run before
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Each instance is tied to the one lote id given at construction, and GetData fills the rest
    /// of its state.
    /// </summary>
    public class Syscafe_Driver : BaseModel, IDriver
    {

        #region Miembros

        private decimal IdLote { get; set; }     
        /// <summary>
        /// Null when no driver row exists; HandleError then receives 0 in its place.
        /// </summary>
        private int? MaxRecords { get; set; }

        /// <summary>
        /// Null when no Merlin_LotesContabilizados row matches IdLote, because FirstOrDefault is
        /// used.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        /// <summary>
        /// Inicia una nueva instancia del driver
        /// </summary>
        public Syscafe_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }

        /// <summary>
        /// Recupera los datos de la base de datos para generar los archivos
        /// </summary>
        public async Task GetData()
        {
            // One connection serves all four lookups and is disposed when the block exits,
            // including when an exception leaves it.
            using (DapperContext dpCx = Cx.Default())
            {

                // Recupera la lista de campos a exportar
                this.Fields = new List<EvvaRex_ContabilidadDrivers_Fields>(await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver
                            ", new { IdDriver = 6 }));


                // Recupera la lista de orígenes a usar
                this.Sources = new List<EvvaRex_ContabilidadDrivers_Origenes>(await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver
                            ", new { IdDriver = 6 }));

                // Recupera el número máximo de registros
                var driver = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver
                            ", new { IdDriver = 6 });
                // Only the first matching driver row is used; with no row the null-conditional
                // yields null.
                this.MaxRecords = driver.FirstOrDefault()?.MaxRecords;

                this.Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>(
                            @"
                                select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote
                            ", new { NumIdLote = IdLote })).FirstOrDefault();
                 

                throw new NotImplementedException($"Driver: Syscafé, No ha sido implementado correctamente");
            }
        }
         

        /// <summary>
        ///     Genera los archivos planos para la interfaz contable
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {

            #region Inicializar Progreso

            // A null progress argument is replaced, so the progress calls below need no null
            // checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            #endregion

            #region Obtiene los Datos

            await this.GetData();

            #endregion

            #region Valida el Estado de la obtención de datos

            EstadoProceso estado = new EstadoProceso();

            // Any inconsistency recorded while loading ends the run here. Progress is closed and
            // the validation messages are copied into the returned state, without writing files or
            // opening folders.
            if (!this.EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estado.JoinSimple(this.EstadoValidar);
                return estado;
            }

            #endregion

            #region Genera la exportacion sk

            FileGenerator engine = new FileGenerator();
            string lastDocument = null;
            var hardSplitDocumentIds = new List<string>();
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // The joined ids and MaxRecords, or 0 when it is null, are passed to HandleError as
            // the message arguments.
            this.HandleError(hardSplitDocumentIds.Count > 0,
                Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
                new object[] { hardSplitSummary, this.MaxRecords ?? 0 });

            // Copies whatever EstadoValidar holds after the checks into the state that is
            // returned.
            estado.JoinSimple(this.EstadoValidar);


            #endregion

            progreso.FinalizarProgreso();

            #region Abrir destino (carpeta o archivo) al terminar bien

            var interfaseFolder = FileHelper.InterfaceFolder("Syscafé");
            // With a document path, that file's folder is opened. Otherwise the interface folder
            // is opened only when IsFolderOpen reports it is not already open, so an open folder
            // is not opened again.
            if (!string.IsNullOrEmpty(lastDocument))
            {
                FileHelper.OpenFileFolder(lastDocument);
            }
            else
            {
                long hwnd;
                if (!FileHelper.IsFolderOpen(interfaseFolder, out hwnd))
                    FileHelper.OpenFolder(interfaseFolder);
            }

            #endregion

            return estado;
        }


        #region Generacion de Query va PK.

        private string LastQuery { get; set; }

        /// <summary>
        /// Construlle el query a ejecutar ademas
        /// de los campos que se exportaran en el archivo
        /// </summary>
        /// <param name="idOrigen"> El origen del elemento que se consultara </param>
        private string QueryBuilder(int idOrigen)
        {

            // Only fields of this origin take part, sorted by ascending Orden, which fixes the
            // column order of the SELECT list.
            var fieldsOrigen = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();

            string headerFields = null;

            // First throws InvalidOperationException when no origin has this id.
            EvvaRex_ContabilidadDrivers_Origenes origen = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var item in fieldsOrigen)
            {

                string s_fieldSource = null;

                // Columna and Consulta both use FieldSource verbatim as a SQL expression, while
                // Fijo turns it into a literal. A type outside these three leaves s_fieldSource
                // null, so nothing precedes "as" on that line.
                switch (item.FieldSourceType)
                {
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        {
                            s_fieldSource = item.FieldSource;
                            break;
                        }
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        {
                            s_fieldSource = item.FieldSource;
                            break;
                        }
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                        {
                            // Example: FieldType "string" with FieldSource " X " gives 'X', quoted
                            // and trimmed. Any other FieldType with " 10 " gives 10, trimmed and
                            // unquoted.
                            s_fieldSource = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                            break;
                        }
                }

                string field = " " + s_fieldSource + " as " + item.FieldHeader.StringToObjectName() + " \n ";

                // The first field gets no leading comma and each later one is prefixed with one,
                // e.g. " a as A \n , b as B \n ". The origin needs at least one field: with none,
                // headerFields stays null and the Trim below throws NullReferenceException.
                headerFields += headerFields == null ? field : "," + field;
            }

            string query = "select " + headerFields.Trim() + " \n " +
                     " from " + origen.Vista.Trim() + " \n ";

            // The filter parameter takes the key column's trimmed name. For example, a QueryKey of
            // "NumIdLote" adds " where NumIdLote = @NumIdLote ", so callers must pass a parameter
            // with that name. A null key adds no filter.
            if(origen.QueryKey != null) 
                query += " where " + origen.QueryKey.Trim() + " = @" + origen.QueryKey.Trim() + " ";

            query += GetOrderBy(fieldsOrigen, idOrigen);
            // The ORDER BY text is appended first, then the whole query goes through
            // EnsureSelectedInQuery for this origin. The text it returns is what gets stored and
            // returned.
            query = DriverExportSplitKey.EnsureSelectedInQuery(query, idOrigen);

            LastQuery = query;

            return query;
        }

        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            // Only fields with a positive OrderBy take part, ranked by that value. For example,
            // OrderBy 2 on A and 1 on B yields [B, A] as converted header names, which
            // ComposeOrderByClause turns into the clause text for this origin.
            var list = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy)
                .Select(o => o.FieldHeader.StringToObjectName())
                .ToList();
            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, list);
        }

        #endregion
    }
}
