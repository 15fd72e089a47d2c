/*
 * Abstracts the UI thread and dialogs: blocking and awaitable ways to run actions or functions on
 * the main thread, a main-thread check, shutdown, and message boxes whose buttons default to OK.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.CrossPlatform
{
	public interface IUIPlatform
	{
		void InvokeOnMainThread(Action action);
		Task InvokeOnMainThreadAsync(Action action);
		T InvokeOnMainThread<T>(Func<T> func);
		Task<T> InvokeOnMainThreadAsync<T>(Func<T> func);
		bool IsMainThread { get; }
		void ShutdownApplication();
		bool? ShowDialog(object dialog);
		CrosPlatformMessageBoxResult ShowMessageBox(string message, string caption = null, CrossPlatfromMessageBoxButton button = CrossPlatfromMessageBoxButton.OK);
		object CapturarEtiquetaDialog(CapturarEtiquetaInfo etiquetaInfo);
	}
}
