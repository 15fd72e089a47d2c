using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// The depreciation rows of a fixed asset as one table: read through Origen, changed row by row
    /// (Actualiza, PerformActions), and marked with what changed since the last read.
    /// </summary>
    public class TablaDepreciaciones : ObservableCollection<Merlin_AF_Depreciaciones>
    {
        private bool leyendo;
        private bool itemsCambiados;

        /// <summary>
        /// Reads the stored rows of the asset; set by the business layer that loads the asset.
        /// </summary>
        public Func<IEnumerable<Merlin_AF_Depreciaciones>> Origen { get; set; }

        /// <summary>
        /// Properties of the table itself (Count, Item[]) changed since the last read.
        /// </summary>
        public List<string> ChangedProperties { get; } = new List<string>();

        /// <summary>
        /// True when rows were added, removed or replaced since the last read.
        /// </summary>
        public bool WereItemsChanged() => itemsCambiados;

        /// <summary>
        /// Runs the action on each row that meets the condition.
        /// </summary>
        public void Actualiza(Func<Merlin_AF_Depreciaciones, bool> condicion, Action<Merlin_AF_Depreciaciones> accion)
        {
            foreach (var fila in this.Where(condicion).ToList()) accion(fila);
        }

        /// <summary>
        /// Runs the action on every row.
        /// </summary>
        public void PerformActions(Action<Merlin_AF_Depreciaciones> accion)
        {
            foreach (var fila in this.ToList()) accion(fila);
        }

        /// <summary>
        /// Reads the rows again from Origen when forced or when none were read yet, and clears the
        /// change marks of the table and of its rows.
        /// </summary>
        public void GetData(bool forzar)
        {
            if (Origen == null || (!forzar && Count > 0)) return;
            leyendo = true;
            try
            {
                Clear();
                foreach (var fila in Origen()) Add(fila);
            }
            finally { leyendo = false; }
            foreach (var fila in this) fila.ChangedProperties.Clear();
            ChangedProperties.Clear();
            itemsCambiados = false;
        }

        /// <summary>
        /// Tells the views bound to the table to show its rows again.
        /// </summary>
        public void Actualizar()
            => OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (!leyendo && e.Action != NotifyCollectionChangedAction.Reset) itemsCambiados = true;
            base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (!leyendo && !ChangedProperties.Contains(e.PropertyName)) ChangedProperties.Add(e.PropertyName);
            base.OnPropertyChanged(e);
        }
    }
}
