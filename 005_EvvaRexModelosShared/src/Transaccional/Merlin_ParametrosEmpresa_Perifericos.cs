/*
 * Describes one peripheral as a BaseModel object: a type id, its own id, reference and protocol
 * strings, and a navigation reference to its Merlin_ParametrosEmpresa_PerifericosTipos entry. That
 * type class holds the reverse collection of peripherals, but neither class contains code that
 * keeps the id, the reference and the collection in step. Every setter passes its value through
 * SetProperty.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_Perifericos: BaseModel 
    {
        /// <summary>
        /// Matches IntIdTipoPeriferico on Merlin_ParametrosEmpresa_PerifericosTipos; setting it
        /// does not load or replace the navigation reference below.
        /// </summary>
        private int _IntIdTipoPeriferico;
        public  int IntIdTipoPeriferico
        {
            get
            {
                return _IntIdTipoPeriferico;
            }
            set
            {
                SetProperty(ref _IntIdTipoPeriferico, value, "IntIdTipoPeriferico");
                
            }
        }
        private int _IntIdPeriferico;
        public  int IntIdPeriferico
        {
            get
            {
                return _IntIdPeriferico;
            }
            set
            {
                SetProperty(ref _IntIdPeriferico, value, "IntIdPeriferico");
                
            }
        }
        private string _StrReferencia;
        public  string StrReferencia
        {
            get
            {
                return _StrReferencia;
            }
            set
            {
                SetProperty(ref _StrReferencia, value, "StrReferencia");
                
            }
        }
        /// <summary>
        /// Stored as plain text; nothing here interprets the protocol value.
        /// </summary>
        private string _StrProtocolo;
        public  string StrProtocolo
        {
            get
            {
                return _StrProtocolo;
            }
            set
            {
                SetProperty(ref _StrProtocolo, value, "StrProtocolo");
                
            }
        }
        /// <summary>
        /// Null until assigned, and excluded from sqlite-net mapping by IgnoreAttribute, so only
        /// IntIdTipoPeriferico is persisted for the link.
        /// </summary>
        private Merlin_ParametrosEmpresa_PerifericosTipos _Merlin_ParametrosEmpresa_PerifericosTipos;
        [SQLite.IgnoreAttribute()]
        public virtual  Merlin_ParametrosEmpresa_PerifericosTipos Merlin_ParametrosEmpresa_PerifericosTipos
        {
            get
            {
                return _Merlin_ParametrosEmpresa_PerifericosTipos;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_PerifericosTipos, value, "Merlin_ParametrosEmpresa_PerifericosTipos");
                
            }
        }

        public  Merlin_ParametrosEmpresa_Perifericos()
		{
		}
    } 
} 
