/*
 * Holds two binary fingerprint templates for one contract, keyed by the decimal NumIdContrato and
 * linked to the contract object through an ignored navigation. The byte arrays are stored as
 * columns while the navigation is not.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_HuellasDactilares : BaseModel
    {
        private decimal _NumIdContrato;
        /// <summary>
        /// Null means no capture for that finger. The class does not check the length or content of
        /// either array, so an empty array is kept as given.
        /// </summary>
        private byte[] _BinDedoMedioMD;
        private byte[] _BinDedoIndiceMD;
        private Merlin_Contratos _Merlin_Contratos;
    
        public decimal NumIdContrato
        {
            get
            {
                return _NumIdContrato;
            }
            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }
    
        public byte[] BinDedoMedioMD
        {
            get
            {
                return _BinDedoMedioMD;
            }
            set
            {
                SetProperty(ref _BinDedoMedioMD, value);
            }
        }
    
        public byte[] BinDedoIndiceMD
        {
            get
            {
                return _BinDedoIndiceMD;
            }
            set
            {
                SetProperty(ref _BinDedoIndiceMD, value);
            }
        }
    
        /// <summary>
        /// Not stored. Setting it leaves NumIdContrato as it was, so code that attaches a contract
        /// must also set the id.
        /// </summary>
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get
            {
                return _Merlin_Contratos;
            }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }

        
    }
}
