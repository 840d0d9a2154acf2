/*
 * Drives the polygon-drawing plug-in through its host UI. A single PluginHost fixture runs
 * InitPlugin once inside a new temporary working directory, and every PluginTests test shares its
 * CamBamUI. The tests check the two Draw-menu items and the toolbar buttons, draw triangles
 * through the edit mode's mouse and key handlers, toggle the snapping options, and save settings
 * from the dialog. Settings persist from one PluginProperties instance to the next, so tests can
 * observe each other's saved values. Parallelization is turned off for the whole assembly, so
 * tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Localization;
using CamBam;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Polygon.Tests
{
    /// <summary>
    /// The plug-in loaded once into the CamBam stand-in, as the example host does, with its
    /// Polygon.config in a fresh working directory.
    /// </summary>
    public class PluginHost
    {
        public readonly CamBamUI ui;

        public PluginHost()
        {
            // Environment.CurrentDirectory is process-wide, so every later test in the run,
            // including the nesting tests, works in this folder.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            ui = new CamBamUI();
            Polygon.InitPlugin(ui);
        }
    }

    public class PluginTests : IClassFixture<PluginHost>
    {
        private readonly CamBamUI ui;

        public PluginTests(PluginHost host)
        {
            ui = host.ui;
        }

        private ToolStripItem DrawMenuItem(int fromEnd)
        {
            ToolStripItemCollection items = ui.Menus.mnuDraw.DropDownItems;
            // InitPlugin appends its items to the end of the Draw menu. Counting from the end, 1
            // is the settings item and 2 is the Polygon draw item.
            return items[items.Count - fromEnd];
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            // Each event is a single click with a wheel delta of 0.
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        [Fact]
        public void InitPlugin_PutsItemsAtEndOfDrawMenu_AndButtonsWhenMainWindowLoads()
        {
            ToolStripMenuItem drawItem = Assert.IsType<ToolStripMenuItem>(DrawMenuItem(2));
            ToolStripMenuItem settingsItem = Assert.IsType<ToolStripMenuItem>(DrawMenuItem(1));
            Assert.Equal("Polygon", drawItem.Text);
            Assert.Equal(Keys.Alt | Keys.P, drawItem.ShortcutKeys);
            Assert.Equal(Keys.Control | Keys.Alt | Keys.P, settingsItem.ShortcutKeys);
            Assert.NotNull(drawItem.Image);

            ToolStripContainer container = ThisApplication.TopWindow.Controls.OfType<ToolStripContainer>().First();
            EntityToolStrip strip = container.TopToolStripPanel.Controls.OfType<EntityToolStrip>().First();
            // The toolbar buttons are not present until the main window has loaded.
            Assert.Empty(strip.Items);
            ThisApplication.TopWindow.Show();
            // Showing the window and pumping the message queue lets its load handling add the
            // buttons. The window is then hidden again.
            Application.DoEvents();
            ThisApplication.TopWindow.Hide();

            Assert.Equal(2, strip.Items.Count);
            Assert.Equal("Polygon Settings", strip.Items[0].Text);
            Assert.Equal("Draw a regular polygon", strip.Items[1].ToolTipText);
        }

        [Fact]
        public void DrawItem_ThenCentreAndCornerClicks_AddClosedRegularPolygon()
        {
            DrawMenuItem(2).PerformClick();
            CADView view = (CADView)ui.ActiveView;
            EditMode mode = Assert.IsType<PolygonEditMode>(view.ActiveEditMode);
            // '<' lowers the sides to 3 and no further.
            for (int i = 0; i < 400; i++) mode.OnKeyPress(view, new KeyPressEventArgs('<'));

            // The second time the corner is clicked with no move after the centre, as a
            // double-click does.
            foreach (bool move in new[] { true, false })
            {
                mode.OnMouseUp(view, Mouse(MouseButtons.Left, 100, 200));
                if (move) mode.OnMouseMove(view, Mouse(MouseButtons.None, 130, 240));
                // The corner lies 30 and 40 pixels from the centre, 50 pixels in all. The radius
                // check below expects 50 drawing units, so it holds only if this view maps one
                // pixel to one unit.
                mode.OnMouseUp(view, Mouse(MouseButtons.Left, 130, 240));

                Polyline polyline = Assert.IsType<Polyline>(ui.CADFileTree.CADFile.Entities.Last());
                Assert.True(polyline.Closed);
                Assert.Equal(3, polyline.Points.Count);
                Point3F centre = view.ScreenToDrawing(new System.Drawing.PointF(100, 200));
                foreach (Point3F point in polyline.Points)
                {
                    Assert.Equal(50d, Math.Sqrt(Math.Pow(point.X - centre.X, 2) + Math.Pow(point.Y - centre.Y, 2)), 6);
                }
            }
            // The lowered side count was saved, so a fresh instance reads back 3.
            Assert.Equal(3, new PluginProperties().Sides);

            // The Escape character ends the edit mode.
            mode.OnKeyPress(view, new KeyPressEventArgs('\u001b'));
            Assert.Null(view.ActiveEditMode);
        }

        [Fact]
        public void EditModeKeys_ToggleSnappingAndSave_AndMiddleReleaseCancels()
        {
            DrawMenuItem(2).PerformClick();
            CADView view = (CADView)ui.ActiveView;
            EditMode mode = view.ActiveEditMode;
            // The current values are read first, because saved settings carry over from the other
            // tests.
            bool snapToAngle = new PluginProperties().SnapToAngle, snapToGrid = new PluginProperties().SnapToGrid;

            mode.OnKeyPress(view, new KeyPressEventArgs('a'));
            mode.OnKeyPress(view, new KeyPressEventArgs('G'));
            // Each key press saves at once, as a fresh instance shows by reading the flipped
            // values.
            PluginProperties saved = new PluginProperties();
            Assert.Equal(!snapToAngle, saved.SnapToAngle);
            Assert.Equal(!snapToGrid, saved.SnapToGrid);

            mode.OnMouseUp(view, Mouse(MouseButtons.Middle, 10, 10));
            Assert.Null(view.ActiveEditMode);
        }

        [Fact]
        public void SettingsSavedByOk_AreReadBack()
        {
            PluginProperties dialog = new PluginProperties();
            dialog.Show();
            // The values are set on the dialog's private controls; 22.5 checks that a fractional
            // snap angle survives the save.
            Field<NumericUpDown>(dialog, "sidesNumericUpDown").Value = 7;
            Field<NumericUpDown>(dialog, "snapAngleNumericUpDown").Value = 22.5m;
            Field<CheckBox>(dialog, "snapToAngleCheckbox").Checked = true;
            Field<CheckBox>(dialog, "snapToGridCheckbox").Checked = false;
            // Clicking OK commits the values, and a new PluginProperties then reads them back.
            Field<Button>(dialog, "okButton").PerformClick();
            dialog.Close();

            PluginProperties again = new PluginProperties();
            Assert.Equal(7, again.Sides);
            Assert.Equal(22.5, again.SnapAngle);
            Assert.True(again.SnapToAngle);
            Assert.False(again.SnapToGrid);
        }
    }
}
