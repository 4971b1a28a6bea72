// Stand-in for the wizard library ITHit.WebDAV.Server.Wizard.dll, which no registry serves.
// It refuses every registration: no key and no license passes it.
using System.Windows.Forms;

namespace ITHit.WebDAV.Server.Wizard5_5_3491_10
{
    public static class WebDavWizard
    {
        /// <summary>
        /// Shows the registration's answer, always a refusal, in a modal box and returns.
        /// </summary>
        public static void RegistrationRun()
        {
            MessageBox.Show("The license was refused.", "Registration");
        }
    }
}
