/*
 * Holds one entry of a query map: a decimal id, group and name strings, and XML text, each set
 * through SetProperty with its name as a string. The empty constructor leaves the id at 0 and the
 * strings null.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_MapaConsultas: BaseModel 
    {
        /// <summary>
        /// Decimal rather than an integer type, so the id may hold fractional values; this class
        /// accepts them unchanged.
        /// </summary>
        private decimal _NumIdConsulta;
        public  decimal NumIdConsulta
        {
            get
            {
                return _NumIdConsulta;
            }
            set
            {
                SetProperty(ref _NumIdConsulta, value, "NumIdConsulta");
                
            }
        }
        private string _StrGrupo;
        public  string StrGrupo
        {
            get
            {
                return _StrGrupo;
            }
            set
            {
                SetProperty(ref _StrGrupo, value, "StrGrupo");
                
            }
        }
        private string _StrNombre;
        public  string StrNombre
        {
            get
            {
                return _StrNombre;
            }
            set
            {
                SetProperty(ref _StrNombre, value, "StrNombre");
                
            }
        }
        /// <summary>
        /// The XML is kept as raw text; nothing here parses or validates it, so malformed content
        /// is stored as is.
        /// </summary>
        private string _TxtXml;
        public  string TxtXml
        {
            get
            {
                return _TxtXml;
            }
            set
            {
                SetProperty(ref _TxtXml, value, "TxtXml");
                
            }
        }

        public  Merlin_ParametrosEmpresa_MapaConsultas()
		{
		}
    } 
} 
