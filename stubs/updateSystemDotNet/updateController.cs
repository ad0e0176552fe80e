// Stand-in for the vendor's update library (updateSystemDotNet), which no registry serves and whose
// update server can't be reached here. It keeps the settings the wizard gives it; a check always
// finds no update, so the wizard closes its splash and goes on.
using System.ComponentModel;
using System.Windows.Forms;

namespace updateSystemDotNet
{
    public enum Languages { English, German }

    public class releaseFilter
    {
        public bool checkForAlpha { get; set; }
        public bool checkForBeta { get; set; }
        public bool checkForFinal { get; set; }
    }

    public class releaseInfo
    {
        public string Version { get; set; }
    }

    public class updateController : Component
    {
        public bool alwaysRaiseUpdateFoundEvent { get; set; }
        public string applicationLocation { get; set; }
        public bool autoCloseHostApplication { get; set; }
        public bool autoCloseUpdateInstaller { get; set; }
        public bool autoCopyCommandlineArguments { get; set; }
        public Languages Language { get; set; }
        public string projectId { get; set; }
        public string proxyPassword { get; set; }
        public string proxyUrl { get; set; }
        public string proxyUsername { get; set; }
        public string publicKey { get; set; }
        public releaseFilter releaseFilter { get; } = new releaseFilter();
        public releaseInfo releaseInfo { get; } = new releaseInfo();
        public bool requestElevation { get; set; }
        public bool restartApplication { get; set; }
        public bool retrieveHostVersion { get; set; }
        public string updateUrl { get; set; }

        /// <summary>No update server answers here, so there is never an update.</summary>
        public bool checkForUpdates()
        {
            return false;
        }

        public void updateInteractive(Form owner)
        {
        }
    }
}
