/*
 * Links a company to a withholding type, with the flag BitNoAplicaBase, as a BaseModel object. The
 * two scalar ids are the stored keys, and the two navigation properties, marked with sqlite-net's
 * IgnoreAttribute, hold the related objects when a caller assigns them. Every setter goes through
 * SetProperty, and the empty constructor leaves the ids at 0 and the references null.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_Tipos_de_retencion: BaseModel 
    {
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
        /// <summary>
        /// A short, unlike the int IntIdEmpresa, so any value stored here must fit the short range.
        /// </summary>
        private short _IntIdTipoRetencion;
        public  short IntIdTipoRetencion
        {
            get
            {
                return _IntIdTipoRetencion;
            }
            set
            {
                SetProperty(ref _IntIdTipoRetencion, value, "IntIdTipoRetencion");
                
            }
        }
        private bool _BitNoAplicaBase;
        public  bool BitNoAplicaBase
        {
            get
            {
                return _BitNoAplicaBase;
            }
            set
            {
                SetProperty(ref _BitNoAplicaBase, value, "BitNoAplicaBase");
                
            }
        }
        /// <summary>
        /// Not stored by sqlite-net; assigning it does not change IntIdEmpresa, so the id and the
        /// object can disagree unless the caller sets both.
        /// </summary>
        private Merlin_ParametrosEmpresa _Merlin_ParametrosEmpresa;
        [SQLite.IgnoreAttribute()]
        public virtual  Merlin_ParametrosEmpresa Merlin_ParametrosEmpresa
        {
            get
            {
                return _Merlin_ParametrosEmpresa;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa, value, "Merlin_ParametrosEmpresa");
                
            }
        }
        /// <summary>
        /// Same ignored pattern; its id counterpart in this class is IntIdTipoRetencion, and the
        /// two are set independently.
        /// </summary>
        private Merlin_ConceptosFacturacion_Retenciones_Tipos _Merlin_ConceptosFacturacion_Retenciones_Tipos;
        [SQLite.IgnoreAttribute()]
        public virtual  Merlin_ConceptosFacturacion_Retenciones_Tipos Merlin_ConceptosFacturacion_Retenciones_Tipos
        {
            get
            {
                return _Merlin_ConceptosFacturacion_Retenciones_Tipos;
            }
            set
            {
                SetProperty(ref _Merlin_ConceptosFacturacion_Retenciones_Tipos, value, "Merlin_ConceptosFacturacion_Retenciones_Tipos");
                
            }
        }

        public  Merlin_ParametrosEmpresa_Tipos_de_retencion()
		{
		}
    } 
} 
