/*
 * Carries summary data about a document (range of document ids, date, third party, location, user,
 * module and workstation) and exposes a ShortCut string through the IShortCut interface. The
 * properties use expression-bodied accessors, but like the rest of the models each setter goes
 * through SetProperty with its nameof name. No property is marked Ignore, so if sqlite-net maps
 * this type, every property here becomes a column.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class DummieInfo : BaseModel, IShortCut
    {
        /// <summary>
        /// This property is part of the IShortCut contract, so renaming or removing it breaks the
        /// interface implementation.
        /// </summary>
        private string _ShortCut;
        public string ShortCut { get { return _ShortCut; } set { SetProperty(ref _ShortCut, value, nameof(ShortCut)); } }

        private string _StrIdDocumento;
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento)); }

        private string _StrIdDocumentoFinal;
        public string StrIdDocumentoFinal { get => _StrIdDocumentoFinal; set => SetProperty(ref _StrIdDocumentoFinal, value, nameof(StrIdDocumentoFinal)); }

        /// <summary>
        /// Nullable, so a missing document date stays null, while DatFechaGenera below is
        /// non-nullable and reads DateTime.MinValue until it is set.
        /// </summary>
        private DateTime? _DatFechaDocumento;
        public DateTime? DatFechaDocumento { get => _DatFechaDocumento; set => SetProperty(ref _DatFechaDocumento, value, nameof(DatFechaDocumento)); }

        private decimal _NumIdtercero;
        public decimal NumIdtercero { get => _NumIdtercero; set => SetProperty(ref _NumIdtercero, value, nameof(NumIdtercero)); }

        private int _IdUbicacion;
        public int IdUbicacion { get => _IdUbicacion; set => SetProperty(ref _IdUbicacion, value, nameof(IdUbicacion)); }

        private string _StrNombreUsuario;
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty(ref _StrNombreUsuario, value, nameof(StrNombreUsuario)); }

        private string _StrUsuarioGenera;
        public string StrUsuarioGenera { get => _StrUsuarioGenera; set => SetProperty(ref _StrUsuarioGenera, value, nameof(StrUsuarioGenera)); }

        private DateTime _DatFechaGenera;
        public DateTime DatFechaGenera { get => _DatFechaGenera; set => SetProperty(ref _DatFechaGenera, value, nameof(DatFechaGenera)); }

        private string _NombreModulo;
        public string NombreModulo { get => _NombreModulo; set => SetProperty(ref _NombreModulo, value, nameof(NombreModulo)); }

        /// <summary>
        /// Typed as the Modules enum despite the Int prefix; an unset instance holds the enum's
        /// zero value.
        /// </summary>
        private Modules _IntIdModulo;
        public Modules IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value, nameof(IntIdModulo)); }

        /// <summary>
        /// Stored separately from StrIdDocumento; nothing here derives one from the other, so both
        /// must be set by the caller.
        /// </summary>
        private string _IdDocReducido;
        public string IdDocReducido { get => _IdDocReducido; set => SetProperty(ref _IdDocReducido, value, nameof(IdDocReducido)); }

        private string _EstacionTrabajo;
        public string EstacionTrabajo { get => _EstacionTrabajo; set => SetProperty(ref _EstacionTrabajo, value, nameof(EstacionTrabajo)); }
    }
}
