/*
 * Models a floating action button whose Disabled flag drives a repeating pulse: enabling it starts
 * a System.Timers.Timer that every IsGrowingInterval milliseconds sets IsGrowing true for
 * AnimInterval milliseconds, and disabling it stops the timer. It reacts to its own
 * PropertyChanged events named "Disabled" rather than acting inside the setter. Dispose
 * unsubscribes that handler and stops the timer.
 */
using Microsoft.AspNetCore.Components;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using Radzen;
using System;
using System.Threading.Tasks;
using System.Timers;

namespace EvvaRex.UI.Blazor.Models
{
    // el control necesita watchear 2 propiedades: disabled y isGrow
    // uso isGronw pq el watcher trigeriaba medio automáticamente el crecimiento 
    public class FloatingModel : BaseModelPrimario, IDisposable
    {
        /// <summary>
        /// Milliseconds between pulses; read only when a timer is created, so a change takes effect
        /// on the next StartAnimateTimer.
        /// </summary>
        public int IsGrowingInterval { get; set; } = 7000;
        /// <summary>
        /// Length of one pulse in milliseconds, the time IsGrowing stays true.
        /// </summary>
        public int AnimInterval { get; set; } = 600;

        #region constructores
        public FloatingModel(int key, string text, string? icon = null, bool disabled = true, ButtonStyle buttonStyle = ButtonStyle.Primary)
        {
            Key = key;
            Text = text;
            Icon = icon ?? "thumb_up_off_alt";
            Disabled = disabled;

            // Subscribed after Disabled is assigned, so the initial value never starts the timer;
            // a model built enabled does not pulse until Disabled changes.
            PropertyChanged += FloatingModel_PropertyChanged;

            ButtonStyle = buttonStyle;
        }
        public FloatingModel(int key, string text, EventCallback callback, string? icon = null, bool disabled = true, ButtonStyle buttonStyle = ButtonStyle.Primary)
        {
            Key = key;
            Text = text;
            CallBack = callback;
            Icon = icon ?? "thumb_up_off_alt";
            Disabled = disabled;

            PropertyChanged += FloatingModel_PropertyChanged;

            ButtonStyle = buttonStyle;
        }
        #endregion


        #region codigo de animación
        private void FloatingModel_PropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Disabled")
            {
                if (Disabled)
                    this.StopAnimateTimer();
                else
                    this.StartAnimateTimer();
            }
        }

        #endregion

        #region props
        public ButtonStyle ButtonStyle { get; set; }
        public int Key { get; set; }
        public string Text { get; set; }
        public string Icon { get; set; }

        private bool _Disabled;
        public bool Disabled
        {
            get => _Disabled;
            set => SetProperty(ref _Disabled, value);

        }
        /// <summary>
        /// Left as the default EventCallback by the first constructor.
        /// </summary>
        public EventCallback CallBack;

        private bool _IsGrowing;
        public bool IsGrowing
        {
            get => _IsGrowing;
            set => SetProperty(ref _IsGrowing, value);
        }

        #endregion

        // Referencia al Timer para poder detenerlo si el componente se desmonta
        private System.Timers.Timer? _animateTimer;

        // Inicio del Timer
        public async Task StartAnimateTimer()
        {
            StopAnimateTimer(); // Asegura que no haya más de un timer corriendo
            _animateTimer = new System.Timers.Timer(IsGrowingInterval);
            // Elapsed fires on a thread-pool thread, so IsGrowing changes made here arrive off the
            // UI thread.
            _animateTimer.Elapsed += async (s, e) =>
            {
                IsGrowing = true;

                await ImmediatePulse();

                IsGrowing = false;
            };
            // AutoReset keeps the timer firing every interval until StopAnimateTimer disposes it.
            _animateTimer.AutoReset = true;
            _animateTimer.Start();
            // Pulses once right away so the first visible pulse does not wait a full interval; the
            // returned task finishes after AnimInterval.
            await this.ImmediatePulse();
        }

        private async Task ImmediatePulse()
        {
            IsGrowing = true;

            await Task.Delay(AnimInterval);

            IsGrowing = false;
            
        }
        // Detención y limpieza del Timer
        public void StopAnimateTimer()
        {
            if (_animateTimer != null)
            {
                _animateTimer.Stop();
                _animateTimer.Dispose();
                _animateTimer = null;
            }
            // Reset even when no timer exists, so a stop never leaves the button in the grown
            // state.
            IsGrowing = false;
        }
        public void Dispose()
        {
            PropertyChanged -= FloatingModel_PropertyChanged;
            StopAnimateTimer();
        }
    }


}
