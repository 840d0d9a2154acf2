namespace App.Localization {
    using System.Globalization;
    using System.Resources;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Reflection;
    using System.Configuration;
    using System.Security.Policy;
    using CamBam.CAD;
    using CamBam.UI;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal sealed class LocalizedStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal LocalizedStrings() { }

        static LocalizedStrings() {
            Polygon.EmbeddedResourceLoader.InitializeResolver();
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(
                        "App.Localization.LocalizedStrings",
                        typeof(LocalizedStrings).Assembly
                    );
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string PolygonMenuText() { return ResourceManager.GetString("PolygonMenuText", Culture); }
        internal static string SettingsMenuText() { return ResourceManager.GetString("SettingsMenuText", Culture); }
        internal static string SettingsButtonText() { return ResourceManager.GetString("SettingsButtonText", Culture); }
        internal static string PolygonToolTip() { return ResourceManager.GetString("PolygonToolTip", Culture); }
        internal static string GetCaption() { return ResourceManager.GetString("Caption", Culture); }
        internal static Image PolygonImage() { return (Image)PolygonEditMode.GetResourceObject(ResourceManager, "PolygonImage", Culture, 52, 61); }
        internal static Image SettingsImage() { return (Image)PolygonEditMode.GetResourceObject(ResourceManager, "SettingsImage", Culture, 73, 88); }

        internal static Control.ControlCollection GetControls(Control control, int key1, int key2) { return control.Controls; }
        internal static Point GetMouseLocation(MouseEventArgs e, int key1, int key2) { return e.Location; }
        internal static void SetPolylineClosed(Polyline poly, bool closed, int key1, int key2) { poly.Closed = closed; }
        internal static CBFileTreeView GetFileTree(CamBamUI ui, int key1, int key2) { return ui.CADFileTree; }
        internal static CADFile GetCadFile(CBFileTreeView tree, int key1, int key2) { return tree.CADFile; }
        internal static double ToDouble(decimal value, int key1, int key2) { return (double)value; }
        internal static Assembly LoadAssembly(byte[] rawAssembly, byte[] rawSymbolStore, Evidence securityEvidence, int key1, int key2)
        { return Assembly.Load(rawAssembly, rawSymbolStore, securityEvidence); }
        internal static string GetConfigValue(KeyValueConfigurationElement kvp, int key1, int key2) { return kvp.Value; }
        internal static string FormatString(string format, object[] values, int key1, int key2) { return string.Format(format, values); }
        internal static bool TryParseInt(string s, ref int val, int key1, int key2) { return int.TryParse(s, out val); }
        internal static string Concat(string namespaceName, string resourceName, int key1, int key2) { return namespaceName + resourceName; }
        internal static void SetControlSize(Control control, Size size, int key1, int key2) { control.Size = size; }
        internal static int GetLength(string s, int key1, int key2) { return s.Length; }
    }
}
