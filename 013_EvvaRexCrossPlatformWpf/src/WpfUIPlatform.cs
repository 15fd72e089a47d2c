/*
 * Adapts IUIPlatform to WPF by routing UI work onto one captured Dispatcher. Each method first
 * checks whether the caller is already on that dispatcher's thread and, if so, runs the work
 * inline. Otherwise it marshals the work with Invoke, which blocks, or InvokeAsync, which can be
 * awaited. Dialogs, message boxes and shutdown go through the same check, so they can be called
 * from background threads.
 */
using EvvaRex.BussinessObjects.Dialogs;
using EvvaRex.Modelos.Shared.CrossPlatform;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace EvvaRex.CrossPlatform.Wpf
{
    public class WpfUIPlatform : IUIPlatform
    {
        Dispatcher _dispatcher;

        public WpfUIPlatform()
        {
            // Falls back to the constructing thread's dispatcher when no Application is running,
            // so "main thread" then means whichever thread built this object.
            _dispatcher = System.Windows.Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
        }

        public bool IsMainThread => _dispatcher.CheckAccess();

        public void InvokeOnMainThread(Action action)
        {
            // Runs inline instead of queueing when already on the dispatcher thread.
            if (IsMainThread)
            {
                action();
            }
            else
            {
                _dispatcher.Invoke(action);
            }
        }

        public async Task InvokeOnMainThreadAsync(Action action)
        {
            if (IsMainThread)
            {
                // On the main thread the action finishes before the returned task does.
                action();
            }
            else
            {
                await _dispatcher.InvokeAsync(action);
            }
        }

        public T InvokeOnMainThread<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                return func();
            }
            return _dispatcher.Invoke(func);
        }

        public async Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            if (IsMainThread)
            {
                return func();
            }
            return await _dispatcher.InvokeAsync(func);
        }

        public void ShutdownApplication()
        {
            if (IsMainThread)
                System.Windows.Application.Current.Shutdown();
            else
                _dispatcher.Invoke(() => System.Windows.Application.Current.Shutdown());
        }

        public bool? ShowDialog(object dialog)
        {
            // Only Window instances are accepted; anything else, including null, throws
            // ArgumentException.
            if(dialog is Window window)
            {
                if(IsMainThread)
                    return window.ShowDialog();
                else
                    return _dispatcher.Invoke(() => window.ShowDialog());
            }
            throw new ArgumentException("Dialog must be a Window instance for WPF platform.");
            
        }

        public CrosPlatformMessageBoxResult ShowMessageBox(string message, string caption = null, CrossPlatfromMessageBoxButton button = CrossPlatfromMessageBoxButton.OK)
        {
            if (IsMainThread)
            {
                // The casts rely on the cross-platform button and result enums sharing numeric
                // values with WPF's; a null caption becomes an empty title.
                var result = System.Windows.MessageBox.Show(message, caption ?? string.Empty, (System.Windows.MessageBoxButton)button);
                return (CrosPlatformMessageBoxResult)result;
            }
            else
            {
                var result = _dispatcher.Invoke(() => System.Windows.MessageBox.Show(message, caption ?? string.Empty, (System.Windows.MessageBoxButton)button));
                return (CrosPlatformMessageBoxResult)result;
            }

        }

        /// <summary>
        /// Returns the dialog unshown, typed as object, so it can be handed to ShowDialog.
        /// </summary>
        public object CapturarEtiquetaDialog(CapturarEtiquetaInfo etiquetaInfo)
        {
            var dialog = new CapturarEtiquetaDialog(etiquetaInfo);
            return dialog;
        }
    }
}
