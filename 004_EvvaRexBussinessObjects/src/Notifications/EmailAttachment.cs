/*
 * Holds one email attachment, given either by file path or by in-memory bytes, with its name and
 * extension derived from the path.
 */
using System.IO;

namespace EvvaRex.BussinessObjects.Notifications {
    public class EmailAttachment {
        public int Id { get; set; }
        public string Path { get; set; }
        public string MediaType { get; set; } = "application/octet-stream";
        public string Name { get; set; }
        public string FileExt { get; set; }
        public byte[] FileContent { get; set; }

        public EmailAttachment() { }

        public EmailAttachment(string path) {
            this.Path = path;
            this.Name = System.IO.Path.GetFileName(path);
            this.FileExt = System.IO.Path.GetExtension(path);
        }

        /// <summary>
        /// Keeps only the bytes and leaves Path null, so the path serves just to derive Name and
        /// FileExt; for example, "docs/a.pdf" gives "a.pdf" and ".pdf".
        /// </summary>
        public EmailAttachment(string path, byte[] bytes) {
            this.Name = System.IO.Path.GetFileName(path);
            this.FileExt = System.IO.Path.GetExtension(path);
            this.FileContent = bytes;
        }
    }
}
