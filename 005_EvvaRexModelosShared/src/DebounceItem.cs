/*
 * Collects field-change notifications and delivers them as one batch once no new notification has
 * arrived for a set delay. AddDebounceItem queues an item under a shared lock and restarts a
 * one-shot Timer. When the timer fires, OnDebounceTimerElapsed takes and clears the pending list,
 * drops repeated field names, and runs the async or sync callback, on the main thread when a UI
 * platform can be found by reflection. FlushAsync does the same at once, and Cancel discards
 * pending items and disposes the timer.
 */
namespace EvvaRex.Modelos.Shared
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using global::EvvaRex.Modelos.Shared;
    using global::EvvaRex.Modelos.Shared.Base;
    using global::EvvaRex.Modelos.Shared.CrossPlatform;
    using EvvaRex.Modelos.Shared;
    using EvvaRex.Modelos.Shared.Base;

    /// <summary>
    /// One pending notification: the changed field's name and the sender stamped in by the
    /// Debouncer.
    /// </summary>
    public class DebounceItem
    {
        public string FieldName { get; set; }
        public object Sender { get; set; }
    }

    public class Debouncer : BaseModelPrimario
    {
        /// <summary>
        /// Delay in milliseconds; every added item pushes the firing back by this amount, so with
        /// 250 and items at 0, 100 and 200 ms the callback runs once, near 450 ms.
        /// </summary>
        public int DebounceTime { get; set; } = 250;
        public Action<List<DebounceItem>> Delegate { get; set; }
        /// <summary>
        /// When both delegates are set, only this async one is called.
        /// </summary>
        public Func<List<DebounceItem>, Task> AsyncDelegate { get; set; }
        /// <summary>
        /// Field names listed here are ignored by AddDebounceItem; List.Contains compares
        /// case-sensitively.
        /// </summary>
        private List<string> FieldNameExceptions { get; set; } = new List<string>();
        private Timer _debounceTimer;
        /// <summary>
        /// Created on first add; holds items in arrival order until a flush or timer tick takes
        /// them.
        /// </summary>
        private List<DebounceItem> DebounceItems { get; set; }
        private readonly object _syncLock = new object();
        
        /// <summary>
        /// Indica si se está ejecutando el delegate (debouncing activo)
        /// </summary>
        public bool Debouncing { get; private set; } = false;
        /// <summary>
        /// Copied into every DebounceItem this instance creates.
        /// </summary>
        private object Sender { get; set; }

        /// <summary>
        /// Drops pending items and disposes the timer; a callback already running keeps going, and
        /// the next add builds a new timer.
        /// </summary>
        public void Cancel()
        {
            lock (_syncLock)
            {
                if (DebounceItems != null)
                    DebounceItems.Clear();

                if (_debounceTimer != null)
                {
                    _debounceTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    _debounceTimer.Dispose();
                    _debounceTimer = null;
                }
            }
        }

        // Constructor with Async delegate
        public Debouncer(object sender, Func<List<DebounceItem>, Task> asyncDelegate, List<string> exceptions, int debounceTime = 250)
        {
            this.Sender = sender;
            this.AsyncDelegate = asyncDelegate;
            // May be null; AddDebounceItem checks for null before using it.
            this.FieldNameExceptions = exceptions;
            this.DebounceTime = debounceTime;
        }
        
        // Constructor with Sync delegate
        public Debouncer(object sender, Action<List<DebounceItem>> @delegate, int debounceTime)
        {
            // Leaves the exception list empty, so no field name is filtered.
            this.Sender = sender;
            this.Delegate = @delegate;
            this.DebounceTime = debounceTime;
        }

        public void AddDebounceItem(string fieldName)
        {
            // An excepted field returns before the lock and timer, so it neither queues nor delays
            // a pending batch.
            if ((FieldNameExceptions != null) && (FieldNameExceptions.Contains(fieldName)))
                return;
            else
            {
                lock (_syncLock)
                {
                    if (DebounceItems == null)
                        DebounceItems = new List<DebounceItem>();

                    // Duplicates are kept here and only removed when a batch is delivered.
                    DebounceItems.Add(new DebounceItem { Sender = Sender, FieldName = fieldName });
                }

                // Called after the lock is released; StartDebounceTimer takes it again.
                StartDebounceTimer();
            }
        }

        /// <summary>
        /// The timer is created disarmed, then Change sets a single due time with no period, so
        /// each call restarts the countdown instead of adding ticks.
        /// </summary>
        private void StartDebounceTimer()
        {
            lock (_syncLock)
            {
                if (_debounceTimer == null)
                {
                    _debounceTimer = new Timer(OnDebounceTimerElapsed, null, Timeout.Infinite, Timeout.Infinite);
                }
                _debounceTimer.Change(DebounceTime, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; async void, so an exception thrown by a delegate is caught
        /// and logged here, as no caller could catch it.
        /// </summary>
        private async void OnDebounceTimerElapsed(object state)
        {
            List<DebounceItem> itemsToProcess = null;
            bool shouldStopTimer = false;

            // Snapshot and clear under the lock, so items added while the callback runs go into a
            // new batch that re-arms the timer.
            lock (_syncLock)
            {
                if (DebounceItems != null && DebounceItems.Count > 0)
                {
                    itemsToProcess = new List<DebounceItem>(DebounceItems);
                    DebounceItems.Clear();
                    // Disarmed but kept, so the next add reuses it.
                    _debounceTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                }
                else
                {
                    // A tick with nothing pending, such as after FlushAsync emptied the list,
                    // disposes the timer.
                    shouldStopTimer = true;
                    _debounceTimer?.Dispose();
                    _debounceTimer = null;
                }
            }

            if (shouldStopTimer) return;

               if (itemsToProcess != null)
               {
                     // Deduplicate by FieldName (Sender is always the same object per view, no need to compare)
                     List<DebounceItem> uniqueItems = new List<DebounceItem>();
                     // Ordinal, so names differing only in case stay separate; the first
                     // occurrence wins, e.g. A, B, A becomes A, B.
                     HashSet<string> seenFields = new HashSet<string>(StringComparer.Ordinal);
                     foreach (var item in itemsToProcess)
                     {
                         if (item != null && !string.IsNullOrEmpty(item.FieldName))
                         {
                             if (seenFields.Add(item.FieldName))
                             {
                                 uniqueItems.Add(item);
                             }
                         }
                         else
                         {
                             // Null items and items with an empty name all pass through without
                             // deduplication.
                             uniqueItems.Add(item);
                         }
                     }
                     itemsToProcess = uniqueItems;

                     // Read once into locals so the choice of delegate is fixed before any await.
                     var asyncDelegate = AsyncDelegate;
                     var syncDelegate = Delegate;
                     // Set outside the lock; true only while a delegate is being delivered.
                     Debouncing = true;
                 try
                 {
                 
                 var uiPlatform = GetUIPlatform();
                 if (uiPlatform != null)
                 {
                     if (asyncDelegate != null)
                     {
                         // The callback is sent to the main thread through the platform and
                         // awaited there.
                         await uiPlatform.InvokeOnMainThreadAsync(async () => 
                         {
                             await asyncDelegate(itemsToProcess).ConfigureAwait(false);
                             return true;
                         }).ConfigureAwait(false);
                     }
                     else if (syncDelegate != null)
                     {
                         await uiPlatform.InvokeOnMainThreadAsync(() => 
                         {
                             syncDelegate(itemsToProcess);
                             return true; 
                         }).ConfigureAwait(false);
                     }
                 }
                 else
                 {
                     // Fallback si no hay UIPlatform disponible
                     if (asyncDelegate != null)
                     {
                         await asyncDelegate(itemsToProcess).ConfigureAwait(false);
                     }
                     else if (syncDelegate != null)
                     {
                         syncDelegate(itemsToProcess);
                     }
                 }
                 
                 }
                 catch (Exception ex)
                 {
                     // Only written to debug output; the exception is not rethrown.
                     System.Diagnostics.Debug.WriteLine(ex);
                 }
                 finally
                 {
                     Debouncing = false;
                 }
             }
        }

        /// <summary>
        /// Delivers pending items now, with the same deduplication and delegate choice as the timer
        /// path, and disarms the countdown without disposing it. Does nothing when nothing is
        /// pending. It has no catch, so a delegate's exception reaches the awaiting caller.
        /// </summary>
        public async System.Threading.Tasks.Task FlushAsync()
        {
            List<DebounceItem> itemsToProcess = null;
            
            lock (_syncLock)
            {
                if (DebounceItems != null && DebounceItems.Count > 0)
                {
                    itemsToProcess = new List<DebounceItem>(DebounceItems);
                    DebounceItems.Clear();
                    _debounceTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                }
            }

            if (itemsToProcess != null && itemsToProcess.Count > 0)
            {
                // Deduplicate by FieldName (Sender is always the same object per view, no need to compare)
                List<DebounceItem> uniqueItems = new List<DebounceItem>();
                HashSet<string> seenFields = new HashSet<string>(StringComparer.Ordinal);
                foreach (var item in itemsToProcess)
                {
                    if (item != null && !string.IsNullOrEmpty(item.FieldName))
                    {
                        if (seenFields.Add(item.FieldName))
                        {
                            uniqueItems.Add(item);
                        }
                    }
                    else
                    {
                        uniqueItems.Add(item);
                    }
                }
                itemsToProcess = uniqueItems;

                var asyncDelegate = AsyncDelegate;
                var syncDelegate = Delegate;
                Debouncing = true;
                try
                {
                var uiPlatform = GetUIPlatform();
                if (uiPlatform != null)
                {
                    if (asyncDelegate != null)
                    {
                        await uiPlatform.InvokeOnMainThreadAsync(async () => 
                        {
                            await asyncDelegate(itemsToProcess).ConfigureAwait(false);
                            return true;
                        }).ConfigureAwait(false);
                    }
                    else if (syncDelegate != null)
                    {
                        await uiPlatform.InvokeOnMainThreadAsync(() => 
                        {
                            syncDelegate(itemsToProcess);
                            return true; 
                        }).ConfigureAwait(false);
                    }
                }
                else
                {
                    if (asyncDelegate != null)
                    {
                        await asyncDelegate(itemsToProcess).ConfigureAwait(false);
                    }
                    else if (syncDelegate != null)
                    {
                        syncDelegate(itemsToProcess);
                    }
                }
                }
                finally
                {
                    Debouncing = false;
                }
            }
        }

        /// <summary>
        /// Looks up the static UIPlatform property by type name on every delivery; returns null
        /// when the type or property is absent, the value is not an IUIPlatform, or reflection
        /// throws.
        /// </summary>
        private static global::EvvaRex.Modelos.Shared.CrossPlatform.IUIPlatform GetUIPlatform()
        {
            // Intentar obtener UIPlatform de PlatformObjects a través de reflexión
            // ya que Debouncer está en EvvaRex.Modelos.Shared y PlatformObjects está en EvvaRex.BussinessObjects
            try
            {
                var platformObjectsType = Type.GetType("EvvaRex.BussinessObjects.PlatformObjects, EvvaRex.BussinessObjects");
                var uiPlatformProperty = platformObjectsType?.GetProperty("UIPlatform", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
                return uiPlatformProperty?.GetValue(null) as global::EvvaRex.Modelos.Shared.CrossPlatform.IUIPlatform;
            }
            catch
            {
                return null;
            }
        }
    }
}
