// Plain stand-in for the CamBam host program (not rebuilt): its main window, menus, view and edit
// modes, with only the members the plug-in calls.
using System.Drawing;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;

namespace CamBam.UI
{
    public class CamBamUI
    {
        public static CamBamUI MainUI { get; private set; }

        public ICADView ActiveView { get; private set; }

        public Menus Menus { get; private set; }

        public CBFileTreeView CADFileTree { get; private set; }

        /// <summary>
        /// Builds the main window: a menu strip, a tool strip container whose top panel holds an
        /// EntityToolStrip, the drawing view and a status line that shows the active prompt.
        /// </summary>
        public CamBamUI()
        {
            MainUI = this;
            Menus = new Menus();
            CADFileTree = new CBFileTreeView();
            ToolStripStatusLabel status = new ToolStripStatusLabel();
            CADView view = new CADView(CADFileTree.CADFile, status) { Dock = DockStyle.Fill };
            ActiveView = view;

            ToolStripContainer container = new ToolStripContainer { Dock = DockStyle.Fill };
            container.TopToolStripPanel.Controls.Add(new EntityToolStrip { Stretch = true });
            container.ContentPanel.Controls.Add(view);
            MenuStrip menuStrip = new MenuStrip();
            menuStrip.Items.AddRange(new ToolStripItem[] { Menus.mnuFile, Menus.mnuEdit, Menus.mnuView, Menus.mnuDraw, Menus.mnuMachining, Menus.mnuTools, Menus.mnuScript, Menus.mnuPlugins, Menus.mnuHelp });
            StatusStrip statusStrip = new StatusStrip { MinimumSize = new Size(0, 22) };
            statusStrip.Items.Add(status);

            Form window = new Form { Text = "CamBam (stand-in)", ClientSize = new Size(800, 600) };
            window.Controls.Add(container);
            window.Controls.Add(statusStrip);
            window.Controls.Add(menuStrip);
            window.MainMenuStrip = menuStrip;
            ThisApplication.TopWindow = window;
        }
    }

    public class Menus
    {
        public ToolStripMenuItem mnuFile = new ToolStripMenuItem("&File");
        public ToolStripMenuItem mnuEdit = new ToolStripMenuItem("&Edit");
        public ToolStripMenuItem mnuView = new ToolStripMenuItem("&View");
        public ToolStripMenuItem mnuDraw = new ToolStripMenuItem("&Draw");
        public ToolStripMenuItem mnuTools = new ToolStripMenuItem("&Tools");
        public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("&Plugins");
        public ToolStripMenuItem mnuMachining = new ToolStripMenuItem("&Machining");
        public ToolStripMenuItem mnuScript = new ToolStripMenuItem("&Script");
        public ToolStripMenuItem mnuHelp = new ToolStripMenuItem("&Help");
    }

    public interface ICADView
    {
        DrawingGrid Grid { get; }

        void SetEditMode(EditMode mode);

        Point3F ScreenToDrawing(PointF point);

        void RefreshView(bool redraw);

        void Select(Entity entity);
    }

    /// <summary>
    /// A mode that takes the view's mouse and key events until it returns.
    /// </summary>
    public class EditMode
    {
        protected ICADView _ActiveView;

        public string Prompt { get; set; }

        public EditMode(ICADView view)
        {
            _ActiveView = view;
        }

        public virtual bool OnKeyPress(object sender, KeyPressEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseDown(object sender, MouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseMove(object sender, MouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseUp(object sender, MouseEventArgs e)
        {
            return false;
        }

        public virtual void OnPaint(ICADView view, Display3D display)
        {
        }

        public void ReturnOK()
        {
            _ActiveView.SetEditMode(null);
        }

        public void ReturnCancel()
        {
            _ActiveView.SetEditMode(null);
        }
    }

    /// <summary>
    /// Draws in drawing coordinates on the view being painted.
    /// </summary>
    public class Display3D
    {
        private readonly Graphics graphics;
        private readonly CADView view;

        public Color LineColor { get; set; } = Color.White;

        internal Display3D(Graphics graphics, CADView view)
        {
            this.graphics = graphics;
            this.view = view;
        }

        public void DrawPoint(Point3F point, float size)
        {
            PointF centre = view.DrawingToScreen(point);
            using (Pen pen = new Pen(LineColor))
            {
                graphics.DrawRectangle(pen, centre.X - size, centre.Y - size, 2 * size, 2 * size);
            }
        }

        public void DrawLines(Point3FArray points)
        {
            PointF[] screen = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                screen[i] = view.DrawingToScreen(points[i]);
            }
            if (screen.Length > 1)
            {
                using (Pen pen = new Pen(LineColor))
                {
                    graphics.DrawLines(pen, screen);
                }
            }
        }
    }

    public class DrawingGrid
    {
        public double MinorScale { get; set; } = 1d;
    }

    public class CBFileTreeView
    {
        public CADFile CADFile { get; } = new CADFile();
    }

    public class EntityToolStrip : ToolStrip
    {
    }
}
