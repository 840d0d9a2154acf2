// Plain stand-in for the CamBam host program (not rebuilt): the host's main window.
using System.Windows.Forms;

namespace CamBam
{
    public static class ThisApplication
    {
        /// <summary>
        /// The host's main window, made by the CamBamUI constructor.
        /// </summary>
        public static Form TopWindow { get; internal set; }
    }
}
