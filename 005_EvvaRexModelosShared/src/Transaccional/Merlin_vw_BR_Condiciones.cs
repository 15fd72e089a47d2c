/*
 * Holds one condition row with its group id, condition id, condition text and group description.
 * Each value is set through SetProperty from BaseModel.
 */
using System;
using Newtonsoft.Json;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Any use of this type makes the compiler emit an obsolete warning with this message, which
    /// names Merlin_BR_Condiciones_Item as the replacement. No second argument is passed, so it is
    /// a warning rather than an error.
    /// </summary>
    [Obsolete("Se debe reemplazar por Merlin_BR_Condiciones_Item")]
    public class Merlin_vw_BR_Condiciones : BaseModel
    {
        private int _IntIdGrupoCondiciones;
        public int IntIdGrupoCondiciones
        {
            get { return _IntIdGrupoCondiciones; }
            set { SetProperty(ref _IntIdGrupoCondiciones, value); }
        }

        private string _StrCondicion;
        public string StrCondicion
        {
            get { return _StrCondicion; }
            set { SetProperty(ref _StrCondicion, value); }
        }

        private int _IntIdCondicion;
        public int IntIdCondicion
        {
            get { return _IntIdCondicion; }
            set { SetProperty(ref _IntIdCondicion, value); }
        }

        private string _StrDescripcionGrupo;
        public string StrDescripcionGrupo
        {
            get { return _StrDescripcionGrupo; }
            set { SetProperty(ref _StrDescripcionGrupo, value); }
        }

    }
}
