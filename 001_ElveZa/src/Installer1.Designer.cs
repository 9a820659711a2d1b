using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace ElveZa
{
    [RunInstaller(true)]
    public class Installer1 : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;

        public Installer1()
        {
            InitializeComponent();

            ServiceInstaller serviceInstaller = new ServiceInstaller();
            ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();

            serviceInstaller.ServiceName = "ACQUITY AAO Service";
            serviceInstaller.DisplayName = "ACQUITY AAO Service";
            Installers.Add(serviceInstaller);

            processInstaller.Account = ServiceAccount.LocalSystem;
            processInstaller.Password = null;
            processInstaller.Username = null;
            Installers.Add(processInstaller);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
