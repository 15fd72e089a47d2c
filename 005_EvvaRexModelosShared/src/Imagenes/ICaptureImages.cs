/*
 * Contract for an IEntity holding captured images: a read-only description, an image-set name,
 * image and group collections, and a validation state. Images can be replaced, but Groups is
 * get-only.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Imagenes
{
    public interface ICaptureImages: IEntity
    {

        string Descripcion { get;}

        string ImageSet { get; set; }

        ObservableCollection<ImageInfo> Images { get; set; }


        ObservableCollection<GrupoDeImagenes> Groups { get; }

        EstadoProceso EstadoValidar { get; set; }
    }
}
