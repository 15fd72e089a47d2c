/*
 * Models one classification-criterion item: its short type id, numeric id, code and name, plus
 * creation and modification audit fields, all stored as columns. Four separate concept collections
 * and one reference to the criterion type are marked [Ignore]. They live only in memory and are
 * never written with the row. The constructor fills the four collections with empty instances but
 * leaves the type reference null. Code that reads that reference must load or assign it first.
 */
using System;
using System.Collections.ObjectModel;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_Criterios_Clasificacion
    /// </summary>
    public class Merlin_ConceptosFacturacion_Criterios_Clasificacion : BaseModel
    {
        /// <summary>
        /// Short, the same width as the id field on
        /// Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos, so values copy between the
        /// two classes without a cast.
        /// </summary>
        private short _IntIdTipoCriterioClasificacion;
        private int _NumIdCriterio_Clasif_Item;
        private string _StrCodigoCriterio_Clasif_Item;
        private string _StrNombreCriterio_Clasif_Item;
        private string _StrUsuarioCrea;
        /// <summary>
        /// Non-nullable, so it reads as DateTime.MinValue until set. The modification date below is
        /// nullable, so a row that was never modified can hold null there.
        /// </summary>
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion1;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion2;
        private ObservableCollection<Merlin_ConceptosFacturacion> _Merlin_ConceptosFacturacion3;
        private Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos;


        /// <summary>
        /// Each collection gets its own instance, so adding a concept to one never makes it appear
        /// in another.
        /// </summary>
        public Merlin_ConceptosFacturacion_Criterios_Clasificacion()
        {
            this.Merlin_ConceptosFacturacion = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion1 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion2 = new ObservableCollection<Merlin_ConceptosFacturacion>();
            Merlin_ConceptosFacturacion3 = new ObservableCollection<Merlin_ConceptosFacturacion>();
        }

        public short IntIdTipoCriterioClasificacion { get => _IntIdTipoCriterioClasificacion; set => SetProperty(ref _IntIdTipoCriterioClasificacion, value); } 

        public int NumIdCriterio_Clasif_Item { get => _NumIdCriterio_Clasif_Item; set => SetProperty(ref _NumIdCriterio_Clasif_Item, value); } 

        public string StrCodigoCriterio_Clasif_Item { get => _StrCodigoCriterio_Clasif_Item; set => SetProperty(ref _StrCodigoCriterio_Clasif_Item, value); } 

        public string StrNombreCriterio_Clasif_Item { get => _StrNombreCriterio_Clasif_Item; set => SetProperty(ref _StrNombreCriterio_Clasif_Item, value); } 

        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); } 

        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); } 

        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); } 

        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => SetProperty(ref _DatFechaModifica, value); } 

        /// <summary>
        /// The four concept collections share one element type and differ only by suffix. Nothing
        /// in this class decides which relation each one holds; the code that fills them does.
        /// </summary>
        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion1 { get => _Merlin_ConceptosFacturacion1; set => SetProperty(ref _Merlin_ConceptosFacturacion1, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion2 { get => _Merlin_ConceptosFacturacion2; set => SetProperty(ref _Merlin_ConceptosFacturacion2, value); } 

        [Ignore] 
        public virtual ObservableCollection<Merlin_ConceptosFacturacion> Merlin_ConceptosFacturacion3 { get => _Merlin_ConceptosFacturacion3; set => SetProperty(ref _Merlin_ConceptosFacturacion3, value); } 

        /// <summary>
        /// Not set by the constructor, so it is null until assigned. Only
        /// IntIdTipoCriterioClasificacion is stored, and assigning this reference does not update
        /// that id.
        /// </summary>
        [Ignore] 
        public virtual Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos { get => _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos; set => SetProperty(ref _Merlin_ConceptosFacturacion_Criterios_Clasificacion_Tipos, value); } 

    }
}
