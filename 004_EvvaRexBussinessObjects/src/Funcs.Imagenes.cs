using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Tools.Dapper;
using Newtonsoft.Json;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Images of an entity (ICaptureImages): its ImageSet holds the JSON list of ImageInfo (purpose,
    /// name, size and the id of the stored file), and the picture itself is a stored file.
    /// </summary>
    public static partial class Funcs
    {
        /// <summary>
        /// Fills entity.Images from its ImageSet (an empty set gives an empty list); with
        /// incluirImagenes each image also gets its stored picture as Base64.
        /// </summary>
        public static async Task GetImageInfo(ICaptureImages entity, bool incluirImagenes, DapperContext context)
        {
            entity.Images = string.IsNullOrWhiteSpace(entity.ImageSet)
                ? new ObservableCollection<ImageInfo>()
                : JsonConvert.DeserializeObject<ObservableCollection<ImageInfo>>(entity.ImageSet) ?? new ObservableCollection<ImageInfo>();
            if (incluirImagenes)
            {
                foreach (var img in entity.Images.Where(x => !string.IsNullOrWhiteSpace(x.FileId)))
                {
                    var bytes = await ArchivoFuncs.GetBytesFromStoredFileByIdAsync(img.FileId, context);
                    img.Base64Img = bytes == null ? null : Convert.ToBase64String(bytes);
                }
            }
        }

        /// <summary>
        /// Stores entity.Images as the entity's ImageSet: purpose, name, size and stored file of
        /// each image; the Base64 copies are not kept in the set.
        /// </summary>
        public static async Task SaveImageInfo(ICaptureImages entity, DapperContext context)
        {
            entity.ImageSet = JsonConvert.SerializeObject((entity.Images ?? new ObservableCollection<ImageInfo>())
                .Select(i => new { i.Proposito, i.Name, i.FileId, i.Width, i.Height }));
            using (var dpCx = Cx.Clone(context))
                await dpCx.UpdateAsync(entity, new System.Collections.Generic.List<string> { nameof(ICaptureImages.ImageSet) }, alias: entity.GetType());
        }

        /// <summary>
        /// Stored picture of the given purpose as Base64, or null when the entity has none.
        /// </summary>
        public static async Task<string> GetItemAppImageBase64(ICaptureImages entity, ImagenesEstandar proposito, DapperContext context)
        {
            await GetImageInfo(entity, false, context);
            var img = entity.Images.FirstOrDefault(x => x.Proposito == proposito && !string.IsNullOrWhiteSpace(x.FileId));
            if (img == null) return null;
            var bytes = await ArchivoFuncs.GetBytesFromStoredFileByIdAsync(img.FileId, context);
            return bytes == null ? null : Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Writes the stored picture of the given purpose to the temporary folder as
        /// [prefijo]_[name].jpg and returns its path; an entity without that picture throws.
        /// </summary>
        public static async Task<string> GetImageToTemporalPath(ICaptureImages entity, string prefijo, ImagenesEstandar proposito, DapperContext context)
        {
            var base64 = await GetItemAppImageBase64(entity, proposito, context);
            if (base64 == null)
                throw new EvvaRexException($"{Errors.ITEMS_ImagenRequerida.Descripcion} ({entity.Descripcion?.Trim()}, {proposito})");
            var img = entity.Images.First(x => x.Proposito == proposito && !string.IsNullOrWhiteSpace(x.FileId));
            var path = FileHelper.TemporalFile($"{prefijo}_{img.Name}", "jpg").LocalPath;
            File.WriteAllBytes(path, Convert.FromBase64String(base64));
            return path;
        }
    }
}
