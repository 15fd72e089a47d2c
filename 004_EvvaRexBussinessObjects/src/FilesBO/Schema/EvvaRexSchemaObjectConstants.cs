/*
 * String tags matched against EvvaRexSchemaItem.TipoObjeto. Section starts a new section in
 * ConvertVfpToCSchema, and Cie10 selects diagnosis post-processing. Matching is exact, so letter
 * case in each value matters.
 */
namespace EvvaRex.BussinessObjects.FilesBO.Schema
{
    /// <summary>
    /// Constantes de los objetos del esquema.
    /// </summary>
    public class EvvaRexSchemaObjectConstants
    {
        #region Constantes
        public const string Section = "OM_SECCION";
        public const string TextBox = "TextBox";
        public const string EditBox = "editbox";
        public const string CheckBox = "checkbox";
        public const string Cie10 = "diagnostico";
        public const string Image = "image";
        public const string Pdf = "pdfholder";
        public const string FirmaManuscrita = "firmamanuscrita";
        public const string Optiongroup = "Optiongroup";
        #endregion
    }
}
