// Stands in for WooCommerce.NET.WordPress.v2 of the WooCommerceNET package (not served): the
// WordPress media endpoint (wp/v2/media) the code uploads, reads and deletes product images with.
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Threading.Tasks;
using WooCommerceNET;

namespace WooCommerce.NET.WordPress.v2
{
    public class WPObject
    {
        public WPObject(RestAPI api)
        {
            Media = new MediaService(api);
        }

        public MediaService Media { get; }
    }

    public class MediaService
    {
        private readonly RestAPI api;

        public MediaService(RestAPI api) => this.api = api;

        public Task<Media> Add(string fileName, string path) => api.PostFileAsync<Media>("media", fileName, path);

        public Task<Media> Get(int id) => api.GetAsync<Media>($"media/{id}");

        /// <summary>force true deletes for good; WordPress answers with the deleted media under "previous".</summary>
        public async Task<Media> Delete(int id, bool force = false) =>
            (await api.DeleteAsync<MediaDeleted>($"media/{id}", new Dictionary<string, string> { ["force"] = force ? "true" : "false" })).previous;

        private class MediaDeleted
        {
            public bool deleted { get; set; }
            public Media previous { get; set; }
        }
    }

    public class Media
    {
        public int? id { get; set; }
        public string source_url { get; set; }
        public string media_type { get; set; }
        public string mime_type { get; set; }
    }
}
