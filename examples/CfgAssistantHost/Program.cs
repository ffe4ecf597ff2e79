using System;
using System.ComponentModel.Composition.Hosting;
using System.Windows.Forms;
using CfgAssistant.CALDEVIK;
using CfgAssistentContract;

namespace CfgAssistantHost
{
    /// <summary>
    /// Does the configuration assistant's part and no more. With no argument it loads the plug-ins with
    /// MEF; with `page NAME` it shows a new PropertyNAME in a PropertyGrid.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            if (args.Length == 2 && args[0] == "page") ShowPage(args[1]);
            else LoadPlugins();
        }

        private static void LoadPlugins()
        {
            // The plug-in's assembly is copied beside this program by the project reference.
            var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory, "*.exe"));
            foreach (var extension in container.GetExportedValues<ICfgAssistantExtension>())
            {
                Console.WriteLine($"{extension.Title} {extension.Version}: {extension.Description} ({extension.AuthorName})");
                extension.Applay(LoadConfig.GetConnectionString());
            }

            // Applay opens the plug-in's window; the host runs until it closes.
            if (Application.OpenForms.Count > 0) Application.Run(Application.OpenForms[0]);
        }

        private static void ShowPage(string name)
        {
            var type = typeof(PropertySorter).Assembly.GetType("CfgAssistant.CALDEVIK.Property" + name, true, true);
            var page = type == typeof(PropertySmtpServer) ? SybaseAdapter.GetSmtpServerInfo() : Activator.CreateInstance(type);
            var form = new Form { Text = type.Name, Width = 600, Height = 500 };
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, PropertySort = PropertySort.Categorized, SelectedObject = page });
            if (page is PropertySmtpServer smtp) form.FormClosed += (sender, e) => SybaseAdapter.SaveSmtpServerParams(ref smtp);
            Application.Run(form);
        }
    }
}
