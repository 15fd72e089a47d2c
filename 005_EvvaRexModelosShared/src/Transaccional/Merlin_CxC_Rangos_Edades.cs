/*
 * One age-range record: a code and a description, a span from IntDesdeDias to IntHastaDias, and
 * flags for printing, on-screen display and being the default range. It also holds an IntOrden
 * sort value and creation and modification audit fields. IdTipo pairs with the
 * Merlin_CxC_Rangos_Edades_Tipos reference, whose collection holds the reverse side. Every setter
 * stores through BaseModel's SetProperty, and only the type reference is left out of sqlite-net
 * mapping.
 */
#region Imports
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using SQLite;
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
#endregion

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_CxC_Rangos_Edades:BaseModel
    {
     

        private int _IdTipo;
        public int IdTipo
        {
            get => _IdTipo;
            set => SetProperty(ref _IdTipo, value);
        }
        private Int16 _NumIdRangoCartera;

        public Int16 NumIdRangoCartera
        {
            get => _NumIdRangoCartera;
            set => SetProperty(ref _NumIdRangoCartera, value);
        }
        private string _StrCodigoRangoCartera;

        public string StrCodigoRangoCartera
        {
            get => _StrCodigoRangoCartera;
            set => SetProperty(ref _StrCodigoRangoCartera, value);
        }
        private string _StrDescripcionRangoCartera;

        public string StrDescripcionRangoCartera
        {
            get => _StrDescripcionRangoCartera;
            set => SetProperty(ref _StrDescripcionRangoCartera, value);
        }
        /// <summary>
        /// Both bounds are decimal despite the Int prefix. Nothing here checks that IntDesdeDias is
        /// at most IntHastaDias, or that ranges of one IdTipo don't overlap, so callers must keep
        /// ranges consistent.
        /// </summary>
        private decimal _IntDesdeDias;

        public decimal IntDesdeDias
        {
            get => _IntDesdeDias;
            set => SetProperty(ref _IntDesdeDias, value);
        }
        private decimal _IntHastaDias;

        public decimal IntHastaDias
        {
            get => _IntHastaDias;
            set => SetProperty(ref _IntHastaDias, value);
        }
        private Boolean _BitIncluirEnimpresion;

        public Boolean BitIncluirEnimpresion
        {
            get => _BitIncluirEnimpresion;
            set => SetProperty(ref _BitIncluirEnimpresion, value);
        }
        /// <summary>
        /// A stored sort key only; this class never sorts by it.
        /// </summary>
        private Int16 _IntOrden;

        public Int16 IntOrden
        {
            get => _IntOrden;
            set => SetProperty(ref _IntOrden, value);
        }
        private string _StrUsuariocrea;

        public string StrUsuariocrea
        {
            get => _StrUsuariocrea;
            set => SetProperty(ref _StrUsuariocrea, value);
        }
        private DateTime _DatFechaCrea;

        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }
        private string _StrUsuarioModifica;

        public string StrUsuarioModifica
        {
            get => _StrUsuarioModifica;
            set => SetProperty(ref _StrUsuarioModifica, value);
        }
        /// <summary>
        /// Nullable, unlike DatFechaCrea, so a new instance starts with null here, while
        /// DatFechaCrea holds DateTime.MinValue until set.
        /// </summary>
        private DateTime? _DatFechaModifica;

        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }
        private Boolean _BitIncluirEnPantalla;

        public Boolean BitIncluirEnPantalla
        {
            get => _BitIncluirEnPantalla;
            set => SetProperty(ref _BitIncluirEnPantalla, value);
        }
        /// <summary>
        /// Each range carries its own default flag, and nothing here stops several ranges from
        /// having it set.
        /// </summary>
        private Boolean _BitRangoPredeterminado;

        public Boolean BitRangoPredeterminado
        {
            get => _BitRangoPredeterminado;
            set => SetProperty(ref _BitRangoPredeterminado, value);
        }
        /// <summary>
        /// An Int32 value separate from IdTipo; this class gives it no link to any other property.
        /// </summary>
        private Int32 _RangoCxC_CxP;
        public Int32 RangoCxC_CxP
        {
            get => _RangoCxC_CxP;
            set => SetProperty(ref _RangoCxC_CxP, value);
        }
        /// <summary>
        /// Nothing keeps this reference in step with IdTipo; setting one leaves the other
        /// unchanged.
        /// </summary>
        private EvvaRex.Modelos.Shared.Transaccional.Merlin_CxC_Rangos_Edades_Tipos _Merlin_CxC_Rangos_Edades_Tipos;

        [Ignore]
        public virtual EvvaRex.Modelos.Shared.Transaccional.Merlin_CxC_Rangos_Edades_Tipos Merlin_CxC_Rangos_Edades_Tipos
        {
            get => _Merlin_CxC_Rangos_Edades_Tipos;
            set => SetProperty(ref _Merlin_CxC_Rangos_Edades_Tipos, value);
        }
    }
}
