/*
 * Holds an empresa id, an int denomination and a file id, plus a navigation reference to
 * Merlin_ParametrosEmpresa. Every setter goes through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_Denominaciones : BaseModel
    {
        private int _IntIdEmpresa;
        private int _IntDenominacion;
        private string _StrIdArchivo;
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;

        public int IntIdEmpresa
        {
            get { return _IntIdEmpresa; }
            set { SetProperty(ref _IntIdEmpresa, value); }
        }

        public int IntDenominacion
        {
            get { return _IntDenominacion; }
            set { SetProperty(ref _IntDenominacion, value); }
        }

        public string StrIdArchivo
        {
            get { return _StrIdArchivo; }
            set { SetProperty(ref _StrIdArchivo, value); }
        }

        /// <summary>
        /// [Ignore] keeps this reference out of SQLite-net mapping. It starts null and is not kept
        /// in step with IntIdEmpresa, so setting either one leaves the other unchanged.
        /// </summary>
        [Ignore]
        public virtual Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get { return _Merlin_ParametrosEmpresa; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa, value); }
        }
    }
}
