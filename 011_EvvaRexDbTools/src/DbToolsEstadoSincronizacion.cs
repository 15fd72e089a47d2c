/*
 * Tracks the progress of two phases, comparing and updating database objects, as observable
 * properties. Each phase has a total and a done count. The PropertyChanged handler turns each pair
 * into a percentage, sends it to the optional Progreso receiver and, at 100 or more, replaces that
 * phase's current-object marker with one named Terminado. Comparando and Actualizando are called
 * once per processed object: they raise the done count, which recomputes progress, and then record
 * which object is current. ResetState zeroes one or both phases, and StartWorking and StopWorking
 * manage the IsPreparing and IsWorking flags.
 */
using System.ComponentModel;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.DbTools
{
    public class DbToolsEstadoSincronizacion : BaseModelPrimario
    {
        /// <summary>
        /// Optional receiver of percentages; when it is null, UpdateProgreso does nothing, so
        /// counts and percentages still change but nothing is reported.
        /// </summary>
        private IProgreso _Progreso;
        private EstadoProceso _EstadoValidar;

        #region Eventos propiedades

        // Construye objeto
        public DbToolsEstadoSincronizacion()
        {
            // These assignments run before the handler is subscribed at the end of the
            // constructor, so they do not trigger a progress calculation.
            CantidadObjetosAnalizar = 0;
            CantidadObjetosAnalizados = 0;
            // Created here because ResetState calls EstadoValidar.Clean() without checking for
            // null.
            EstadoValidar = new EstadoProceso();

            PropertyChanged += DbToolsEstadoSincronizacion_PropertyChanged;
        }

        // Actualice metadatos cuando cambie propiedades
        private void DbToolsEstadoSincronizacion_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Actualice objetos analizar y analizados
            if (e.PropertyName == nameof(CantidadObjetosAnalizar) ||
                e.PropertyName == nameof(CantidadObjetosAnalizados))
            {
                // Actualice progreso
                if (CantidadObjetosAnalizar > 0)
                {
                    // Decimal division keeps fractions: 3 of 4 analyzed gives 3 / 4 * 100 = 75. A
                    // total of 0 skips the branch, so there is no division by zero and the last
                    // percentage stays. The ProgresoComparar branch further down expects this
                    // assignment to come back through PropertyChanged to check for completion.
                    ProgresoComparar = CantidadObjetosAnalizados / CantidadObjetosAnalizar * 100;
                    UpdateProgreso(ProgresoComparar);
                }
            }

            // Actualice objetos actualizar y actualizados
            if (e.PropertyName == nameof(CantidadObjetosActualizar) ||
                e.PropertyName == nameof(CantidadObjetosActualizados))
            {
                // Actualice progreso
                if (CantidadObjetosActualizar > 0)
                {
                    // Same calculation for the update phase, for example 10 of 40 updated gives
                    // 25. Both phases write to the one Progreso, so it shows whichever phase
                    // changed last.
                    ProgresoActualizar = CantidadObjetosActualizados / CantidadObjetosActualizar * 100;
                    UpdateProgreso(ProgresoActualizar);
                }
            }

            // Marque terminado 
            if (e.PropertyName == nameof(ProgresoComparar))
                if (ProgresoComparar >= 100) ObjetoActualComparando = new DbObjectToModify {ObjectName = "Terminado"};

            // Marque terminado
            if (e.PropertyName == nameof(ProgresoActualizar))
                if (ProgresoActualizar >= 100) ObjetoActualActualizar = new DbObjectToModify {ObjectName = "Terminado"};
        }

        #endregion

        #region Muestreo de progreso

        public IProgreso Progreso
        {
            get => _Progreso;
            set => SetProperty(ref _Progreso, value);
        }

        public EstadoProceso EstadoValidar
        {
            get => _EstadoValidar;
            set => SetProperty(ref _EstadoValidar, value);
        }

        /// <summary>
        /// Counts are zeroed before the percentage, so the handler sees a zero total and skips its
        /// division. The validation state is cleared for every ResetType.
        /// </summary>
        public void ResetState(ResetStateType ResetType)
        {
            // Reset objetos analizados
            if (ResetType == ResetStateType.Compare || ResetType == ResetStateType.All)
            {
                CantidadObjetosAnalizar = 0;
                CantidadObjetosAnalizados = 0;
                ProgresoComparar = 0;
                UpdateProgreso(ProgresoComparar);
            }

            // Reset objetos actualizados
            if (ResetType == ResetStateType.Actualice || ResetType == ResetStateType.All)
            {
                CantidadObjetosActualizar = 0;
                CantidadObjetosActualizados = 0;
                ProgresoActualizar = 0;
                UpdateProgreso(ProgresoActualizar);
            }

            // Resete informacion de validacion
            EstadoValidar.Clean();
        }

        /// <summary>
        /// Both phases report through this method, so it is the only place Progreso.Porcentaje is
        /// written.
        /// </summary>
        private void UpdateProgreso(decimal porcentaje)
        {
            if (Progreso != null) Progreso.Porcentaje = porcentaje;
        }

        #endregion


        #region Comparando y actualizar

        // -- Inicio comparar
        public void Comparando(object objeto, DbObjectTypes tipo)
        {
            // A new SyncStageBase is created only to call its ObjectName method for the display
            // name.
            var comparar = new SyncStageBase();
            // Incrementing first runs the PropertyChanged handler, so the check below already
            // counts this object. With a total of 4, the fourth call raises the count to 4 and the
            // percentage to 100, and the object is shown as Terminado instead of by its own name.
            CantidadObjetosAnalizados += 1;

            // Created on first use so the assignments below never act on null.
            if (ObjetoActualComparando == null) ObjetoActualComparando = new DbObjectToModify();

            if (ProgresoComparar >= 100)
            {
                // Marque terminado
                ObjetoActualComparando = new DbObjectToModify {ObjectName = "Terminado"};
            }
            else
            {
                // The existing instance is changed in place, so ObjetoActualComparando itself is
                // not reassigned on this path.
                ObjetoActualComparando.ObjectName = comparar.ObjectName(objeto, tipo);
                ObjetoActualComparando.TipoObjeto = tipo;
                ObjetoActualComparando.Objeto = objeto;
            }
        }

        // -- Fin comparar

        // Contenedores campos comparando

        public decimal CantidadObjetosAnalizar
        {
            get => _CantidadObjetosAnalizar;
            set => SetProperty(ref _CantidadObjetosAnalizar, value);
        }

        public decimal CantidadObjetosAnalizados
        {
            get => _CantidadObjetosAnalizados;
            set => SetProperty(ref _CantidadObjetosAnalizados, value);
        }

        // Barra progreso comparar
        public decimal ProgresoComparar
        {
            get => _ProgresoComparar;
            set => SetProperty(ref _ProgresoComparar, value);
        }

        public DbObjectToModify ObjetoActualComparando
        {
            get => _ObjetoActualComparando;
            set => SetProperty(ref _ObjetoActualComparando, value);
        }

        // -- Inicio actualizar 

        public void Actualizando(object objeto, DbObjectTypes tipo)
        {
            // Mirrors Comparando for the update phase, counting against CantidadObjetosActualizar.
            var comparar = new SyncStageBase();
            CantidadObjetosActualizados += 1;

            if (ObjetoActualActualizar == null) ObjetoActualActualizar = new DbObjectToModify();

            if (ProgresoActualizar >= 100)
            {
                // Marque terminado
                ObjetoActualActualizar = new DbObjectToModify {ObjectName = "Terminado"};
            }
            else
            {
                ObjetoActualActualizar.ObjectName = comparar.ObjectName(objeto, tipo);
                ObjetoActualActualizar.TipoObjeto = tipo;
                ObjetoActualActualizar.Objeto = objeto;
            }
        }

        // -- Fin actualizar

        // Contenedores campos actualizando

        public decimal CantidadObjetosActualizar
        {
            get => _CantidadObjetosActualizar;
            set => SetProperty(ref _CantidadObjetosActualizar, value);
        }

        public decimal CantidadObjetosActualizados
        {
            get => _CantidadObjetosActualizados;
            set => SetProperty(ref _CantidadObjetosActualizados, value);
        }

        public DbObjectToModify ObjetoActualActualizar
        {
            get => _ObjetoActualActualizar;
            set => SetProperty(ref _ObjetoActualActualizar, value);
        }

        /// <summary>
        /// Backing fields for the properties; every assignment in this class goes through the
        /// properties' SetProperty calls, which the PropertyChanged handler relies on.
        /// </summary>
        private decimal _CantidadObjetosAnalizar;
        private decimal _CantidadObjetosAnalizados;
        private decimal _ProgresoComparar;
        private DbObjectToModify _ObjetoActualComparando;
        private decimal _CantidadObjetosActualizar;
        private decimal _CantidadObjetosActualizados;
        private DbObjectToModify _ObjetoActualActualizar;
        private decimal _ProgresoActualizar;
        private bool _IsWorking;
        private bool _IsPreparing;


        // Barra progreso actualizar
        public decimal ProgresoActualizar
        {
            get => _ProgresoActualizar;
            set => SetProperty(ref _ProgresoActualizar, value);
        }

        public bool IsWorking
        {
            get => _IsWorking;
            set => SetProperty(ref _IsWorking, value);
        }

        public bool IsPreparing
        {
            get => _IsPreparing;
            set => SetProperty(ref _IsPreparing, value);
        }

        /// <summary>
        /// Clears both flags before setting one, so at most one of IsPreparing and IsWorking is
        /// true afterwards; a value matching neither case leaves both false.
        /// </summary>
        public void StartWorking(WorkType wkType)
        {
            IsWorking = false;
            IsPreparing = false;

            switch (wkType)
            {
                case WorkType.Preparation:
                    IsPreparing = true;
                    break;
                case WorkType.Working:
                    IsWorking = true;
                    break;
            }
        }

        /// <summary>
        /// Clears only the flag for the given work type and leaves the other as it is.
        /// </summary>
        public void StopWorking(WorkType wkType)
        {
            switch (wkType)
            {
                case WorkType.Preparation:
                    IsPreparing = false;
                    break;
                case WorkType.Working:
                    IsWorking = false;
                    break;
            }
        }

        #endregion
    }
}
