/*
 * Holds a text key, an explanation and two flags, each with a setter that goes through
 * BaseModel.SetProperty. The class has no constructor or relations.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_CodigoRecaudo_Semantica : BaseModel
    {
        private string _StrSignificado;
        private string _StrExplicacion;
        /// <summary>
        /// Both flags are independent bools that default to false. The class does not tie
        /// BitSoloReferenciaDePago to BitReferenciaDePago, so any of the four combinations can be
        /// stored.
        /// </summary>
        private bool _BitReferenciaDePago;
        private bool _BitSoloReferenciaDePago;

        public string StrSignificado
        {
            get { return _StrSignificado; }
            set { SetProperty(ref _StrSignificado, value); }
        }

        public string StrExplicacion
        {
            get { return _StrExplicacion; }
            set { SetProperty(ref _StrExplicacion, value); }
        }

        public bool BitReferenciaDePago
        {
            get { return _BitReferenciaDePago; }
            set { SetProperty(ref _BitReferenciaDePago, value); }
        }

        public bool BitSoloReferenciaDePago
        {
            get { return _BitSoloReferenciaDePago; }
            set { SetProperty(ref _BitSoloReferenciaDePago, value); }
        }
    }
}
