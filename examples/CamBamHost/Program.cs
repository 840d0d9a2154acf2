// Example host: plays the CamBam host's part with the stand-in in stubs/CamBam. It creates the
// host's UI, loads the Polygon plug-in into it and runs the main window.
using System;
using System.Windows.Forms;
using CamBam;
using CamBam.UI;

static class Program
{
    [STAThread]
    static void Main()
    {
        CamBamUI ui = new CamBamUI();
        Polygon.Polygon.InitPlugin(ui);
        Application.Run(ThisApplication.TopWindow);
    }
}
