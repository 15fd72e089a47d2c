/*
 * Holds one email attachment, as a file path or as in-memory bytes. When a mail is built, bytes
 * are attached if present; otherwise the file at Path is attached if it exists.
 */
namespace EvvaRex.BussinessObjects.Notifications
{
    public class EmailAttachment
    {
        public string MediaType { get; set; } = "application/octet-stream";

        public EmailAttachment() { }

        public EmailAttachment(string path)
        {
            Path = path;
            Name = System.IO.Path.GetFileName(path);
            FileExt = System.IO.Path.GetExtension(path);
        }

        /// <summary>
        /// Path stays null here, so the given path only supplies Name and FileExt, and the content
        /// comes from bytes.
        /// </summary>
        public EmailAttachment(string path, byte[] bytes)
        {
            Name = System.IO.Path.GetFileName(path);
            FileExt = System.IO.Path.GetExtension(path);
            FileContent = bytes;
        }

        public int Id { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string FileExt { get; set; }
        public byte[] FileContent { get; set; }
    }
}
