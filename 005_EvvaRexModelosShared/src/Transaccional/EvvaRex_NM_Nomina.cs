/*
 * Holds one payroll line: a single concept applied to a single contract within one cycle, with
 * hours, days, unit value, total Valor and an optional percentage. Optional links to a Novedad and
 * a Deduccion make up its remaining keys. The concept, contract, novedad and cycle references are
 * ignored by sqlite-net, so they must be attached in code. ValorDevengos and ValorDeducciones
 * depend on the concept reference being attached. Unlike the concept's own MinutosCalculados, the
 * one here is a stored column, so it persists once copied onto the line.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_Nomina : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }
    
        private decimal _IdCiclo;
        public decimal IdCiclo
        {
            get { return _IdCiclo; }
            set { this.SetProperty(ref _IdCiclo, value); }
        }
    
        private decimal _IdContrato;
        public decimal IdContrato
        {
            get { return _IdContrato; }
            set { this.SetProperty(ref _IdContrato, value); }
        }
    
        private int _IdConcepto;
        public int IdConcepto
        {
            get { return _IdConcepto; }
            set { this.SetProperty(ref _IdConcepto, value); }
        }
    
        /// <summary>
        /// Nullable, so null means the line does not come from a Novedad; in that case
        /// EvvaRex_NM_Novedades is expected to stay null too. IdDeduccion below follows the same
        /// rule, and no navigation property here resolves it.
        /// </summary>
        private decimal? _IdNovedad;
        public decimal? IdNovedad
        {
            get { return _IdNovedad; }
            set { this.SetProperty(ref _IdNovedad, value); }
        }
    
        private decimal? _IdDeduccion;
        public decimal? IdDeduccion
        {
            get { return _IdDeduccion; }
            set { this.SetProperty(ref _IdDeduccion, value); }
        }
    
        private decimal _CantidadHoras;
        public decimal CantidadHoras
        {
            get { return _CantidadHoras; }
            set { this.SetProperty(ref _CantidadHoras, value); }
        }
    
        private decimal _ValorUnitario;
        public decimal ValorUnitario
        {
            get { return _ValorUnitario; }
            set { this.SetProperty(ref _ValorUnitario, value); }
        }
    
        /// <summary>
        /// Stored as given. Nothing in this class computes Valor from CantidadHoras and
        /// ValorUnitario, so code that changes either of those must set Valor itself.
        /// </summary>
        private decimal _Valor;
        public decimal Valor
        {
            get { return _Valor; }
            set { this.SetProperty(ref _Valor, value); }
        }
    
        /// <summary>
        /// Null and 0 are distinct values here, so code reading the line must handle the null case
        /// separately.
        /// </summary>
        private decimal? _Porcentaje;
        public decimal? Porcentaje
        {
            get { return _Porcentaje; }
            set { this.SetProperty(ref _Porcentaje, value); }
        }
    
        private decimal _MinutosCalculados;
        public decimal MinutosCalculados
        {
            get { return _MinutosCalculados; }
            set { this.SetProperty(ref _MinutosCalculados, value); }
        }
    
        private decimal _CantidadDias;
        public decimal CantidadDias
        {
            get { return _CantidadDias; }
            set { this.SetProperty(ref _CantidadDias, value); }
        }
    
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { this.SetProperty(ref _Descripcion, value); }
        }
    
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        private EvvaRex_NM_ConceptosDeNomina _EvvaRex_NM_ConceptosDeNomina;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_ConceptosDeNomina EvvaRex_NM_ConceptosDeNomina
        {
            get { return _EvvaRex_NM_ConceptosDeNomina; }
            set { this.SetProperty(ref _EvvaRex_NM_ConceptosDeNomina, value); }
        }
    
        private EvvaRex_NM_Contratos _EvvaRex_NM_Contratos;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_Contratos EvvaRex_NM_Contratos
        {
            get { return _EvvaRex_NM_Contratos; }
            set { this.SetProperty(ref _EvvaRex_NM_Contratos, value); }
        }
    
        private EvvaRex_NM_Novedades _EvvaRex_NM_Novedades;
        [SQLite.IgnoreAttribute()]
        public virtual EvvaRex_NM_Novedades EvvaRex_NM_Novedades
        {
            get { return _EvvaRex_NM_Novedades; }
            set { this.SetProperty(ref _EvvaRex_NM_Novedades, value); }
        }
    
        /// <summary>
        /// Corresponds to IdCiclo, which is decimal. As with the other references, setting one does
        /// not update the other.
        /// </summary>
        private Merlin_nm_CiclosDeNomina _Merlin_nm_CiclosDeNomina;
        [SQLite.IgnoreAttribute()]
        public virtual Merlin_nm_CiclosDeNomina Merlin_nm_CiclosDeNomina
        {
            get { return _Merlin_nm_CiclosDeNomina; }
            set { this.SetProperty(ref _Merlin_nm_CiclosDeNomina, value); }
        }

        // Earned and deducted part of the line, by the flags of its concept (as NominaFuncs.Totalizar
        // reads them); zero while the concept is not loaded.
        [SQLite.Ignore]
        public decimal ValorDevengos => EvvaRex_NM_ConceptosDeNomina?.Devengado == true ? Valor : 0;
        /// <summary>
        /// For example, a line with Valor 150000 whose concept has Deduccion true and Devengado
        /// false gives ValorDeducciones 150000 and ValorDevengos 0. The Ignore attribute keeps both
        /// computed values out of the table, so they are recomputed from Valor on each read.
        /// </summary>
        [SQLite.Ignore]
        public decimal ValorDeducciones => EvvaRex_NM_ConceptosDeNomina?.Deduccion == true ? Valor : 0;
    }
}
