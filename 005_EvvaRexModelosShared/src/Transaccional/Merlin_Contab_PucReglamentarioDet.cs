/*
 * A detail row of a reglamentario PUC: a code and its denomination, four flags marking which level
 * the row is, the codes of its parent class, group and account, and the Int16 key that ties it to
 * its Merlin_Contab_PucreglamentarioEnc. That header's Merlin_Contab_PucReglamentarioDet
 * collection holds the reverse side. Setters store through BaseModel's SetProperty, and only the
 * [Ignore] reference is left out of sqlite-net's mapping.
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
    public class Merlin_Contab_PucReglamentarioDet:BaseModel
    {
      
        private string _StrCodigo;
        public string StrCodigo
        {
            get => _StrCodigo;
            set => SetProperty(ref _StrCodigo, value);
        }
        private string _StrDenominacion;

        public string StrDenominacion
        {
            get => _StrDenominacion;
            set => SetProperty(ref _StrDenominacion, value);
        }
        /// <summary>
        /// The four Bit* level flags are independent bools. Nothing here keeps exactly one of them
        /// true, so a row can carry none or several.
        /// </summary>
        private bool _BitEsClase;

        public bool BitEsClase
        {
            get => _BitEsClase;
            set => SetProperty(ref _BitEsClase, value);
        }
        private bool _BitEsGrupo;

        public bool BitEsGrupo
        {
            get => _BitEsGrupo;
            set => SetProperty(ref _BitEsGrupo, value);
        }
        private bool _BitEsCta;

        public bool BitEsCta
        {
            get => _BitEsCta;
            set => SetProperty(ref _BitEsCta, value);
        }
        private bool _BitEsSubCta;

        public bool BitEsSubCta
        {
            get => _BitEsSubCta;
            set => SetProperty(ref _BitEsSubCta, value);
        }
        /// <summary>
        /// StrCodClase, StrCodGrupo and StrCodCta are stored strings, not computed from StrCodigo,
        /// so they must be set alongside it.
        /// </summary>
        private string _StrCodClase;

        public string StrCodClase
        {
            get => _StrCodClase;
            set => SetProperty(ref _StrCodClase, value);
        }
        private string _StrCodGrupo;

        public string StrCodGrupo
        {
            get => _StrCodGrupo;
            set => SetProperty(ref _StrCodGrupo, value);
        }
        private string _StrCodCta;

        public string StrCodCta
        {
            get => _StrCodCta;
            set => SetProperty(ref _StrCodCta, value);
        }
        /// <summary>
        /// Non-nullable, so a new row holds 0 until this is set.
        /// </summary>
        private Int16 _IntIdPucReglamentario;

        public Int16 IntIdPucReglamentario
        {
            get => _IntIdPucReglamentario;
            set => SetProperty(ref _IntIdPucReglamentario, value);
        }
       
        /// <summary>
        /// Nothing keeps this reference in step with IntIdPucReglamentario; setting one leaves the
        /// other unchanged.
        /// </summary>
        private EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucreglamentarioEnc _Merlin_Contab_PucreglamentarioEnc;

        [Ignore]
        public virtual EvvaRex.Modelos.Shared.Transaccional.Merlin_Contab_PucreglamentarioEnc Merlin_Contab_PucreglamentarioEnc
        {
            get => _Merlin_Contab_PucreglamentarioEnc;
            set => SetProperty(ref _Merlin_Contab_PucreglamentarioEnc, value);
        }
    }
}
