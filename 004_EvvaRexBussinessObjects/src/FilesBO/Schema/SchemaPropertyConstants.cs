/*
 * Holds string keys for schema properties. Title maps to "CAPTION" rather than to its own name.
 */
namespace EvvaRex.BussinessObjects.FilesBO.Schema;

public class SchemaPropertyConstants
{
    public const string DataSource = "DataSource";
    public const string DefaultPicture = "DefaultPicture";
    public const string TitleWidth = "TitleWidth";
    public const string Title = "CAPTION";
    public const string StoreDiagnostic = "StoreDiagnostic";
}
