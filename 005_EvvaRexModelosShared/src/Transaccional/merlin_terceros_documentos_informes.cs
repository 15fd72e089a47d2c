/*
 * Links a third party, by its decimal NumIdTercero, to a document id and a file id, both held as
 * strings. Two navigation properties carry the related contract and the company's document/report
 * parameter object. Every setter routes through BaseModel's SetProperty. The navigations are
 * excluded from the SQLite mapping, so only the three scalar columns belong to the stored row.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Enums;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Terceros_Documentos_Informes : BaseModel
    {
        /// <summary>
        /// Starts at 0m until set. This class does not check that StrIdDocumento or StrIdArchivo
        /// are non-empty, so a row with null ids can be built and passed on.
        /// </summary>
        private decimal _NumIdTercero;
        private string _StrIdDocumento;
        private string _StrIdArchivo;
        private Merlin_Contratos _Merlin_Contratos;
        private Merlin_ParametrosEmpresa_Documentos_Informes _Merlin_ParametrosEmpresa_Documentos_Informes;
    
        public decimal NumIdTercero
        {
            get
            {
                return _NumIdTercero;
            }
            set
            {
                SetProperty(ref _NumIdTercero, value);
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
    
        public string StrIdArchivo
        {
            get
            {
                return _StrIdArchivo;
            }
            set
            {
                SetProperty(ref _StrIdArchivo, value);
            }
        }
    
        /// <summary>
        /// Kept out of the table by IgnoreAttribute. Setting it does not change NumIdTercero, and
        /// setting NumIdTercero does not reload it.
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
    
        [IgnoreAttribute]
        public virtual Merlin_ParametrosEmpresa_Documentos_Informes Merlin_ParametrosEmpresa_Documentos_Informes
        {
            get
            {
                return _Merlin_ParametrosEmpresa_Documentos_Informes;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_Documentos_Informes, value);
            }
        }

        
    }
}
