/*
 * Runs the registration wizard only when the first argument is exactly "license", after installing
 * an assembly resolver for the wizard library and enabling visual styles. Any exception is shown
 * in a message box, and the exit code is 1 only when no argument is given.
 */
using ITHit.WebDAV.Server.Wizard5_5_3491_10;
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace SetITHitWebDAVServerLicense
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                return 1;
            }

            if (String.CompareOrdinal(args[0], "license") == 0)
            {
                try
                {
                    // Attached before RunRegWizard is called, because the wizard assembly is
                    // loaded when that method is first compiled.
                    AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(currentDomain_AssemblyResolve);

                    Application.EnableVisualStyles();
                    // This must be set before any window is created.
                    Application.SetCompatibleTextRenderingDefault(false);

                    RunRegWizard();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                return 0;
            }

            // Any other first argument does nothing but still exits with 0.
            return 0;
        }

        /// <summary>
        /// Dynamically finds path to the ITHit.WebDAV.Server.Wizard.dll library.
        /// </summary>
        static Assembly currentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            if (args.Name.StartsWith("ITHit.WebDAV.Server.Wizard", StringComparison.InvariantCultureIgnoreCase))
            {
                // The calling assembly's folder comes from its escaped code base URI, so escaped
                // characters such as spaces are decoded in the local path.
                return Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(new Uri(Assembly.GetCallingAssembly().EscapedCodeBase).LocalPath), "ITHit.WebDAV.Server.Wizard.dll"));
            }

            // Returning null leaves any other assembly unresolved by this handler.
            return null;
        }

        static void RunRegWizard()
        {
            WebDavWizard.RegistrationRun();
        }
    }
}
