namespace EvvaRex.BussinessObjects.Printing
{
    // The JSON forms in which a schema form stores the value of a gallery and an option group; PdfBuilder reads
    // them to print the value (a check box list holds 044's CheckBoxHolder).

    /// <summary>One file of a gallery value: its base64 image data.</summary>
    public class FileGalleryHolder
    {
        public string FileData { get; set; }
        public bool CanBeDeleted { get; set; }
    }

    /// <summary>One option of an option group value.</summary>
    public class OptionHolder
    {
        public string Title { get; set; }
        public bool IsChecked { get; set; }
    }
}
