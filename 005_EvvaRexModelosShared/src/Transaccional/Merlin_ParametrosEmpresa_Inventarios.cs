/*
 * Holds a company's inventory settings as a BaseModel object with four properties whose setters
 * each go through SetProperty with the property name as a string. Nothing is validated, and the
 * empty constructor leaves all values at their defaults.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_Inventarios: BaseModel 
    {
        /// <summary>
        /// Non-nullable, so an unassigned instance carries 0 rather than null.
        /// </summary>
        private int _IntIdEmpresa;
        public  int IntIdEmpresa
        {
            get
            {
                return _IntIdEmpresa;
            }
            set
            {
                SetProperty(ref _IntIdEmpresa, value, "IntIdEmpresa");
                
            }
        }
        private int? _IntIdListaPrecios;
        public  int? IntIdListaPrecios
        {
            get
            {
                return _IntIdListaPrecios;
            }
            set
            {
                SetProperty(ref _IntIdListaPrecios, value, "IntIdListaPrecios");
                
            }
        }
        private bool _BitNoPermitirNegativos;
        public  bool BitNoPermitirNegativos
        {
            get
            {
                return _BitNoPermitirNegativos;
            }
            set
            {
                SetProperty(ref _BitNoPermitirNegativos, value, "BitNoPermitirNegativos");
                
            }
        }
        /// <summary>
        /// Nullable short: null means no cycle stored, while an assigned value is limited to the
        /// short range.
        /// </summary>
        private short? _IntCicloKardex;
        public  short? IntCicloKardex
        {
            get
            {
                return _IntCicloKardex;
            }
            set
            {
                SetProperty(ref _IntCicloKardex, value, "IntCicloKardex");
                
            }
        }

        public  Merlin_ParametrosEmpresa_Inventarios()
		{
		}
    } 
} 
