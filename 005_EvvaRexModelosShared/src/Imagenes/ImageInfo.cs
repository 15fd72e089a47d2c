/*
 * Describes one image: its purpose, name, file id, width and height, and its content as Base64
 * text, on top of BaseModelPrimario.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Imagenes
{
    public class ImageInfo : BaseModelPrimario
    {
        /// <summary>
        /// Unlike the other properties, Proposito is a plain auto-property and does not go through
        /// SetProperty.
        /// </summary>
        public ImagenesEstandar Proposito
        {
            get;
            set;
        }

        private string _Name;
        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }


        private string _FileId;
        public string FileId
        {
            get { return _FileId; }
            set { SetProperty(ref _FileId, value); }
        }


        private int _Width;
        public int Width
        {
            get { return _Width; }
            set { SetProperty(ref _Width, value); }
        }


        private int _Height;
        public int Height
        {
            get { return _Height; }
            set { SetProperty(ref _Height, value); }
        }


        /// <summary>
        /// Holds the whole encoded image as one string, so its size grows with the image.
        /// </summary>
        private string _Base64Img;
        public string Base64Img
        {
            get { return _Base64Img; }
            set { SetProperty(ref _Base64Img, value); }
        }
    }
}
