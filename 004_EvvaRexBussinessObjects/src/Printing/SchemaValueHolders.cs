using System;

namespace EvvaRex.BussinessObjects.Printing
{
    // The JSON forms in which a schema form stores the value of a gallery and an option group; PdfBuilder reads
    // them to print the value (a check box list holds 044's CheckBoxHolder).

    /// <summary>One file of a gallery value: its base64 image data.</summary>
    public class FileGalleryHolder
    {
        public string FileData { get; set; }
        public bool CanBeDeleted { get; set; }
        // What 043's SchemaFileGallery keeps of each file: its name, description, date and kind; the temporary
        // path where it is opened stays out of the stored JSON.
        public string Name { get; set; }
        public string Descripcion { get; set; }
        public DateTime Date { get; set; }
        public Uri TemporalPath { get; set; }
        public TipoArchivoGaleria Type { get; set; }
        public bool CanBeEdited { get; set; }
        public bool HideTitle { get; set; }
    }

    /// <summary>The kind of a gallery file, which picks its template in 043's SchemaFileGallery.</summary>
    public enum TipoArchivoGaleria
    {
        ImageFile,
        PdfFile,
        SignatureFile,
        UneableToOpen
    }

    /// <summary>One option of an option group value.</summary>
    public class OptionHolder
    {
        public string Title { get; set; }
        public bool IsChecked { get; set; }
    }
}
