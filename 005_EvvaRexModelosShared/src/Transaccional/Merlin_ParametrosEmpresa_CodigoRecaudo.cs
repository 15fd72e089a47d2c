/*
 * Holds twelve plain properties, each with a private backing field and a setter that goes through
 * BaseModel.SetProperty. The class has no constructor, no navigation properties and no [Ignore]
 * attributes, so every property is an ordinary value field.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_CodigoRecaudo : BaseModel
    {
        private int _IntIdComponente;
        /// <summary>
        /// The value is a non-nullable int, so an unset order reads as 0. Nothing here keeps the
        /// values distinct, so several rows can carry the same order.
        /// </summary>
        private int _IntOrden;
        private string _StrDescripcion;
        private string _StrValor;
        private string _StrTipoDato;
        /// <summary>
        /// The value is 0 until assigned. The class does not check it against the length of
        /// StrValor or of any other field.
        /// </summary>
        private int _IntLenDato;
        private string _StrTipoTransFormacion;
        private string _StrTabla;
        private string _StrAliasTabla;
        private string _StrGroupBy;
        /// <summary>
        /// StrTabla, StrAliasTabla, StrGroupBy and StrWhere are stored as given. This class neither
        /// validates nor combines them.
        /// </summary>
        private string _StrWhere;
        private string _StrSignificado;

        public int IntIdComponente
        {
            get { return _IntIdComponente; }
            set { SetProperty(ref _IntIdComponente, value); }
        }

        public int IntOrden
        {
            get { return _IntOrden; }
            set { SetProperty(ref _IntOrden, value); }
        }

        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion, value); }
        }

        public string StrValor
        {
            get { return _StrValor; }
            set { SetProperty(ref _StrValor, value); }
        }

        public string StrTipoDato
        {
            get { return _StrTipoDato; }
            set { SetProperty(ref _StrTipoDato, value); }
        }

        public int IntLenDato
        {
            get { return _IntLenDato; }
            set { SetProperty(ref _IntLenDato, value); }
        }

        public string StrTipoTransFormacion
        {
            get { return _StrTipoTransFormacion; }
            set { SetProperty(ref _StrTipoTransFormacion, value); }
        }

        public string StrTabla
        {
            get { return _StrTabla; }
            set { SetProperty(ref _StrTabla, value); }
        }

        public string StrAliasTabla
        {
            get { return _StrAliasTabla; }
            set { SetProperty(ref _StrAliasTabla, value); }
        }

        public string StrGroupBy
        {
            get { return _StrGroupBy; }
            set { SetProperty(ref _StrGroupBy, value); }
        }

        public string StrWhere
        {
            get { return _StrWhere; }
            set { SetProperty(ref _StrWhere, value); }
        }

        /// <summary>
        /// This property has the same name and type as StrSignificado on
        /// Merlin_ParametrosEmpresa_CodigoRecaudo_Semantica, but nothing in either class links the
        /// two values.
        /// </summary>
        public string StrSignificado
        {
            get { return _StrSignificado; }
            set { SetProperty(ref _StrSignificado, value); }
        }
    }
}
