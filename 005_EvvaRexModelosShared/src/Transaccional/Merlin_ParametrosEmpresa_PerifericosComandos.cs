/*
 * Holds one peripheral command as a numeric id and a type string, each set through SetProperty
 * with its name as a string; the empty constructor leaves 0 and null.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_PerifericosComandos: BaseModel 
    {
        /// <summary>
        /// Non-nullable int, so an unassigned command reads 0.
        /// </summary>
        private int _IntIdComando;
        public  int IntIdComando
        {
            get
            {
                return _IntIdComando;
            }
            set
            {
                SetProperty(ref _IntIdComando, value, "IntIdComando");
                
            }
        }
        private string _StrTipoComando;
        public  string StrTipoComando
        {
            get
            {
                return _StrTipoComando;
            }
            set
            {
                SetProperty(ref _StrTipoComando, value, "StrTipoComando");
                
            }
        }

        public  Merlin_ParametrosEmpresa_PerifericosComandos()
		{
		}
    } 
} 
