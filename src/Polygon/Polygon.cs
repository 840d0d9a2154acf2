/*
 * Registers a polygon-drawing plugin with the CamBam host. The static constructor builds two menu
 * items once. InitPlugin attaches their click handlers, appends them to a host menu chosen from
 * the saved settings, and waits for the main window to load before adding two toolbar buttons. All
 * these entry points share one PluginProperties instance, so the settings dialog and each new
 * PolygonEditMode see the same values. InitPlugin must run before any click, because the handlers
 * and GetMenu read the ui field it sets.
 */
using App.Localization;
using CamBam;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
namespace Polygon
{
    public class Polygon
    {
        /// <summary>
        /// One settings object passed to every PolygonEditMode and shown by every settings button
        /// or menu item.
        /// </summary>
        private static readonly PluginProperties properties;
        private static readonly ToolStripMenuItem drawMenuItem;
        private static readonly ToolStripMenuItem settingsMenuItem;
        /// <summary>
        /// Assigned only in InitPlugin; GetMenu and every click handler dereference it.
        /// </summary>
        private static CamBamUI ui;

        static Polygon()
        {
            properties = new PluginProperties();

            drawMenuItem = new ToolStripMenuItem();
            drawMenuItem.Text = LocalizedStrings.PolygonMenuText();
            // Alt+P starts drawing, while the settings item below uses Ctrl+Alt+P.
            drawMenuItem.ShortcutKeys = Keys.P | Keys.Alt;
            drawMenuItem.ShowShortcutKeys = true;
            drawMenuItem.Image = LocalizedStrings.PolygonImage();

            settingsMenuItem = new ToolStripMenuItem();
            settingsMenuItem.Text = LocalizedStrings.SettingsMenuText();
            settingsMenuItem.ShortcutKeys = Keys.P | Keys.Control | Keys.Alt;
            settingsMenuItem.ShowShortcutKeys = true;
            settingsMenuItem.Image = LocalizedStrings.SettingsImage();
        }

        public static void InitPlugin(CamBamUI theInterface)
        {
            ToolStripMenuItem item;
            ui = theInterface;
            // Each click gives the active view a fresh edit mode bound to the shared properties.
            drawMenuItem.Click += delegate(object sender, EventArgs e) {
                ui.ActiveView.SetEditMode(new PolygonEditMode(ui, properties));
            };
            // Inserting at Count appends the item to the end of the chosen menu.
            item = GetMenu(properties.MenuPosition);
            item.DropDownItems.Insert(item.DropDownItems.Count, drawMenuItem);
            settingsMenuItem.Click += delegate(object sender, EventArgs e) {
                properties.ShowDialog();
            };
            // MenuPosition is read again here, so a later change in the dialog only takes effect
            // the next time InitPlugin runs.
            item = GetMenu(properties.MenuPosition);
            item.DropDownItems.Insert(item.DropDownItems.Count, settingsMenuItem);
            // The toolbar buttons are added on the Load event rather than immediately.
            ThisApplication.TopWindow.Load += delegate
            {
                ToolStripItem toolItem;
                foreach (Control current in ThisApplication.TopWindow.Controls)
                {
                    // Only the first ToolStripContainer is searched, because the break below runs
                    // whether or not an EntityToolStrip was found in it.
                    ToolStripContainer container = current as ToolStripContainer;
                    if (container != null)
                    {
                        foreach (Control panelControl in container.TopToolStripPanel.Controls)
                        {
                            if (panelControl is EntityToolStrip)
                            {
                                EntityToolStrip strip = panelControl as EntityToolStrip;
                                toolItem = strip.Items.Add(LocalizedStrings.SettingsImage());
                                toolItem.Click += delegate(object sender, EventArgs e)
                                {
                                    properties.ShowDialog();
                                };
                                toolItem.Text = LocalizedStrings.SettingsButtonText();
                                toolItem = strip.Items.Add(LocalizedStrings.PolygonImage());
                                toolItem.Click += delegate(object sender, EventArgs e)
                                {
                                    ui.ActiveView.SetEditMode(new PolygonEditMode(ui, properties));
                                };
                                toolItem.ToolTipText = LocalizedStrings.PolygonToolTip();
                                // Stops after the first EntityToolStrip, so the buttons are added
                                // only once.
                                break;
                            }
                        }
                        break;
                    }
                }
            };
        }

        /// <summary>
        /// Maps the configured enum value to the matching host menu.
        /// </summary>
        private static ToolStripMenuItem GetMenu(PluginProperties.MenuPositions position)
        {
            switch (position)
            {
                case PluginProperties.MenuPositions.View:
                    return ui.Menus.mnuView;

                case PluginProperties.MenuPositions.Edit:
                    return ui.Menus.mnuEdit;

                case PluginProperties.MenuPositions.Draw:
                    return ui.Menus.mnuDraw;

                case PluginProperties.MenuPositions.Tools:
                    return ui.Menus.mnuTools;

                case PluginProperties.MenuPositions.Plugins:
                    return ui.Menus.mnuPlugins;

                case PluginProperties.MenuPositions.Machining:
                    return ui.Menus.mnuMachining;

                case PluginProperties.MenuPositions.Script:
                    return ui.Menus.mnuScript;

                case PluginProperties.MenuPositions.File:
                    return ui.Menus.mnuFile;

                case PluginProperties.MenuPositions.Help:
                    return ui.Menus.mnuHelp;
            }
            // Any value not listed above falls back to the Draw menu.
            return ui.Menus.mnuDraw;
        }

    }
}
