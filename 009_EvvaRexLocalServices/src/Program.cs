namespace EvvaRex.LocalServices;

using System.ServiceProcess;

	static class Program
	{
		/// <summary>
		/// Punto de entrada principal para la aplicación.
		/// </summary>
		static void Main()
		{
			// Registers the single service and blocks until the service controller stops it.
			ServiceBase[] ServicesToRun;
			ServicesToRun = new ServiceBase[]
			{
				new LocalServices()
			};
			ServiceBase.Run(ServicesToRun);
		}


	}
