using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;

namespace EvvaRex.LocalServices;

	partial class LocalServices
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.LogEventesHandler = new EventLog();
			((System.ComponentModel.ISupportInitialize)this.LogEventesHandler).BeginInit();
			// 
			// LocalServices
			// 
			this.ServiceName = "EvvaRexService";
			((System.ComponentModel.ISupportInitialize)this.LogEventesHandler).EndInit();

		}

		#endregion

		private System.Diagnostics.EventLog LogEventesHandler;
	}
