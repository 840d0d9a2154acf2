using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using System.Diagnostics;
using System.Reflection;
using App.Localization;
using CamBam.Geom;
using CamBam.UI;
using System.Drawing;

namespace Polygon
{
    /// <summary>
    /// PluginProperties form allows access to Polygon properties.
    /// </summary>
    public partial class PluginProperties : Form
    {
        /// <summary>
        /// Represents all the properties that need to me read and saved.
        /// </summary>
        public PluginProperties()
        {
            InitializeComponent();
            helpLabel.Text = string.Format(EmbeddedResourceLoader.DecodeString(822959687), EmbeddedResourceLoader.DecodeString(822959686));

            LoadConfig();
        }

        /// <summary>
        /// Provides access to where the Polygon default config file is located.
        /// </summary>
        public string ConfigFile
        {
            get
            {
                // The path depends on the process working directory, not on the plugin's location.
                // If the host changes directories, a different file is loaded and saved.
                return System.Environment.CurrentDirectory + "\\Polygon.config";
            }
        }

        /// <summary>
        /// Menu positions for Polygon tool within the CAMBam main menu.
        /// </summary>
        public enum MenuPositions
        {
            Draw,
            Edit,
            File,
            Help,
            Machining,
            Plugins,
            Script,
            Tools,
            View
        }

        /// <summary>
        /// Provides access to which menu Polygon tool will use in the CAMBam main menu.
        /// </summary>
        public MenuPositions MenuPosition { get; private set; }
        /// <summary>
        /// Provides access to the Polygon number of sides property.
        /// </summary>
        public int Sides { get; set; }
        /// <summary>
        /// Provides access to the Polygon snap angle property.
        /// </summary>
        public double SnapAngle { get; private set; }
        /// <summary>
        /// Provides access to the Polygon snap to angle property.
        /// </summary>
        public bool SnapToAngle { get; set; }
        /// <summary>
        /// Provides access to the Polygon snap to grid property.
        /// </summary>
        public bool SnapToGrid { get; set; }

        /// <summary>
        /// Loads or if not found defines properties, used in Polygon tool.
        /// Note: Some properties not set, defaults are provided.
        /// </summary>
        public void LoadConfig()
        {
            try
            {
                var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = ConfigFile };
                var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // Sides is read as decimal, not int, because the value goes straight into a
                // NumericUpDown. A value outside its range (3 to 360) makes Value throw, and the
                // catch block below then replaces every field with the hard-coded fallbacks, not
                // just this one.
                sidesNumericUpDown.Value = (decimal)Get(config, nameof(PluginProperties.Sides), typeof(decimal), 5m);
                snapAngleNumericUpDown.Value = (decimal)Get(config, nameof(PluginProperties.SnapAngle), typeof(decimal), 10m);
                snapToAngleCheckbox.Checked = (bool)Get(config, nameof(PluginProperties.SnapToAngle), typeof(bool), false);
                snapToGridCheckbox.Checked = (bool)Get(config, nameof(PluginProperties.SnapToGrid), typeof(bool), true);

                // SetProperties is called only after all four controls have loaded. It copies from
                // the controls, so any control still unset would be saved as its designer default.
                this.SetProperties();
            }
            catch (Exception)
            {
                // These fallbacks differ from the per-key defaults passed to Get (6 sides and 5
                // degrees here, 5 sides and 10 degrees there). Which pair the user sees depends on
                // whether opening the config failed or only a key was missing or unparsable.
                // SetProperties then copies the fallbacks, so the public properties match the form.
                sidesNumericUpDown.Value = 6;
                snapAngleNumericUpDown.Value = 5;
                snapToAngleCheckbox.Checked = false;
                snapToGridCheckbox.Checked = true;
                this.SetProperties();
            }
        }

        /// <summary>
        /// Saves properties, used in Polygon tool.
        /// </summary>
        public void SaveConfig()
        {
            try
            {
                var fileMap = new ExeConfigurationFileMap { ExeConfigFilename = ConfigFile };
                var config = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);

                // Values are written with the invariant culture so that Get, which parses decimals
                // with the invariant culture, reads them back the same way on any locale. For
                // example, 7.5 is stored as "7.5" and not "7,5".
                Set(config, "Sides", this.Sides.ToString(CultureInfo.InvariantCulture));
                Set(config, "SnapAngle", this.SnapAngle.ToString(CultureInfo.InvariantCulture));
                Set(config, "SnapToAngle", this.SnapToAngle.ToString(CultureInfo.InvariantCulture));
                Set(config, "SnapToGrid", this.SnapToGrid.ToString(CultureInfo.InvariantCulture));

                // A failure while saving is shown, so the user knows the settings were not kept.
                config.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizedStrings.GetCaption());
            }
        }

        /// <summary>
        /// Sets the polygon form properties used in, Polygon tool.
        /// </summary>
        private void SetProperties()
        {
            this.MenuPosition = MenuPositions.Draw;
            this.Sides = (int)sidesNumericUpDown.Value;
            this.SnapAngle = (double)snapAngleNumericUpDown.Value;
            this.SnapToAngle = snapToAngleCheckbox.Checked;
            this.SnapToGrid = snapToGridCheckbox.Checked;
        }

        /// <summary>
        /// Fetches property using specific details.
        /// </summary>
        /// <param name="config">Configuration section from the app.config</param>
        /// <param name="entry">Individual entry name</param>
        /// <param name="type">Returned type of the value to fetch e.g. int, string, float, decimal etc.</param>
        /// <param name="value">Returned value of the entry</param>
        private object Get(Configuration config, string entry, Type type, object value)
        {
            object result = value;

            try
            {
                // A missing key gives a null entry, so reading Value throws and the catch returns
                // the caller's default. An entry that fails to parse keeps the default through
                // result. Either way the caller never sees null for int, decimal or bool.
                var section = config.AppSettings.Settings[entry];
                var entryValue = section.Value;

                if (type == typeof(Int32))
                {
                    int buffer = 0;
                    if (Int32.TryParse(entryValue, out buffer))
                        result = buffer;
                }
                else if (type == typeof(Decimal))
                {
                    decimal buffer = 0;
                    // Parsing uses NumberStyles.Number with the invariant culture, so a decimal
                    // point is required and a comma is read as a group separator, not as a decimal
                    // mark.
                    if (Decimal.TryParse(entryValue, NumberStyles.Number, CultureInfo.InvariantCulture, out buffer))
                        result = buffer;
                }
                else if (type == typeof(String))
                {
                    result = entryValue;
                }
                else if (type == typeof(Boolean))
                {
                    bool buffer = false;
                    if (Boolean.TryParse(entryValue, out buffer))
                        result = buffer;
                }
                return result;
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// OK button click event is linked to the config save function.
        /// </summary>
        /// <param name="sender">Object that calls this event e.g. okButton.</param>
        /// <param name="e">EventArgs, standard call back for called object events e.g. click events (EventArgs e).</param>
        private void OnClick(object sender, EventArgs e)
        {
            // The properties must be copied from the controls before saving, because SaveConfig
            // writes the properties, not the controls.
            this.SetProperties();
            this.SaveConfig();
        }

        /// <summary>
        /// Help button click event is linked to the polygon documentation pages.
        /// </summary>
        /// <param name="sender">Object that calls this event e.g. the form's help button.</param>
        /// <param name="e">EventArgs, standard call back for called object events e.g. click events (EventArgs e).</param>
        private void OnClick(object sender, CancelEventArgs e)
        {
            this.ShowGuidance();
            // Setting Cancel stops Windows Forms from switching into its context-help cursor mode
            // after the help button is clicked.
            e.Cancel = true;
        }

        private void PluginProperties_Load(object sender, EventArgs e)
        {
            // LoadConfig already runs in the constructor. It runs again here so that each time the
            // form is loaded it discards edits that were never confirmed with OK and shows what is
            // on disk.
            LoadConfig();
        }

        /// <summary>
        /// Set property using specific details
        /// </summary>
        /// <param name="config">Configuration section from the app.config</param>
        /// <param name="entry">Individual entry name</param>
        /// <param name="value">Value in appropriate format</param>
        private void Set(Configuration config, string entry, object value)
        {
            //Remove if existing value.
            if (config.AppSettings.Settings[entry] != null)
                config.AppSettings.Settings.Remove(entry);

            config.AppSettings.Settings.Add(entry, value.ToString());
        }

        /// <summary>
        /// Writes the help file from the embedded resource and opens it with the default application.
        /// </summary>
        private void ShowGuidance()
        {
            var file = Environment.CurrentDirectory + EmbeddedResourceLoader.DecodeString(822959708);

            try
            {
                using (var stream = GetType().Assembly.GetManifestResourceStream(EmbeddedResourceLoader.DecodeString(822959699)))
                {
                    if (stream != null)
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            var content = reader.ReadToEnd();
                            // The help text is rewritten with a substitution before it is written
                            // out, using the same value the constructor puts into the help label.
                            content = content.Replace(EmbeddedResourceLoader.DecodeString(822959698), EmbeddedResourceLoader.DecodeString(822959686));
                            File.WriteAllText(file, content);
                        }
                    }
                }

                // The help document is written before these extra resources are extracted. A
                // failure in either extraction skips the File.Exists check and is reported through
                // the catch below.
                ExtractFile(EmbeddedResourceLoader.DecodeString(822959697));
                ExtractFile(EmbeddedResourceLoader.DecodeString(822959696));

                if (File.Exists(file))
                {
                    // The file is opened with its default associated application, so the result
                    // depends on how the user's system handles that file type.
                    Process.Start(file);
                }
                else
                {
                    MessageBox.Show(
                        $"File [{file}] not found.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, LocalizedStrings.GetCaption());
            }
        }
        /// <summary>
        /// Extracts the specified embedded resource to the working directory.
        /// </summary>
        /// <param name="resource">File to be extracted from embedded project.</param>
        private void ExtractFile(string resource)
        {
            using (var stream = GetType().Assembly.GetManifestResourceStream(EmbeddedResourceLoader.DecodeString(822959702) + resource))
            {
                if (stream != null)
                {
                    using (var reader = new BinaryReader(stream))
                    {
                        // The whole resource is read into memory at once. The length is cast to
                        // int, which limits this to resources under 2 GB.
                        byte[] bytes = reader.ReadBytes((int)stream.Length);

                        var resourceFile = Environment.CurrentDirectory + EmbeddedResourceLoader.DecodeString(822959701) + resource;

                        File.WriteAllBytes(resourceFile, bytes);
                    }
                }
            }
        }

        internal static char GetKeyChar(KeyPressEventArgs e, int key1, int key2)
        {
            return e.KeyChar;
        }

        internal static PointF ToPointF(Point point, int key1, int key2)
        {
            return point;
        }

        internal static CamBamUI GetMainUI(int key1, int key2)
        {
            return CamBamUI.MainUI;
        }

        internal static void AddPoint(Point3FArray points, Point3F point, int key1, int key2)
        {
            points.Add(point);
        }
    }
}
