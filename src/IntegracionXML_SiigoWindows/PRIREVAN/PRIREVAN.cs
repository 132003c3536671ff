/*
 * Runs as a Windows service that repeatedly performs a file-reading pass through LecturaXmlSiigo.
 * OnStart stores the culture and file-extension settings in static fields, then enables a
 * one-second timer. Each Elapsed call stops the timer, runs LeerArchivos, pauses, and restarts the
 * timer, so passes never overlap.
 */
using System.ServiceProcess;
using GARTALIO_BL;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Timers;

namespace PRIREVAN
{
    public class PRIREVAN : ServiceBase
    {
        private System.Timers.Timer _timer;
        private static string _cultura;

        private static string _extension;

        private System.ComponentModel.IContainer components;

        public PRIREVAN()
        {
            this.InitializeComponent();
        }
        protected override void OnStart(string[] args)
        {
            try
            {

                // If a setting is missing or the culture name is invalid, the exception is
                // swallowed and the timer still starts with whatever values were already assigned.
                _cultura = ConfigurationManager.AppSettings["Cultura"];
                _extension = ConfigurationManager.AppSettings["extensionABuscar"];

                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(_cultura);
                Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(_cultura);
            }
            catch
            {
            }

            //Crea un objeto con el tiempo cada que corre el proceso
            _timer = new System.Timers.Timer();
            // The interval is in milliseconds, so the first pass begins about one second after
            // start.
            _timer.Interval = 1000;
            
            //Inicia los componenetes para el proceso
            _timer.Elapsed += new ElapsedEventHandler(this.Proceso);
            _timer.Enabled = true;
        }
        protected override void OnStop()
        {
            Dispose(true);
        }
        #region progreso
        private void Proceso(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Detiene el timer mientras corre el proceso
            _timer.Stop();

            // A new reader is built on every tick and receives the culture name and extension read
            // at start.
            ClsIntegracionLectura Proceso = new LecturaXmlSiigo(_cultura, _extension);
            try
            {
                Proceso.LeerArchivos();
            }
            finally
            {
                // The timer was stopped on entry, so the gap between passes is this pause plus the
                // interval, about two seconds. Restarting inside finally keeps the loop alive even
                // when LeerArchivos throws.
                Thread.Sleep(1000);
                _timer.Start();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "PRIREVAN";
        }

    }
}
