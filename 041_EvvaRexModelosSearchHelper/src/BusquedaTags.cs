/*
 * Builds a tag search over EvvaRex_Tags whose extra SQL condition, WhereAdicional, comes from one
 * of three sources: a table name whose entity can carry tags, a tag group, or a meta tag. Each
 * constructor calls its matching Procesar method last. Those methods stay public, so the same
 * instance can be refiltered later, and each call replaces the condition rather than adding to it.
 * SelectItem turns a chosen IdTag back into an entity through the stored context and exposes it as
 * both Tag and SelectedItem.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Transaccional;
using Imagenes = EvvaRex.Modelos.Shared.Base.PImages;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using Enums = EvvaRex.Modelos.Shared.Enums;
using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
using System.Runtime.CompilerServices;

namespace EvvaRex.Modelos.SearchHelper
{

    /// <summary>
    /// Search helper over EvvaRex_Tags; each constructor sets the same fields and differs only in
    /// how WhereAdicional is built.
    /// </summary>
    public class BusquedaTags : BusquedaBase
    {

        #region Campos

        private EvvaRex_Tags _Tag;

        #endregion

        #region Metodos Ayuda Comunes

        /// <summary>
        /// Text search runs over name, annotations and code joined into one string. coalesce turns
        /// a null Anotaciones into '' so that, under SQL's null rules for +, a missing annotation
        /// does not blank the whole search text.
        /// </summary>
        private string GetSearchField()
        {
            return "NombreTag + coalesce(Anotaciones,'') + Codigo ";
        }

        #endregion

        #region Constructores
        public BusquedaTags(EvvaRexEntities dbContext, string objectName)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Etiqueta;
            SearchField = GetSearchField();
            KeyField = "IdTag";
            // The sample row is read from the shared Credentials.Db context, not from the
            // dbContext argument.
            SearchClass = Credentials.Db.EvvaRex_Tags.FirstOrDefault();
            ReturnType = typeof(EvvaRex_Tags);
            ProcesarObjectName(objectName);
        }

        public BusquedaTags(EvvaRexEntities dbContext, Shared.Enums.EvvaRexTagsGroups IdGrupo)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Etiqueta;
            SearchField = GetSearchField();
            KeyField = "IdTag";
            SearchClass = Credentials.Db.EvvaRex_Tags.FirstOrDefault();
            ReturnType = typeof(EvvaRex_Tags);
            ProcesarGrupoTag(IdGrupo);
        }

        public BusquedaTags(EvvaRexEntities dbContext, Enums.MetaTagsEnum meta)
        {
            db = dbContext;
            ImageSource = Imagenes.IMG_Etiqueta;
            SearchField = GetSearchField();
            KeyField = "IdTag";
            SearchClass = Credentials.Db.EvvaRex_Tags.FirstOrDefault();
            ReturnType = typeof(EvvaRex_Tags);
            ProcesarMetaTag(meta);
        }
        #endregion
     

        #region Metodos Principales

        public void ProcesarMetaTag(Enums.MetaTagsEnum idMetaTag)
        {
            // Filters to tags linked to the given meta tag through EvvaRex_TagsXTag; the enum
            // value is used as the IdTag number.
            WhereAdicional = $"IdTag in (select IdMetaTag from EvvaRex_TagsXTag where IdTag = {(int)idMetaTag})";
        }
        public void ProcesarGrupoTag(Shared.Enums.EvvaRexTagsGroups IdGrupo)
        {
            // NoDefinido means no group filter, so every tag can be searched. Any other group
            // becomes a condition such as "IdGrupoTag = 3" when its enum value is 3.
            if (IdGrupo == Enums.EvvaRexTagsGroups.NoDefinido)
                WhereAdicional = string.Empty;
            else
                WhereAdicional = string.Format("IdGrupoTag = {0}", (int)IdGrupo);
        }

        public void ProcesarObjectName(string objectName)
        {
            // Walks three tables: the table name selects entity ids, those ids select tag groups,
            // and only tags in those groups match. Doubling single quotes keeps a name like a'b a
            // single SQL literal. A null objectName concatenates as empty, which gives Tabla = ''.
            WhereAdicional = "IdGrupoTag in" +
            " ( " +
            "select Grupo " +
            "   from EvvaRex_Tags_GruposEntidad " +
            "   where IdEntidad in (select Id" +
            "                           from EvvaRex_Tags_EntidadesEtiquetables" +
            "                           where Tabla = '" + objectName?.Replace("'", "''") + "'))";
        }

        #endregion

        #region ItemsMethods

        public override void SelectItem(object clave, string MetodoLLama = "")
        {
            base.SelectItem(clave, MetodoLLama);

            if (clave != null)
            {
                // clave must be a boxed int, because unboxing any other type throws. An IdTag with
                // no row leaves Tag and SelectedItem null.
                Tag = ((EvvaRexEntities)db).EvvaRex_Tags.Where(x => x.IdTag == (int)clave).FirstOrDefault();
                SelectedItem = Tag;
            }
            else
                SelectedItem = null;
        }
        #endregion

        #region Propiedades

        public EvvaRex_Tags Tag
        {
            get { return _Tag; }
            set { SetProperty(ref _Tag, value); }
        }

        #endregion

    }
}
