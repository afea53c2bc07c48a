// Stand-in for the host IDE: loads the add-in, shows its settings in a grid and disposes it when the window closes.
using System.Windows.Forms;
using AssetsPackager;
using PluginCore;

namespace Host
{
    static class Program
    {
        static void Main()
        {
            IPlugin plugin = new PluginMain();
            plugin.Initialize();
            Form form = new Form();
            form.Text = "AssetsPackager";
            form.ClientSize = new System.Drawing.Size(480, 560);
            form.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = plugin.Settings });
            form.FormClosed += delegate { plugin.Dispose(); };
            Application.Run(form);
        }
    }
}
