/*
 * Holds the settings of one Merlin_ParametrosEmpresa_x_Modulo record. These are keyed by
 * IntIdEmpresa and IntIdModulo, with an optional IntIdDocumento. All scalar properties are written
 * through SetProperty, inherited from BaseModel. The three related-object properties are marked
 * SQLite.Ignore and start as null. This class has no constructor that creates them, so they stay
 * null until other code assigns them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_x_Modulo : BaseModel
    {
        private int _IntIdEmpresa;
        public int IntIdEmpresa
        {
            get => _IntIdEmpresa;
            set => SetProperty(ref _IntIdEmpresa, value);
        }

        private int _IntIdModulo;
        public int IntIdModulo
        {
            get => _IntIdModulo;
            set => SetProperty(ref _IntIdModulo, value);
        }

        /// <summary>
        /// Unlike the company id and module id, which are non-nullable ints, the document id is
        /// nullable, so a record can exist with no document.
        /// </summary>
        private int? _IntIdDocumento;
        public int? IntIdDocumento
        {
            get => _IntIdDocumento;
            set => SetProperty(ref _IntIdDocumento, value);
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

        /// <summary>
        /// This is a non-nullable DateTime, so a new instance that has not been given a value reads
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        /// <summary>
        /// The property is spelled with a lowercase m, unlike StrUsuarioModifica in
        /// Merlin_ParametrosEmpresa_UnidadesDeNegocio. Any code that binds or maps by property name
        /// must use this exact spelling.
        /// </summary>
        private string _StrUsuariomodifica;
        public string StrUsuariomodifica
        {
            get => _StrUsuariomodifica;
            set => SetProperty(ref _StrUsuariomodifica, value);
        }

        private DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }

        private bool _BitCapturarMoneda;
        public bool BitCapturarMoneda
        {
            get => _BitCapturarMoneda;
            set => SetProperty(ref _BitCapturarMoneda, value);
        }

        /// <summary>
        /// The copy count is a plain int, so it defaults to 0. Nothing in this class checks its
        /// range or ties it to StrNombreCopias.
        /// </summary>
        private int _IntNumeroCopias;
        public int IntNumeroCopias
        {
            get => _IntNumeroCopias;
            set => SetProperty(ref _IntNumeroCopias, value);
        }

        private string _StrNombreCopias;
        public string StrNombreCopias
        {
            get => _StrNombreCopias;
            set => SetProperty(ref _StrNombreCopias, value);
        }

        private bool _BitBrowseFormat;
        public bool BitBrowseFormat
        {
            get => _BitBrowseFormat;
            set => SetProperty(ref _BitBrowseFormat, value);
        }

        private bool _BitImprimirComplemento;
        public bool BitImprimirComplemento
        {
            get => _BitImprimirComplemento;
            set => SetProperty(ref _BitImprimirComplemento, value);
        }

        private string _StrDocumentoComplemento;
        public string StrDocumentoComplemento
        {
            get => _StrDocumentoComplemento;
            set => SetProperty(ref _StrDocumentoComplemento, value);
        }

        /// <summary>
        /// The script is stored as opaque text. This class neither reads nor runs it.
        /// </summary>
        private string _TxtConsolidationScript;
        public string TxtConsolidationScript
        {
            get => _TxtConsolidationScript;
            set => SetProperty(ref _TxtConsolidationScript, value);
        }

        private bool _BitCapturaCentrosDeCostos;
        public bool BitCapturaCentrosDeCostos
        {
            get => _BitCapturaCentrosDeCostos;
            set => SetProperty(ref _BitCapturaCentrosDeCostos, value);
        }

        /// <summary>
        /// This field and its property have no Bit prefix, unlike the other bool members, but they
        /// follow the same SetProperty pattern.
        /// </summary>
        private bool _ImprimirAlConfirmar;

        public bool ImprimirAlConfirmar
        {
            get { return _ImprimirAlConfirmar; }
            set { SetProperty(ref _ImprimirAlConfirmar, value); }
        }


        /// <summary>
        /// Like Merlin_TiposDocumentos and Merlin_ParametrosEmpresa below, this property is ignored
        /// by sqlite-net and is only set by external assignment. This class does not check that it
        /// matches IntIdModulo.
        /// </summary>
        private Merlin_Modulos _Merlin_Modulos;
        [SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos
        {
            get { return _Merlin_Modulos; }
            set { SetProperty(ref _Merlin_Modulos, value); }
        }

        private Merlin_TiposDocumentos _Merlin_TiposDocumentos;
        [SQLite.Ignore]
        public virtual Merlin_TiposDocumentos Merlin_TiposDocumentos
        {
            get { return _Merlin_TiposDocumentos; }
            set { SetProperty(ref _Merlin_TiposDocumentos, value); }
        }

        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
        /// <summary>
        /// The company (IntIdEmpresa) these settings belong to, loaded with the document header.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get { return _Merlin_ParametrosEmpresa; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa, value); }
        }
    }
}
