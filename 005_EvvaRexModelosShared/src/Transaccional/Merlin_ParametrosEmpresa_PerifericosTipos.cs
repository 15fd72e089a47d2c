/*
 * Describes a peripheral type, with its id, a description and an ObservableCollection of the
 * Merlin_ParametrosEmpresa_Perifericos items that belong to it. Unlike most models here, the
 * constructor creates the collection, so a new instance exposes an empty list instead of null.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_PerifericosTipos: BaseModel 
    {
        public  Merlin_ParametrosEmpresa_PerifericosTipos()
		{
            // Assigns through the property setter rather than the field, so SetProperty runs
            // during construction with the field still null beforehand.
            this.Merlin_ParametrosEmpresa_Perifericos = new ObservableCollection<Merlin_ParametrosEmpresa_Perifericos>();
            
        }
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
        private string _StrDescripcionTipoPeriferico;
        public  string StrDescripcionTipoPeriferico
        {
            get
            {
                return _StrDescripcionTipoPeriferico;
            }
            set
            {
                SetProperty(ref _StrDescripcionTipoPeriferico, value, "StrDescripcionTipoPeriferico");
                
            }
        }
        /// <summary>
        /// Ignored by sqlite-net, so the collection is never loaded or saved with the row; callers
        /// fill it, and adding items does not set each peripheral's IntIdTipoPeriferico or its
        /// back-reference.
        /// </summary>
        private ObservableCollection<Merlin_ParametrosEmpresa_Perifericos> _Merlin_ParametrosEmpresa_Perifericos;
        [SQLite.IgnoreAttribute()]
        public virtual  ObservableCollection<Merlin_ParametrosEmpresa_Perifericos> Merlin_ParametrosEmpresa_Perifericos
        {
            get
            {
                return _Merlin_ParametrosEmpresa_Perifericos;
            }
            set
            {
                SetProperty(ref _Merlin_ParametrosEmpresa_Perifericos, value, "Merlin_ParametrosEmpresa_Perifericos");
                
            }
        }

    } 
} 
