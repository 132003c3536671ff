using System.ServiceProcess;

namespace PRIREVAN
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            ServiceBase[] servicesToRun;
            servicesToRun = new ServiceBase[] 
			{ 
				new PRIREVAN() 
			};
            // Blocks until the service stops; it must be launched by the Windows service control
            // manager, not run directly.
            ServiceBase.Run(servicesToRun);
        }
    }
}
