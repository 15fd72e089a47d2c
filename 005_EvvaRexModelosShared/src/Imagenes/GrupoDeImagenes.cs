/*
 * Names a group of images with a description and lists the ImagenesEstandar purposes it holds.
 * Imagenes is null until assigned, and adding to the list does not go through SetProperty.
 */
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Imagenes
{
    public class GrupoDeImagenes : BaseModel
    {
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }


        private List<ImagenesEstandar> _Imagenes;
        public List<ImagenesEstandar> Imagenes
        {
            get { return _Imagenes; }
            set { SetProperty(ref _Imagenes, value); }
        }

    }
}
