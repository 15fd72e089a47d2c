/*
 * Turns the package counts of a document or an order into bundles ("lios") and loose boxes per
 * package type, then writes the results into the first load-sheet detail row. Either
 * CalcularEmpaquesTransporte overload gathers a quantity per billing concept and passes each one
 * to ActualizarEmbalaje. ActualizarEmbalaje merges concepts into one EmbalajeTransporte per
 * EvvaRex_TipoEmpaque in EmpaquesTotalizado and computes bundles through CalcularLios. Totalizar
 * then copies those entries into DetallePlanilla[0] and, when bundling is requested, joins
 * leftover loose boxes of different sizes into mixed bundles. EmpaquesTotalizado must be recreated
 * before the ActualizarEmbalaje calls, and DetallePlanilla must hold at least one row before
 * Totalizar.
 */
using Dapper;
using EvvaRex.BussinessObjects.Engine.ClasesParaMigrar;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;


namespace EvvaRex.BussinessObjects.Engine.ClasesParaMigrar
{
    public class ArmarLios : BaseModel
    {
        #region "-- INICIALIZACION --"
        /// <summary>
        /// Takes the context from Credentials.Db and seeds DetallePlanilla with one empty row, so
        /// Totalizar can read index 0 even when the order overload never loads rows from the
        /// database.
        /// </summary>
        public ArmarLios()
        {
            db = Credentials.Db;
            DetallePlanilla = new List<EvvaRex_DetallePlanillaCarga>();
            DetallePlanilla.Add(new EvvaRex_DetallePlanillaCarga());
        }

        //******* BASE DE DATOS ********//
        public EvvaRexEntities db { get; set; }

        #endregion


        /// <summary>
        /// Raw package movements of a document, filled only by the document overload.
        /// </summary>
        private List<Merlin_Movimientos_Novedades_Empaques> _Empaques;

        public List<Merlin_Movimientos_Novedades_Empaques> Empaques
        {
            get
            {
                return _Empaques;
            }
            set
            {
                SetProperty(ref _Empaques, value);
            }
        }

        /// <summary>
        /// Load-sheet detail rows. Totalizar writes only to index 0, and the document overload
        /// saves every row in the list.
        /// </summary>
        private List<EvvaRex_DetallePlanillaCarga> _DetallePlanilla;

        public List<EvvaRex_DetallePlanillaCarga> DetallePlanilla
        {
            get
            {
                return _DetallePlanilla;
            }
            set
            {
                SetProperty(ref _DetallePlanilla, value);
            }
        }

        /// <summary>
        /// Holds one entry per package type, built by ActualizarEmbalaje and recreated at the start
        /// of each CalcularEmpaquesTransporte call.
        /// </summary>
        private AsyncObservableCollection<EmbalajeTransporte> _EmpaquesTotalizado;

        public AsyncObservableCollection<EmbalajeTransporte> EmpaquesTotalizado
        {
            get
            {
                return _EmpaquesTotalizado;
            }
            set
            {
                SetProperty<AsyncObservableCollection<EmbalajeTransporte>>(ref _EmpaquesTotalizado, value);
            }
        }


        /// <summary>
        /// Document overload: reads the package movements whose StrIdDocumentoRemision matches
        /// IdDocumento, totals them, saves the detail rows and returns EstadoValidar. It does not
        /// call EstadoValidar.Clean, so entries from earlier calls stay in the result.
        /// </summary>
        public async Task<EstadoProceso> CalcularEmpaquesTransporte(string IdDocumento, Liar liar)
        {
            Empaques = db.Merlin_Movimientos_Novedades_Empaques.Where(x => x.StrIdDocumentoRemision == IdDocumento).ToList();

            // With no movements it returns at once, leaving DetallePlanilla and EmpaquesTotalizado
            // as they were and saving nothing.
            if (Empaques.Count() == 0)
            {
                EstadoValidar.AddInconsistencia(Labels.LOGISITCA_GuiaDeTransporte, Errores.LOGISTICA_NoSePuedeArmarLios, TipoInconsistencia.Informativo, GrupoInconsistencias.FinalizarDocumento);
                return base.EstadoValidar;
            }

            DetallePlanilla = db.EvvaRex_DetallePlanillaCarga.Where(x => x.StrIdDocumento == IdDocumento).ToList();
            // When no detail row is stored for the document, a new one keyed by IdDocumento is
            // built, so Totalizar has a row at index 0 and the save loop below inserts it.
            if(DetallePlanilla.Count() == 0)
            {
                DetallePlanilla = new List<EvvaRex_DetallePlanillaCarga> { new EvvaRex_DetallePlanillaCarga { StrIdDocumento = IdDocumento } };
            }
            // Reset before accumulating, otherwise ActualizarEmbalaje would add onto quantities
            // left from an earlier call.
            EmpaquesTotalizado = new AsyncObservableCollection<EmbalajeTransporte>();

            // Groups by billing concept, not by package type. Several concepts can point to the
            // same EvvaRex_TipoEmpaque, and ActualizarEmbalaje merges them into one entry.
            var query = from e in Empaques
                        group e by e.NumIdConceptoEmpaque into g
                        select new { TipoEmpaque = g.Key, Cantidad = g.Count() };

            // Each movement counts as one package, so movements with concepts 7, 7 and 9 give {7,
            // 2} and {9, 1}.
            var ListaEmpaquesPorTipo = query.ToList();
            foreach (var empaque in ListaEmpaquesPorTipo)
            {
                // Takes the concept entity from the first movement of the group, since every
                // movement in the group shares NumIdConceptoEmpaque.
                Merlin_ConceptosFacturacion esteEmpaque = Empaques.Where(x => x.NumIdConceptoEmpaque == empaque.TipoEmpaque).Select(x => x.Merlin_ConceptosFacturacion).FirstOrDefault();
                EmbalajeTransporte Embalaje = EmpaquesTotalizado.Where(x => esteEmpaque.EvvaRex_TipoEmpaque != null && x.TipoEmpaque.IdTipoEmpaque == esteEmpaque.EvvaRex_TipoEmpaque.IdTipoEmpaque).FirstOrDefault();
                
                await ActualizarEmbalaje(esteEmpaque, empaque.Cantidad, liar);
            }
            // Runs only after every concept has been merged, so the per-type fields are set from
            // final quantities.
            await Totalizar(liar);

            // GUARDAMOS PARA MANTENER SINCRONIA ENTRE LO QUE ESTOY LIANDO Y LOS EMPAQUES QUE SE VAN A IMPRIMIR AL CERRAR
            foreach(var deta in DetallePlanilla)
            {
                // Saves every detail row, including the one Totalizar just filled, so the stored
                // counts match the bundles computed here.
                db.SaveEntity(deta);
            }

            return EstadoValidar;
        }

        /// <summary>
        /// Order overload: works on the in-memory order lines instead of querying movements, clears
        /// EstadoValidar first, does not save DetallePlanilla, and returns true once the run
        /// completes.
        /// </summary>
        public async Task<bool> CalcularEmpaquesTransporte(Merlin_MovimientoDocumentos_Pedidos_Enc Pedido, Liar liar)
        {
            EstadoValidar.Clean();          
            EmpaquesTotalizado = new AsyncObservableCollection<EmbalajeTransporte>();
            ResumentTipoEmpaque resumen = new ResumentTipoEmpaque();

            // OBTENGO LOS EMPAQUES SIN GRUPO PORQUE ESTOS NO VAN A SER MIXEADOS
            var EmpaquesItemUnico = Pedido.Merlin_Movimientos_Pedidos.GroupBy(x => new { x.NumIdConceptoEmpaque, x.GrupoEmpaque })
                                         .Where(x => x.Key.GrupoEmpaque == 0 || x.Key.GrupoEmpaque == null)
                                         .Select(x => new { Key = x.Key, TipoEmpaque = x.FirstOrDefault().Merlin_ConceptosFacturacionEmpaque, Cantidad = x.Sum(y => y.NumCantidadEmpaques) });

            // Lines with GrupoEmpaque 0 or null are summed per concept and group key, e.g. two
            // lines of concept 5 with 3 and 2 packages add 5. Keys whose first line has no concept
            // are skipped without any inconsistency.
            foreach (var item in EmpaquesItemUnico.Where(x => x.TipoEmpaque != null))
            {
                resumen.AgregarEmpaque(item.TipoEmpaque, item.Cantidad);
            }            

            // OBTENGO LOS EMPAQUES QUE TIENE GRUPOS Y LOS AGREGO PROPORCIONANDO LOS PROMEDIOS
            var EmpaquesVariosItems = Pedido.Merlin_Movimientos_Pedidos.GroupBy(x => x.GrupoEmpaque)
                                                                             .Select(x => new { GrupoEmpaque = x.Key, TipoEmpaque = x.FirstOrDefault().Merlin_ConceptosFacturacionEmpaque, Cantidad=x.Average(y=> y.NumCantidadEmpaques) })
                                                                             .Where(x=> x.GrupoEmpaque !=null && x.GrupoEmpaque > 0).ToList();


            // Lines that share a GrupoEmpaque share their packages, so each group adds the average
            // of its lines' NumCantidadEmpaques under the first line's concept: lines with 2 and 4
            // packages in group 4 add 3.
            foreach (var item in EmpaquesVariosItems)
            {
                try
                {
                    if (item.TipoEmpaque == null)
                        EstadoValidar.AddInconsistencia(Labels.LOGISTICA_Lios, Errores.LOGISTICA_NoSePudoLiarSinTipoEmpaque, TipoInconsistencia.Informativo, GrupoInconsistencias.FinalizarDocumento);
                    else
                        resumen.AgregarEmpaque(item.TipoEmpaque, item.Cantidad);
                }
                catch (Exception ex)
                {
                    // An exception for one group is recorded with its message, and the loop moves
                    // on to the next group.
                    EstadoValidar.AddInconsistencia("", ex.Message, ex);
                }

            }
            // Concepts that map to the same package type are merged into a single
            // EmpaquesTotalizado entry by ActualizarEmbalaje.
            foreach (var tm in resumen.Empaques )
            {
                await ActualizarEmbalaje(tm.TipoEmpaque, tm.CantidadEmpaques, liar);
            }

            await Totalizar(liar);
            return true;
        }

        /// <summary>
        /// Writes into DetallePlanilla[0], so the list must not be empty. Every counter is zeroed
        /// first, so repeated calls do not accumulate.
        /// </summary>
        public async Task<bool> Totalizar(Liar liar)
        {
            var Detalle = DetallePlanilla[0];

            Detalle.LiosMedio = 0;
            Detalle.LiosCuarto = 0;
            Detalle.LiosTabaco = 0;
            Detalle.LiosOctavo = 0;
            
            
            
            // LIOS DE DOS CAJAS DE CUARTOS Y UNA DE MEDIO
            Detalle.LiosTresCajas = 0;

            Detalle.SueltasMedio = 0;
            Detalle.SueltasCuarto = 0;
            Detalle.SueltasOctavo = 0;
            Detalle.SueltasTabaco = 0;
            Detalle.SueltasTabacoDosCuartos = 0;
            Detalle.SueltasProcona = 0;
            Detalle.SueltasFull = 0;
            Detalle.LiosSexto = 0;
            Detalle.SueltasSexto = 0;

            Detalle.TotalFull = 0;
            Detalle.TotalSueltas = 0;
            Detalle.TotalPiezasReal = 0;
            Detalle.TotalPiezas = 0;
            Detalle.TotalLios = 0;


            // The per-type fields are assigned, not added, so when two entries carry the same flag
            // the last one's values stay. The totals, by contrast, add over every entry.
            await Task.Factory.StartNew(() =>
            {
                foreach (EmbalajeTransporte Emb in EmpaquesTotalizado)
                {
                    if (Emb.TipoEmpaque.EsFull)
                        Detalle.SueltasFull = Emb.Sueltas;
                    if (Emb.TipoEmpaque.EsProcona)
                        Detalle.SueltasProcona = Emb.Sueltas;
                    if (Emb.TipoEmpaque.EsMedio)
                    {
                        Detalle.SueltasMedio = Emb.Sueltas;
                        Detalle.LiosMedio = Emb.Lios;
                    }
                    if (Emb.TipoEmpaque.EsCuarto)
                    {
                        Detalle.SueltasCuarto = Emb.Sueltas;
                        Detalle.LiosCuarto = Emb.Lios;
                    }
                    if (Emb.TipoEmpaque.EsOctavo)
                    {
                        Detalle.SueltasOctavo = Emb.Sueltas;
                        Detalle.LiosOctavo = Emb.Lios;
                    }
                    if (Emb.TipoEmpaque.EsSexto)
                    {
                        Detalle.SueltasSexto = Emb.Sueltas;
                        Detalle.LiosSexto = Emb.Lios;
                    }

                    if (Emb.TipoEmpaque.EsTabaco)
                    {
                        Detalle.SueltasTabaco = Emb.Sueltas;
                        Detalle.LiosTabaco = Emb.Lios;
                    }

                    
                    Detalle.TotalSueltas += Emb.Sueltas;
                    Detalle.TotalFull += Emb.FullsEq;
                    Detalle.TotalPiezasReal += Emb.PiezasReal;
                    // A bundle counts as one piece, so 7 cuartos with an equivalence of 4 give 1
                    // bundle and 3 loose boxes, which is 4 pieces.
                    Detalle.TotalPiezas += Emb.Lios + Emb.Sueltas ;
                    Detalle.TotalLios += Emb.Lios;
                }

                // LIAR NO -> CORTA TODO
                if (liar == Liar.Si)
                {
                    // Reacomodo la cabeza en sueltas especiales para controlar que se puede armar lios armados y los que no  

                    // Más de una caja de medio no se puede armar con dos de cuarto
                    List<EmbalajeTransporte> CabezaRedondeo = EmpaquesTotalizado.Where(x => x.Sueltas > 0).ToList();

                    decimal Rollos = Detalle.SueltasOctavo;
                    // Le saco uno al 50%
                    if (Detalle.SueltasMedio == 1 && Detalle.SueltasCuarto >= 2)
                    {
                        // One loose medio and two cuartos become one mixed bundle: three loose
                        // boxes leave and one bundle is added, so TotalPiezas falls by 2. Only
                        // this rule sets LiosTresCajas.
                        Detalle.LiosTresCajas = 1;
                        Detalle.SueltasMedio -= 1;
                        Detalle.SueltasCuarto -= 2;
                        Detalle.TotalSueltas -= 3;
                        Detalle.TotalLios += 1;
                        Detalle.TotalPiezas -= 2;
                    }

                    // The rules run in order on counters already reduced and each applies at most
                    // once. With medio 1, cuarto 2 and sexto 3, the rule above takes the medio,
                    // this rule and the next find no medio left, the cuarto-sexto rule finds no
                    // cuartos, and the three sextos are left for the parameter block.
                    if (Detalle.SueltasMedio == 1 && Detalle.SueltasSexto >= 3)
                    {
                        Detalle.SueltasSexto -= 3;
                        Detalle.SueltasMedio -= 1;

                        Detalle.TotalSueltas -= 4;
                        Detalle.TotalLios += 1;
                        Detalle.TotalPiezas -= 3;
                    }
                    if (Detalle.SueltasMedio == 1 && Detalle.SueltasOctavo >= 4)
                    {
                        Detalle.SueltasOctavo -= 4;
                        Detalle.SueltasMedio -= 1;

                        Detalle.TotalSueltas -= 5;
                        Detalle.TotalLios += 1;
                        Detalle.TotalPiezas -= 4;
                    }

                    // Without a medio, two cuartos and three sextos form one bundle: five loose
                    // boxes become one, so pieces drop by 4.
                    if (Detalle.SueltasCuarto >= 2 && Detalle.SueltasSexto >= 3)
                    {
                        Detalle.SueltasSexto -= 3;
                        Detalle.SueltasCuarto -= 2;

                        Detalle.TotalLios += 1;
                        Detalle.TotalSueltas -= 5;
                        Detalle.TotalPiezas -= 4;
                    }
                    if (Detalle.SueltasCuarto >= 2 && Detalle.SueltasOctavo >= 4)
                    {
                        Detalle.SueltasOctavo -= 4;
                        Detalle.SueltasCuarto -= 2;

                        Detalle.TotalLios += 1;
                        Detalle.TotalSueltas -= 6;
                        Detalle.TotalPiezas -= 5;
                    }
                    // Three sextos and four octavos form one bundle: seven loose boxes become one,
                    // so TotalPiezas falls by 6.
                    if (Detalle.SueltasSexto >= 3 && Detalle.SueltasOctavo >= 4)
                    {
                        Detalle.SueltasSexto -= 3;
                        Detalle.SueltasOctavo -= 4;

                        Detalle.TotalLios += 1;
                        Detalle.TotalSueltas -= 7;
                        Detalle.TotalPiezas -= 6;
                    }

                    // Al implementar la gestion de empaques de la manera actual, ya no tengo la posibilidad de dejar armado media y un cuarto
                    if((bool)ParametrosEmpresa.ParametroEmpresa("BitliarAlMedio"))
                    {
                        // With the company parameter BitliarAlMedio, leftovers of a single size
                        // are bundled at half size: two cuartos, three sextos or four octavos each
                        // become one bundle. The cast requires that parameter to hold a boolean.
                        // Only the cuarto case sets SueltasTabacoDosCuartos.
                        if (Detalle.SueltasCuarto >= 2)
                        {
                            Detalle.SueltasTabacoDosCuartos = 1;
                            Detalle.SueltasCuarto -= 2;
                            Detalle.TotalSueltas -= 2;
                            Detalle.TotalLios += 1;
                            Detalle.TotalPiezas -= 1;
                        }
               
                        if (Detalle.SueltasSexto >= 3)
                        {
                            Detalle.SueltasSexto -= 3;
                            Detalle.TotalPiezas -= 2;
                            Detalle.TotalLios += 1;
                            Detalle.TotalSueltas -= 3;
                        }

                        if (Detalle.SueltasOctavo >= 4)
                        {
                            Detalle.SueltasOctavo -= 4;
                            Detalle.TotalPiezas -= 3;
                            Detalle.TotalLios += 1;
                            Detalle.TotalSueltas -= 4;
                        }
                    }
                }
            });

            
            return true;
        }

        public async Task<bool> ActualizarEmbalaje(Merlin_ConceptosFacturacion ItemEmpaque, decimal cantidad, Liar liar)
        {
            await Task.Factory.StartNew(() => { });

            EvvaRex_TipoEmpaque TipoEmp = ItemEmpaque.EvvaRex_TipoEmpaque;

            // SE ACTUALIZA EL EMBALAJE DE UNA FILA DE DETALLE NO ELIMINADO
            // SE VUELVEN A CALIARLO A TODOS LOS EMPAQUES
            EmbalajeTransporte Embalaje = EmpaquesTotalizado.Where(x => TipoEmp != null && x.TipoEmpaque.IdTipoEmpaque == TipoEmp.IdTipoEmpaque).FirstOrDefault();

            // A concept without EvvaRex_TipoEmpaque gets an inconsistency and its quantity is
            // left out of every total.
            if (Embalaje == null)
            {
                // Primero busco la EQUIVALENCIA A FULL

                if (TipoEmp == null)
                    EstadoValidar.AddInconsistencia(Labels.LOGISITCA_GuiaDeTransporte, String.Format(Errores.LOGISTICA_TipoEmpaqueSinEquivalenciaFull, ItemEmpaque.StrDescripcionConcepto));
                else
                {
                    // The first concept of a type creates the entry, and its constructor computes
                    // the bundles at once.
                    Embalaje = new EmbalajeTransporte(TipoEmp, cantidad, liar);
                    EmpaquesTotalizado.Add(Embalaje);
                }
            }
            else
            {
                // A later concept of the same type adds its quantity and recomputes over the
                // combined amount: 3 plus 2 cuartos with an equivalence of 4 give 1 bundle and 1
                // loose box, not 0 and 5.
                Embalaje.Cantidad += cantidad;
                Embalaje.CalcularLios(liar);
            }

            return true;
        }
    }

    /// <summary>
    /// Per-type totals for one package type. CalcularLios must run again whenever Cantidad changes,
    /// as ActualizarEmbalaje does.
    /// </summary>
    public class EmbalajeTransporte
    {
        public EmbalajeTransporte(EvvaRex_TipoEmpaque TipoEmp, decimal cantidad, Liar liar)
        {
            TipoEmpaque = TipoEmp;
            Cantidad = cantidad;
            CalcularLios(liar);
        }

        /// <summary>
        /// With Cantidad 10, EquivalenciaFull 4 and liar Si: Lios is floor(2.5) = 2, Sueltas is 2
        /// and FullsEq is 2.5. EquivalenciaFull must not be zero, since decimal division by zero
        /// throws.
        /// </summary>
        public void CalcularLios(Liar liar)
        {
            Lios = 0;
            Sueltas = 0;
            FullsEq = 0;

            if (!TipoEmpaque.SePuedeLiar)
            {
                Lios = 0;
                Sueltas = Cantidad;
            }
            else
            {
                if (liar == Liar.No)
                {
                    Lios = 0;
                    Sueltas = Cantidad;
                }
                else
                {
                    // AHORA SE LIA POR SUS LUEGO HAY QUE REINSERTAR EL FULL
                    if (Cantidad >= (decimal)TipoEmpaque.EquivalenciaFull)
                    {
                        Lios = Math.Floor(Cantidad / (decimal)TipoEmpaque.EquivalenciaFull);
                        Sueltas = Cantidad - (Lios* (decimal)TipoEmpaque.EquivalenciaFull);
                    }
                    else
                    {
                        Lios = 0;
                        Sueltas = Cantidad;
                    }
                }
            }
            
            // Computed whatever the values of liar and SePuedeLiar, so full equivalents are
            // reported even when nothing is bundled.
            FullsEq = Cantidad / (decimal)TipoEmpaque.EquivalenciaFull;
            PiezasReal = Cantidad;
        }

        public EvvaRex_TipoEmpaque TipoEmpaque { get; set; }

        public decimal Cantidad { get; set; }

        public decimal Lios { get; set; }

        public decimal Sueltas { get; set; }

        public decimal FullsEq { get; set; }

        public decimal PiezasReal { get; set; }
    }


    /// <summary>
    /// Pairs a billing concept with a package count.
    /// </summary>
    public class TiposEmpaque
    {
        public TiposEmpaque(Merlin_ConceptosFacturacion emp, decimal cant)
        {
            TipoEmpaque = emp;
            CantidadEmpaques = cant;
        }

        public Merlin_ConceptosFacturacion TipoEmpaque { get; set; }
        public decimal CantidadEmpaques { get; set;  }
    }
}
