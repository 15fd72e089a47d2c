/*
 * Holds one row of a per-person account report: ids and names of a third party and a document, a
 * document date, six numbered nullable amounts Rango0 to Rango5, a Total, a RubroCartera category,
 * three non-nullable fee and interest figures and an optional count. Nothing here computes one
 * value from another, so Total is kept exactly as assigned and is not summed from the ranges.
 * Every setter hands its backing field by reference to SetProperty from BaseModel, so all writes
 * share that one base-class path.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class AccountReportByPerson : BaseModel
    {
        /// <summary>
        /// Non-nullable, so a new instance reports 0 rather than "no value" for the third-party id.
        /// </summary>
        private decimal _IdTercero;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        private string _IdDocumentoReducido;
        private string _StrIdDocumento;
        private string _StrDocReferenciaCompras;
        /// <summary>
        /// Nullable date: null means no document date was supplied, which stays distinct from any
        /// real date.
        /// </summary>
        private DateTime? _FechaDocumento;
        /// <summary>
        /// The range amounts and Total are nullable decimals, so a missing amount stays null
        /// instead of reading as 0; code that sums them must decide how to treat null.
        /// </summary>
        private decimal? _Rango0;
        private decimal? _Rango1;
        private decimal? _Rango2;
        private decimal? _Rango3;
        private decimal? _Rango4;
        private decimal? _Rango5;
        private decimal? _Total;
        /// <summary>
        /// Reference-typed field, null until assigned.
        /// </summary>
        private EnumDetail<RubroCartera> _Rubro;
        /// <summary>
        /// Unlike the range amounts, these three are plain decimals that default to 0, so an unset
        /// value cannot be told apart from a real zero.
        /// </summary>
        private decimal _EstimatedInterest;
        private decimal _EstimatedFees;
        private decimal _OverdueFees;
        /// <summary>
        /// Nullable count, where null marks it as not provided.
        /// </summary>
        private int? _NumCuotasCuentaCorriente;

        public decimal IdTercero
        {
            get
            {
                return _IdTercero;
            }

            set
            {
                // Assigning the field directly instead of through SetProperty would skip whatever
                // BaseModel does on a change; each setter below follows the same pattern.
                SetProperty(ref _IdTercero, value);
            }
        }

        public string StrNitUsuario
        {
            get
            {
                return _StrNitUsuario;
            }

            set
            {
                SetProperty(ref _StrNitUsuario, value);
            }
        }

        public string StrNombreUsuario
        {
            get
            {
                return _StrNombreUsuario;
            }

            set
            {
                SetProperty(ref _StrNombreUsuario, value);
            }
        }

        public string IdDocumentoReducido
        {
            get
            {
                return _IdDocumentoReducido;
            }

            set
            {
                SetProperty(ref _IdDocumentoReducido, value);
            }
        }

        public string StrIdDocumento
        {
            get
            {
                return _StrIdDocumento;
            }

            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }

        public string StrDocReferenciaCompras
        {
            get
            {
                return _StrDocReferenciaCompras;
            }

            set
            {
                SetProperty(ref _StrDocReferenciaCompras, value);
            }
        }

        public DateTime? FechaDocumento
        {
            get
            {
                return _FechaDocumento;
            }

            set
            {
                SetProperty(ref _FechaDocumento, value);
            }
        }

        /// <summary>
        /// Rango0 through Rango5 are independent, and no setter here updates Total when a range
        /// changes, so callers must keep them consistent.
        /// </summary>
        public decimal? Rango0
        {
            get
            {
                return _Rango0;
            }

            set
            {
                SetProperty(ref _Rango0, value);
            }
        }

        public decimal? Rango1
        {
            get
            {
                return _Rango1;
            }

            set
            {
                SetProperty(ref _Rango1, value);
            }
        }

        public decimal? Rango2
        {
            get
            {
                return _Rango2;
            }

            set
            {
                SetProperty(ref _Rango2, value);
            }
        }

        public decimal? Rango3
        {
            get
            {
                return _Rango3;
            }

            set
            {
                SetProperty(ref _Rango3, value);
            }
        }

        public decimal? Rango4
        {
            get
            {
                return _Rango4;
            }

            set
            {
                SetProperty(ref _Rango4, value);
            }
        }

        public decimal? Rango5
        {
            get
            {
                return _Rango5;
            }

            set
            {
                SetProperty(ref _Rango5, value);
            }
        }

        public decimal? Total
        {
            get
            {
                return _Total;
            }

            set
            {
                SetProperty(ref _Total, value);
            }
        }

        /// <summary>
        /// Null may be assigned, since the field has no default instance.
        /// </summary>
        public EnumDetail<RubroCartera> Rubro
        {
            get
            {
                return _Rubro;
            }

            set
            {
                SetProperty(ref _Rubro, value);
            }
        }
        
        public decimal EstimatedInterest
        {
            get
            {
                return _EstimatedInterest;
            }

            set
            {
                SetProperty(ref _EstimatedInterest, value);
            }
        }
        public decimal EstimatedFees
        {
            get
            {
                return _EstimatedFees;
            }

            set
            {
                SetProperty(ref _EstimatedFees, value);
            }
        }
        /// <summary>
        /// OverdueFees is stored apart from EstimatedFees, and nothing here combines them.
        /// </summary>
        public decimal OverdueFees
        {
            get
            {
                return _OverdueFees;
            }

            set
            {
                SetProperty(ref _OverdueFees, value);
            }
        }

        public int? NumCuotasCuentaCorriente
        {
            get
            {
                return _NumCuotasCuentaCorriente;
            }

            set
            {
                SetProperty(ref _NumCuotasCuentaCorriente, value);
            }
        }
    }
}
