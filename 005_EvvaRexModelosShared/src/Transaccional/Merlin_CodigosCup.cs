/*
 * Holds one CUP code with its description and a SearchKey, all plain strings written through
 * BaseModel.SetProperty. This file imports no SQLite namespace and marks nothing [Ignore].
 */
using EvvaRex.Modelos.Shared.Base;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_CodigosCup  : BaseModel
    {
        string _CodigoCup;
        public string CodigoCup
        {
            get { return _CodigoCup; }
            set { SetProperty(ref _CodigoCup , value); }
        }
        string _DescripcionCup;
        public string DescripcionCup
        {
            get { return _DescripcionCup; }
            set { SetProperty(ref _DescripcionCup , value); }
        }
        /// <summary>
        /// A separately stored string; nothing here builds it from CodigoCup or DescripcionCup, so
        /// code that saves a row must fill it.
        /// </summary>
        string _SearchKey;
        public string SearchKey
        {
            get { return _SearchKey; }
            set { SetProperty(ref _SearchKey , value); }
        }
    }
}
