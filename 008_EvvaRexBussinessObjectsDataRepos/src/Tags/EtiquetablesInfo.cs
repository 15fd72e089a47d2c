/*
 * Keeps a fixed catalog of database tables that can carry tags, each entry naming a table, its key
 * column, its description column and a title resource key, and turns each entry into a
 * parameterized single-row select when the class is first used. GetEntityById reads that catalog
 * by Id, and GetIEtiquetableEntity uses an entry's prepared query to load one row of the matching
 * model type. GetIEtiquetablesByTypeAsync loads every row of a table with its own select *
 * statement and does not read the catalog. Both loaders run on a connection obtained from
 * Cx.Clone(context) inside a using block, and both return null for a type they have no case for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository.Tags
{
    /// <summary>
    /// All state is static, so every caller in the process shares the same Entidades list and the
    /// queries stored on its entries.
    /// </summary>
    public static class EtiquetablesInfo
    {
        /// <summary>
        /// Has a public setter, so assigning a new list replaces the catalog for all callers. Only
        /// the static constructor builds EntityQuery strings, so entries in a list assigned later
        /// have no query unless the caller fills it in.
        /// </summary>
        public static List<EvvaRex_Tags_EntidadesEtiquetables> Entidades { get; set; }

        /// <summary>
        /// Runs once, before the first access to any member, so Entidades and every EntityQuery are
        /// ready by the time GetEntityById or either loader reads them.
        /// </summary>
        static EtiquetablesInfo()
        {
            // Ids run from 0 to 16 with no gaps or repeats, so a lookup by Id finds at most one
            // entry. Titulo holds a "Labels." resource key. CampoKey and CampoDescripcion are
            // column names that go straight into the SQL text built below.
            Entidades = new List<EvvaRex_Tags_EntidadesEtiquetables>()
            {
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=0,Tabla="NoDefinido",CampoDescripcion="",Titulo="Labels.Recurso debe existir en Labels.Resx",CampoKey="" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=1, Tabla = "Merlin_ConceptosFacturacion",CampoDescripcion="StrDescripcionConcepto",Titulo="Labels.TAGS_TagsxItemTitulo",CampoKey="NumIdConcepto" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=2, Tabla = "Merlin_Contratos",CampoDescripcion="StrNombreUsuario", Titulo = "Labels.TAGS_TagsxTerceroTitulo",CampoKey="NumIdContrato" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=3, Tabla="Merlin_ParametrosEmpresa",CampoDescripcion="StrRazonSocial",Titulo="Labels.TAGS_TagsEmpresa",CampoKey="IntIdEmpresa" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=4, Tabla = "Merlin_Monedas",CampoDescripcion="StrNombreMoneda",Titulo="Labels.TAGS_TagsMoneda",CampoKey="IntIdMoneda" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=5, Tabla = "Merlin_Geo_Ubicaciones",CampoDescripcion="StrUbicacionGeografica",Titulo="Labels.TAGS_TagsGeo", CampoKey="StrCodigoGeo" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=6, Tabla = "Merlin_MediosPago",CampoDescripcion="StrDescripcionMedioPago",Titulo="Labels.TESORERIA_MedioDePago", CampoKey="IntIdmedioPago" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=7, Tabla = "Merlin_UnidadesDeMedida",CampoDescripcion="StrDescripcion",Titulo="Labels.TAGS_UnidadesDeMedida", CampoKey="IntIdUM" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=8, Tabla = "Merlin_BR_Mesas",CampoDescripcion="StrNombreMesa",Titulo="Labels.TAGS_TagUbicaciones", CampoKey="IntIdMesa" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=9, Tabla = "Merlin_Terceros_Tipos_De_Identificacion",CampoDescripcion="StrDescripcionTipoIdentificacion",Titulo="Labels.TAGS_TipoIdentificacion",CampoKey="IntIdTipoIdentificacion" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=10, Tabla = "Merlin_MovimientoDocumentosFacturacion_Enc",CampoDescripcion="StrIdDocumento",Titulo="Labels.TAGS_DocumentosTags",CampoKey="StrIdDocumento"},
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=11, Tabla = "Merlin_parametrosempresa_Fechas",CampoDescripcion="DatFecha.ToString()",Titulo="Labels.TAGS_FechasEspeciales",CampoKey="DatFecha" },
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=12, Tabla = "Merlin_ConceptosFacturacion_Grupos",CampoDescripcion="StrDescripcion",Titulo="Labels.TAGS_TagsxItemTitulo", CampoKey="NumIdGrupoProducto"},
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=13, Tabla = "EvvaRex_NM_Contratos",CampoDescripcion="NumeroContrato",Titulo="Labels.TAGS_TagosPorContratoNomina", CampoKey="Id"},
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=14, Tabla = "EvvaRex_FACE_EventosPorDocumento",CampoDescripcion="StrIdDocumento",Titulo="Labels.TAGS_MotivosRechazo", CampoKey="Id"},
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=15, Tabla = "Merlin_AF_ActivosFijos",CampoDescripcion="StrPlaca",Titulo="Labels.ACTIVOSFIJOS_ActivoFijos", CampoKey="NumIdActivo"},
                new EvvaRex_Tags_EntidadesEtiquetables() { Id=16, Tabla = "Merlin_Citas_Encabezado",CampoDescripcion="StrNombreVentana",Titulo="Labels.CITAS_Titulo", CampoKey="NumIdCita" }
            };

            // Builds each entry's query from that entry's own fields and stores it on the shared
            // object.
            foreach (var item in Entidades)
            {
                // Column and table names are concatenated into the SQL text, while the key value
                // stays a Dapper parameter. Entry 1 gives "select NumIdConcepto,
                // StrDescripcionConcepto from Merlin_ConceptosFacturacion where NumIdConcepto=
                // @IdEntidad ". Removing ".ToString()" turns entry 11's description into a plain
                // column, giving "select DatFecha, DatFecha from Merlin_parametrosempresa_Fechas
                // where DatFecha= @IdEntidad ". The CampoDescripcion stored on the entry keeps the
                // suffix.
                item.EntityQuery = "select " + item.CampoKey + ", " + item.CampoDescripcion.Replace(".ToString()", "") + " from " + item.Tabla + " where " + item.CampoKey + "= @IdEntidad ";
            }
        }

        /// <summary>
        /// Scans the list in order and returns the entry whose Id matches, or null when none does,
        /// for example for 17 or -1.
        /// </summary>
        public static EvvaRex_Tags_EntidadesEtiquetables GetEntityById(Int32 id)
        {
            return Entidades.Where(x => x.Id == id).FirstOrDefault();
        }

        /// <summary>
        /// Loads one row, from the table chosen by tipo and keyed by idEntidad, and returns it as
        /// IEtiquetable. The result is null when the type has no case or when no row matches.
        /// </summary>
        public static async Task<IEtiquetable> GetIEtiquetableEntity(Int32 tipo, Object idEntidad, DapperContext context)
        {
            // This is the same lookup as GetEntityById. ent is null when no entry has this Id, and
            // every case below dereferences it, so each case label's enum value must equal an Id
            // present in Entidades.
            var ent = Entidades.Where(x => x.Id == tipo).FirstOrDefault();
            // The using block disposes the cloned connection on whichever return leaves it, after
            // the awaited query has completed.
            using (var dpCx = Cx.Clone(context))
            {
                // Each case compares the integer with an enum member cast to Int32. The enum case
                // decides which model type the row is mapped into, while Entidades decides the
                // SQL, so the two agree only if the enum's numbers match the catalog Ids.
                switch (tipo)
                {
                    case (Int32)Etiquetables.Merlin_ConceptosFacturacion:
                        {
                            // The key is always sent as trimmed text: an int 42 becomes "42" and "
                            // A1 " becomes "A1", so a null idEntidad throws here. Dapper fills
                            // only the two selected columns on the model, and FirstOrDefault
                            // yields null when no row matches. Every case below repeats this
                            // pattern with its own model type.
                            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_Contratos:
                        {
                            return (await dpCx.QueryAsync<Merlin_Contratos>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_ParametrosEmpresa:
                        {
                            return (await dpCx.QueryAsync<Merlin_ParametrosEmpresa>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_Monedas:
                        {
                            return (await dpCx.QueryAsync<Merlin_Monedas>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_Geo_Ubicaciones:
                        {
                            return (await dpCx.QueryAsync<Merlin_Geo_Ubicaciones>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_MediosPago:
                        {
                            return (await dpCx.QueryAsync<Merlin_MediosPago>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_UnidadesDeMedida:
                        {
                            return (await dpCx.QueryAsync<Merlin_UnidadesDeMedida>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_BR_Mesas:
                        {
                            return (await dpCx.QueryAsync<Merlin_BR_Mesas>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_Terceros_Tipos_De_Identificacion:
                        {
                            return (await dpCx.QueryAsync<Merlin_Terceros_Tipos_De_Identificacion>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_MovimientoDocumentosFacturacion_Enc:
                        {
                            return (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_parametrosempresa_Fechas:
                        {
                            return (await dpCx.QueryAsync<Merlin_parametrosempresa_Fechas>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_ConceptosFacturacion_Grupos:
                        {
                            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Grupos>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.EvvaRex_NM_Contratos:
                        {
                            return (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.EvvaRex_FACE_EventosPorDocumento:
                        {
                            return (await dpCx.QueryAsync<EvvaRex_FACE_EventosPorDocumento>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_AF_ActivosFijos:
                        {
                            return (await dpCx.QueryAsync<Merlin_AF_ActivosFijos>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    case (Int32)Etiquetables.Merlin_Citas_Encabezado:
                        {
                            return (await dpCx.QueryAsync<Merlin_Citas_Encabezado>(ent.EntityQuery, new { IdEntidad = idEntidad.ToString().Trim() })).FirstOrDefault();
                        }
                    // A type with no matching case returns null without touching ent or idEntidad.
                    default:
                        {
                            return null;
                        }
                }
            }

        }

        /// <summary>
        /// Loads every row of the table for tipo. Unlike GetIEtiquetableEntity, it takes the enum
        /// itself and writes its own select * for each case instead of using EntityQuery, so all
        /// columns are mapped and no key filter applies.
        /// </summary>
        public static async Task<List<IEtiquetable>> GetIEtiquetablesByTypeAsync(Etiquetables tipo, DapperContext context)
        {
            // As in GetIEtiquetableEntity, the cloned connection is disposed when the method
            // returns from inside the using block.
            using (var dpCx = Cx.Clone(context))
            {
                switch (tipo)
                {
                    case Etiquetables.Merlin_ConceptosFacturacion:
                        {
                            // Cast<IEtiquetable> gives the rows the shared return type. An empty
                            // table yields an empty list, not null.
                            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>($"select * from Merlin_ConceptosFacturacion")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_Contratos:
                        {
                            return (await dpCx.QueryAsync<Merlin_Contratos>($"select * from Merlin_Contratos")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_ParametrosEmpresa:
                        {
                            return (await dpCx.QueryAsync<Merlin_ParametrosEmpresa>($"select * from Merlin_ParametrosEmpresa")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_Monedas:
                        {
                            return (await dpCx.QueryAsync<Merlin_Monedas>($"select * from Merlin_Monedas")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_Geo_Ubicaciones:
                        {
                            return (await dpCx.QueryAsync<Merlin_Geo_Ubicaciones>($"select * from Merlin_Geo_Ubicaciones")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_MediosPago:
                        {
                            return (await dpCx.QueryAsync<Merlin_MediosPago>($"select * from Merlin_MediosPago")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_UnidadesDeMedida:
                        {
                            return (await dpCx.QueryAsync<Merlin_UnidadesDeMedida>($"select * from Merlin_UnidadesDeMedida")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_BR_Mesas:
                        {
                            return (await dpCx.QueryAsync<Merlin_BR_Mesas>($"select * from Merlin_BR_Mesas")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_Terceros_Tipos_De_Identificacion:
                        {
                            return (await dpCx.QueryAsync<Merlin_Terceros_Tipos_De_Identificacion>($"select * from Merlin_Terceros_Tipos_De_Identificacion")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_MovimientoDocumentosFacturacion_Enc:
                        {
                            return (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>($"select * from Merlin_MovimientoDocumentosFacturacion_Enc")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_parametrosempresa_Fechas:
                        {
                            return (await dpCx.QueryAsync<Merlin_parametrosempresa_Fechas>($"select * from Merlin_parametrosempresa_Fechas")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_ConceptosFacturacion_Grupos:
                        {
                            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Grupos>($"select * from Merlin_ConceptosFacturacion_Grupos")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.EvvaRex_NM_Contratos:
                        {
                            return (await dpCx.QueryAsync<EvvaRex_NM_Contratos>($"select * from EvvaRex_NM_Contratos")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.EvvaRex_FACE_EventosPorDocumento:
                        {
                            return (await dpCx.QueryAsync<EvvaRex_FACE_EventosPorDocumento>($"select * from EvvaRex_FACE_EventosPorDocumento")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_AF_ActivosFijos:
                        {
                            return (await dpCx.QueryAsync<Merlin_AF_ActivosFijos>($"select * from Merlin_AF_ActivosFijos")).Cast<IEtiquetable>().ToList();
                        }
                    case Etiquetables.Merlin_Citas_Encabezado:
                        {
                            return (await dpCx.QueryAsync<Merlin_Citas_Encabezado>($"select * from Merlin_Citas_Encabezado")).Cast<IEtiquetable>().ToList();
                        }
                    // Returns null rather than an empty list, so callers must tell an unsupported
                    // type apart from a table that has no rows.
                    default:
                        {
                            return null;
                        }
                }
            }

        }
    }
}
