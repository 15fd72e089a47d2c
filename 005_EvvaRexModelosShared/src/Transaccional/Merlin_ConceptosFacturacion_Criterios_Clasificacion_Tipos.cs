/*
 * Models one classification-criterion type: a short id, a code, a name and creation audit data,
 * all stored as columns. Five collections marked [Ignore] exist only in memory. One holds the
 * criterion items; the other four hold concept classes. The constructor creates all five empty.
 * Every property, scalar or collection, is assigned through BaseModel's SetProperty.
 */
using System;
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos
    /// </summary>
    public class Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos : BaseModel
    {
        private short _IntIdTipoCriterioClasificacion;
        private string _StrCodigoTipoCriterioClasifiacion;
        private string _StrNombreTipoCriterioClasificacion;
        private string _StrUsuariocrea;
        /// <summary>
        /// Non-nullable and with no matching modification fields, unlike the item class, so an
        /// unset value reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DatFechaCrea;
        private ObservableCollection<Merlin_ConceptosFacturacion_Clases> _Merlin_ConceptosFacturacion_Clases;
        private ObservableCollection<Merlin_ConceptosFacturacion_Clases> _Merlin_ConceptosFacturacion_Clases1;
        private ObservableCollection<Merlin_ConceptosFacturacion_Clases> _Merlin_ConceptosFacturacion_Clases2;
        private ObservableCollection<Merlin_ConceptosFacturacion_Clases> _Merlin_ConceptosFacturacion_Clases3;
        private ObservableCollection<Merlin_ConceptosFacturacion_Criterios_Clasificacion> _Merlin_ConceptosFacturacion_Criterios_Clasificacion;


        /// <summary>
        /// Five separate empty instances, so adding to one collection leaves the others unchanged.
        /// A later setter call can replace any of them.
        /// </summary>
        public Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos()
        {
            this.Merlin_ConceptosFacturacion_Clases = new ObservableCollection<Merlin_ConceptosFacturacion_Clases>();
            Merlin_ConceptosFacturacion_Clases1 = new ObservableCollection<Merlin_ConceptosFacturacion_Clases>();
            Merlin_ConceptosFacturacion_Clases2 = new ObservableCollection<Merlin_ConceptosFacturacion_Clases>();
            Merlin_ConceptosFacturacion_Clases3 = new ObservableCollection<Merlin_ConceptosFacturacion_Clases>();
            this.Merlin_ConceptosFacturacion_Criterios_Clasificacion = new ObservableCollection<Merlin_ConceptosFacturacion_Criterios_Clasificacion>();
        }

        public short IntIdTipoCriterioClasificacion { get => _IntIdTipoCriterioClasificacion; set => SetProperty(ref _IntIdTipoCriterioClasificacion, value); } 

        public string StrCodigoTipoCriterioClasifiacion { get => _StrCodigoTipoCriterioClasifiacion; set => SetProperty(ref _StrCodigoTipoCriterioClasifiacion, value); } 

        public string StrNombreTipoCriterioClasificacion { get => _StrNombreTipoCriterioClasificacion; set => SetProperty(ref _StrNombreTipoCriterioClasificacion, value); } 

        public string StrUsuariocrea { get => _StrUsuariocrea; set => SetProperty(ref _StrUsuariocrea, value); } 

        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); } 

        /// <summary>
        /// The four Clases collections have the same element type and differ only by suffix. Which
        /// one a given class goes into is up to the code that fills them.
        /// </summary>
        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Clases> Merlin_ConceptosFacturacion_Clases { get => _Merlin_ConceptosFacturacion_Clases; set => SetProperty(ref _Merlin_ConceptosFacturacion_Clases, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Clases> Merlin_ConceptosFacturacion_Clases1 { get => _Merlin_ConceptosFacturacion_Clases1; set => SetProperty(ref _Merlin_ConceptosFacturacion_Clases1, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Clases> Merlin_ConceptosFacturacion_Clases2 { get => _Merlin_ConceptosFacturacion_Clases2; set => SetProperty(ref _Merlin_ConceptosFacturacion_Clases2, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Clases> Merlin_ConceptosFacturacion_Clases3 { get => _Merlin_ConceptosFacturacion_Clases3; set => SetProperty(ref _Merlin_ConceptosFacturacion_Clases3, value); } 

        /// <summary>
        /// The other side of the type reference held by each criterion item. Nothing here keeps the
        /// two sides matched. Code that adds an item to this collection must also set that item's
        /// reference and IntIdTipoCriterioClasificacion if they are expected to agree.
        /// </summary>
        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion_Criterios_Clasificacion> Merlin_ConceptosFacturacion_Criterios_Clasificacion { get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion; set => SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion, value); } 

    }
}
