/*
 * Writes a thumbnail of a source image; R, G and B each default to 255.
 */
namespace EvvaRex.Modelos.Shared.CrossPlatform
{
		public	interface IImageHandler
		{
				void GetThumbNail(string sourcePath, string targetPath, int width, int height, int R=255,int G=255, int B=255);
		}
}
