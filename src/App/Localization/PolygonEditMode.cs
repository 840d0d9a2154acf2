/*
 * Implements an interactive CAD edit mode that draws a regular polygon from two left clicks: the
 * first fixes the centre and the second fixes a vertex that sets the radius and rotation. Mouse
 * moves update currentPoint, which is snapped to the minor grid step when grid snapping is on, and
 * rebuild the preview vertices that OnPaint draws. Key presses toggle angle and grid snapping or
 * change the side count, then save the settings and rebuild the preview. On the second click the
 * preview vertices become a closed polyline that is added to the drawing and selected, and the
 * point list is emptied for the next polygon. The static helpers at the end forward to framework
 * or CamBam members. Only two of them read their trailing integer pair, using it to choose a case.
 */
#pragma warning disable
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using Polygon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Security.Policy;
using System.Windows.Forms;

namespace App.Localization;

internal sealed class PolygonEditMode : EditMode
    {
        static PolygonEditMode()
            {
            // Runs once, before the first instance is built or any static member is used.
            EmbeddedResourceLoader.InitializeResolver();
            }

        /// <summary>
        /// The base mode is given the view that is active when the mode is created.
        /// </summary>
        public PolygonEditMode(CamBamUI ui, PluginProperties properties) : base(GetActiveView(ui, 964, 1022))
            {
            this.ui = ui;
            this.properties = properties;
            // A step of 0 turns snapping off, because SnapPoint returns the point unchanged when
            // the step is not above double.Epsilon.
            gridStep = this.properties.SnapToGrid ? GetMinorGridScale(GetActiveView(this.ui, 251, 193).Grid, 258, 286) : 0d;
            points = new List<Point3F>();
            UpdatePrompt();
            }

        public override bool OnKeyPress(object sender, KeyPressEventArgs e)
            {
            bool changed = false;
            // Escape ends the mode through ConfirmEditMode. Keys with no case fall through with
            // changed still false.
            switch (PluginProperties.GetKeyChar(e, 920, 1009))
                {
                case '\u001b':
                UiHelpers.ConfirmEditMode(this, 6, 9);
                break;

                case 'A':
                case 'a':
                properties.SnapToAngle = !properties.SnapToAngle;
                changed = true;
                break;

                case 'G':
                case 'g':
                properties.SnapToGrid = !properties.SnapToGrid;
                // The grid step is read again on each toggle, so switching snapping back on picks
                // up the grid's current minor scale.
                gridStep = properties.SnapToGrid ? GetMinorGridScale(GetActiveView(ui, 114, 72).Grid, 159, 131) : 0d;
                changed = true;
                break;

                case '.':
                case '>':
                // The side count only moves one at a time and is held between 3 and 360 at both
                // ends.
                if (properties.Sides < 360)
                    {
                    properties.Sides++;
                    changed = true;
                    }
                break;

                case ',':
                case '<':
                if (properties.Sides > 3)
                    {
                    properties.Sides--;
                    changed = true;
                    }
                break;
                }

            // Settings are saved and the preview and prompt rebuilt only when a toggle or side
            // change actually happened.
            if (changed)
                {
                properties.SaveConfig();
                BuildPolygon();
                UpdatePrompt();
                }

            // The key is always passed on to the base mode, even when it was handled here.
            return base.OnKeyPress(sender, e);
            }

        private readonly CamBamUI ui;

        private readonly List<Point3F> points;

        private readonly PluginProperties properties;

        /// <summary>
        /// The last snapped cursor position in drawing units. OnPaint always draws it as a marker.
        /// </summary>
        private Point3F currentPoint = new Point3F(0d, 0d, 0d);

        /// <summary>
        /// Stays null until BuildPolygon runs with exactly one stored point, and is set back to
        /// null after each commit. When set it holds Sides + 1 vertices.
        /// </summary>
        private Point3FArray polygonPoints;

        /// <summary>
        /// The minor grid scale when grid snapping is on, otherwise 0.
        /// </summary>
        private double gridStep;

        public override bool OnMouseDown(object sender, MouseEventArgs e)
            {
            if (GetMouseButton(e, 64, 16) != MouseButtons.Left)
                {
                return base.OnMouseDown(sender, e);
                }

            // Pressing the button only moves the marker. Points are stored on release.
            this.currentPoint = SnapPoint(gridStep, _ActiveView.ScreenToDrawing(PluginProperties.ToPointF(LocalizedStrings.GetMouseLocation(e, 77, 111), 449, 463)));
            _ActiveView.RefreshView(true);
            return true;
            }

        public override bool OnMouseMove(object sender, MouseEventArgs e)
            {
            this.currentPoint = SnapPoint(gridStep, _ActiveView.ScreenToDrawing(PluginProperties.ToPointF(LocalizedStrings.GetMouseLocation(e, 159, 189), 658, 668)));
            // BuildPolygon returns at once unless exactly one point is stored, so the preview
            // follows the cursor only between the two clicks.
            BuildPolygon();
            this._ActiveView.RefreshView(true);
            return base.OnMouseMove(sender, e);
            }

        public override bool OnMouseUp(object sender, MouseEventArgs e)
            {
            if (GetMouseButton(e, 76, 28) == MouseButtons.Left)
                {
                Point3F point = SnapPoint(this.gridStep, this._ActiveView.ScreenToDrawing(PluginProperties.ToPointF(LocalizedStrings.GetMouseLocation(e, 137, 171), 5, 11)));
                // The first stored point is the centre and the second is the corner that sets the
                // radius and rotation. The preview is built from the clicked point first, so a
                // corner clicked with no mouse movement after the centre still has its vertices.
                this.currentPoint = point;
                BuildPolygon();
                this.points.Add(point);
                UpdatePrompt();
                // A second stored point commits the polygon. After one point, the code only waits
                // for the corner.
                if (this.points.Count == 2)
                    {
                    Polyline polyline = new Polyline();
                    // Only the first Sides vertices are copied, which leaves out the repeated
                    // closing point. The polyline is then marked closed instead.
                    for (int polPtIndex = 0; polPtIndex < this.properties.Sides; polPtIndex++)
                        {
                        UiHelpers.AddPolylinePoint(polyline, UiHelpers.GetPointAt(polygonPoints, polPtIndex, 410, 511), 110, 68);
                        }

                    LocalizedStrings.SetPolylineClosed(polyline, true, 82, 29);
                    // The polyline goes into the CAD file reached through the main UI's file tree.
                    UiHelpers.AddEntity(LocalizedStrings.GetCadFile(LocalizedStrings.GetFileTree(PluginProperties.GetMainUI(409, 437), 284, 288), 996, 968), polyline, 140, 241);
                    CamBamUI.MainUI.ActiveView.Select(polyline);
                    // Clearing both fields returns the mode to its first-click state and stops
                    // OnPaint from drawing the old preview.
                    this.polygonPoints = null;
                    this.points.Clear();
                    this.UpdatePrompt();
                    }

                this._ActiveView.RefreshView(true);
                return true;
                }
            else
                {
                // A middle-button release cancels the mode.
                if (e.Button == MouseButtons.Middle)
                    {
                    this.ReturnCancel();
                    }
                }
            return base.OnMouseUp(sender, e);
            }

        public override void OnPaint(ICADView view, Display3D display)
            {
            base.OnPaint(view, display);
            display.LineColor = GetHighlightColor(844, 859);
            // polygonPoints is only non-null while one point is stored, so points[0] is the centre
            // here.
            if (polygonPoints != null)
                {
                UiHelpers.DrawPointOnDisplay(display, points[0], 2f, 252, 136);
                UiHelpers.DrawLinesOnDisplay(display, polygonPoints, 437, 403);
                }

            display.DrawPoint(currentPoint, 2f);
            }

        private static Point3F SnapPoint(double step, Point3F point)
            {
            // The cast truncates toward zero, so half a step is added in the direction given by
            // GetSign before dividing, which rounds to the nearest multiple. With step 0.5 and
            // +0.25 added, X = 1.3 gives 1.55 / 0.5 = 3.1, which truncates to 3 and yields 1.5. Z
            // is left at its default.
            if (EmbeddedResourceLoader.ApplyMathFunction(step, 7, 31) > double.Epsilon)
                return new Point3F
                {
                    X = (int)((point.X + step / 2d * EmbeddedResourceLoader.GetSign(point.X, 1009, 959)) / step) * step,
                    Y = (int)((point.Y + step / 2d * EmbeddedResourceLoader.GetSign(point.Y, 782, 832)) / step) * step
                };

            return point;
            }

        private void UpdatePrompt()
            {
            string text = string.Empty;
            // The same two decoded strings serve as the on and off labels for both snap settings.
            string angleSnapText = properties.SnapToAngle ? EmbeddedResourceLoader.DecodeString(822959690) : EmbeddedResourceLoader.DecodeString(822959691);
            string gridSnapText = properties.SnapToGrid ? EmbeddedResourceLoader.DecodeString(822959690) : EmbeddedResourceLoader.DecodeString(822959691);
            // With two points the text stays empty. That only happens on the call just before the
            // commit, and the list is cleared and the prompt rebuilt right after.
            switch (points.Count)
                {
                case 0:
                text = EmbeddedResourceLoader.DecodeString(822959689);
                break;

                case 1:
                text = EmbeddedResourceLoader.DecodeString(822959688);
                break;
                }

            // The decoded format receives, in order, the click instruction, the side count and the
            // angle and grid snap labels.
            string prompt = LocalizedStrings.FormatString(EmbeddedResourceLoader.DecodeString(822959695), new object[]
            {
                    text,
                    properties.Sides,
                    angleSnapText,
                    gridSnapText
            }, 618, 637);
            SetPrompt(this, prompt, 420, 453);
            _ActiveView.RefreshView(true);
            }

        private void BuildPolygon()
            {
            // Only the stage between centre and corner has a preview to build.
            if (points.Count != 1)
                {
                return;
                }

            Point3F center = points[0];
            double dx = currentPoint.X - center.X;
            double dy = currentPoint.Y - center.Y;
            double radius = EmbeddedResourceLoader.ApplyMathFunction(dx * dx + dy * dy, 759, 750);
            // A corner placed on the centre gives a radius of 0.0001 instead of a zero radius.
            if (radius < double.Epsilon)
                {
                radius = 0.0001;
                }

            // Each vertex is one equal share of a full turn. For example, 6 sides gives π/3.
            double angleStep = 2 * Math.PI / properties.Sides;
            // The start angle is computed from dy and dx, so the first vertex lies toward the
            // cursor.
            double angle = UiHelpers.ComputeAngle(dy, dx, 340, 332);
            if (properties.SnapToAngle)
                {
                // Radians are converted to degrees.
                double degrees = angle / (Math.PI / 180);
                // Negative angles are shifted into 0–360 so the truncation below rounds the same
                // way on both sides of zero.
                if (degrees < 0d)
                    {
                    degrees += 360d;
                    }

                degrees += properties.SnapAngle / 2d;
                // Adding half the snap angle and truncating rounds to the nearest multiple. With
                // SnapAngle 15, 37° becomes 44.5, which gives 2 and so 30°, while 38° becomes
                // 45.5, which gives 3 and so 45°.
                degrees = (int)(degrees / properties.SnapAngle) * properties.SnapAngle;
                angle = degrees * (Math.PI / 180);
                }

            polygonPoints = new Point3FArray();
            // The loop uses <= so that Sides + 1 points are made, and the last one returns to the
            // first for the drawn outline. On commit only the first Sides points are copied.
            for (int index = 0; index <= properties.Sides; index++)
                {
                // X and Y each take a different function of the same running angle, scaled by the
                // radius and offset by the centre.
                Point3F point = new Point3F(radius * EmbeddedResourceLoader.ApplyMathFunction(angle, 410, 384) + points[0].X, radius * EmbeddedResourceLoader.ApplyMathFunction(angle, 250, 225) + points[0].Y, 0d);
                PluginProperties.AddPoint(polygonPoints, point, 86, 91);
                angle += angleStep;
                }
            }

            /// <summary>
            /// Like most helpers below, this ignores its two integer arguments.
            /// </summary>
            internal static ICADView GetActiveView(CamBamUI ui, int key1, int key2)
            {
                return ui.ActiveView;
            }

            internal static void AddClickHandler(ToolStripItem item, EventHandler handler, int key1, int key2)
            {
                item.Click += handler;
            }

            internal static bool IsSameReference(object first, object second, int key1, int key2)
            {
                return object.ReferenceEquals(first, second);
            }

            internal static string FormatString(string format, object arg, int key1, int key2)
            {
                return string.Format(format, arg);
            }

            internal static DialogResult ShowDialogResult(Form form, int key1, int key2)
            {
                return form.ShowDialog();
            }

            /// <summary>
            /// The grid's minor scale becomes the snap step in the constructor and on the G toggle.
            /// </summary>
            internal static double GetMinorGridScale(DrawingGrid grid, int key1, int key2)
            {
                return grid.MinorScale;
            }

            internal static object GetResourceObject(ResourceManager manager, string name, CultureInfo culture, int key1, int key2)
            {
                return manager.GetObject(name, culture);
            }

            internal static MouseButtons GetMouseButton(MouseEventArgs e, int key1, int key2)
            {
                return e.Button;
            }

            internal static Configuration OpenExeConfiguration(ExeConfigurationFileMap fileMap, ConfigurationUserLevel userLevel, int key1, int key2)
            {
                return ConfigurationManager.OpenMappedExeConfiguration(fileMap, userLevel);
            }

            internal static void SetNumericValue(NumericUpDown control, decimal value, int key1, int key2)
            {
                // The XOR of the two integers picks the target. 0 sets Value, 1 sets Maximum and 2
                // sets Minimum, so 5 and 4 give 1 and set Maximum. Any other result changes
                // nothing.
                switch (key2 ^ key1)
                {
                case 1:
                    control.Maximum = value;
                    return;
                case 2:
                    control.Minimum = value;
                    return;
                case 0:
                    control.Value = value;
                    break;
                }
            }

            internal static void SetToolText(ToolStripItem item, string text, int key1, int key2)
            {
                // An XOR of 101 sets the item's text and 100 sets its tooltip. Any other result
                // leaves the item unchanged.
                switch (key2 ^ key1)
                {
                case 101:
                    item.Text = text;
                    return;
                case 100:
                    item.ToolTipText = text;
                    return;
                }
            }

            internal static void SetChecked(CheckBox checkBox, bool value, int key1, int key2)
            {
                checkBox.Checked = value;
            }

            internal static string ConcatStrings(object first, object second, int key1, int key2)
            {
                return string.Concat(first, second);
            }

            internal static void SetImage(ToolStripItem item, Image image, int key1, int key2)
            {
                item.Image = image;
            }

            internal static Assembly GetCurrentAssembly(int key1, int key2)
            {
                return Assembly.GetExecutingAssembly();
            }

            internal static int ReadByteValue(Stream stream, int key1, int key2)
            {
                return stream.ReadByte();
            }

            internal static int ReadBuffer(Stream stream, byte[] buffer, int offset, int count, int key1, int key2)
            {
                return stream.Read(buffer, offset, count);
            }

            internal static byte[] ToByteArray(MemoryStream stream, int key1, int key2)
            {
                return stream.ToArray();
            }

            internal static Evidence GetEvidence(Assembly assembly, int key1, int key2)
            {
                return assembly.Evidence;
            }

            internal static AppSettingsSection GetAppSettings(Configuration configuration, int key1, int key2)
            {
                return configuration.AppSettings;
            }

            internal static Color GetHighlightColor(int key1, int key2)
            {
                // A fixed colour, which OnPaint uses for the preview lines and markers.
                return Color.LawnGreen;
            }

            internal static bool StringEquals(string first, string second, int key1, int key2)
            {
                return first == second;
            }

            internal static void SetPrompt(EditMode mode, string prompt, int key1, int key2)
            {
                // UpdatePrompt shows its formatted status line through this setter.
                mode.Prompt = prompt;
            }

            internal static void SetCancel(CancelEventArgs e, bool cancel, int key1, int key2)
            {
                e.Cancel = cancel;
            }

            internal static string ReadAllText(TextReader reader, int key1, int key2)
            {
                return reader.ReadToEnd();
            }

            internal static byte[] ReadByteArray(BinaryReader reader, int count, int key1, int key2)
            {
                return reader.ReadBytes(count);
            }

            internal static void SetLocation(Control control, Point location, int key1, int key2)
            {
                control.Location = location;
            }
    }
