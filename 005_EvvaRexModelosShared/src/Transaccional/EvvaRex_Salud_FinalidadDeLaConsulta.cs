/*
 * Lookup model of a consultation purpose with an int id, a string code and a description, plus an
 * in-memory collection of appointment detail rows. Every scalar setter goes through
 * BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_FinalidadDeLaConsulta : BaseModel
    {
        public EvvaRex_Salud_FinalidadDeLaConsulta()
        {
            // This goes through the property, not the field, so the initial empty collection takes
            // the same SetProperty path as any later replacement.
            Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>();
        }
        int _IdFinalidadConsulta;
        public int IdFinalidadConsulta
        {
            get { return _IdFinalidadConsulta; }
            set { SetProperty(ref _IdFinalidadConsulta, value); }
        }
        string _CodigoFinalidadConsulta;
        public string CodigoFinalidadConsulta
        {
            get { return _CodigoFinalidadConsulta; }
            set { SetProperty(ref _CodigoFinalidadConsulta, value); }
        }
        string _DescripcionFinalidadConsulta;
        public string DescripcionFinalidadConsulta
        {
            get { return _DescripcionFinalidadConsulta; }
            set { SetProperty(ref _DescripcionFinalidadConsulta, value); }
        }
        /// <summary>
        /// Ignore-marked, so the collection is not a column and is filled only by code that loads
        /// the related rows. This class does not link added rows back to this purpose.
        /// </summary>
        ObservableCollection<Merlin_Citas_Detalle> _Merlin_Citas_Detalle;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Citas_Detalle> Merlin_Citas_Detalle
        {
            get { return _Merlin_Citas_Detalle; }
            set { SetProperty(ref _Merlin_Citas_Detalle, value); }
        }
    }
}
