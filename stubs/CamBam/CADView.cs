// Plain stand-in for the CamBam host program (not rebuilt): the drawing view. One screen pixel is
// one drawing unit, with y up from the bottom edge.
using System.Drawing;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.Geom;

namespace CamBam.UI
{
    public class CADView : Control, ICADView
    {
        private readonly CADFile file;
        private readonly ToolStripStatusLabel status;
        private Entity selected;

        public CADView(CADFile file, ToolStripStatusLabel status)
        {
            this.file = file;
            this.status = status;
            BackColor = Color.Black;
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// The mode that receives this view's mouse and key events, or null.
        /// </summary>
        public EditMode ActiveEditMode { get; private set; }

        public DrawingGrid Grid { get; } = new DrawingGrid();

        public void SetEditMode(EditMode mode)
        {
            ActiveEditMode = mode;
            RefreshView(true);
        }

        public Point3F ScreenToDrawing(PointF point)
        {
            return new Point3F(point.X, ClientSize.Height - point.Y, 0d);
        }

        internal PointF DrawingToScreen(Point3F point)
        {
            return new PointF((float)point.X, (float)(ClientSize.Height - point.Y));
        }

        public void RefreshView(bool redraw)
        {
            status.Text = ActiveEditMode == null ? string.Empty : ActiveEditMode.Prompt;
            Invalidate();
        }

        public void Select(Entity entity)
        {
            selected = entity;
            RefreshView(true);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (ActiveEditMode != null) ActiveEditMode.OnMouseDown(this, e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (ActiveEditMode != null) ActiveEditMode.OnMouseMove(this, e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (ActiveEditMode != null) ActiveEditMode.OnMouseUp(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (ActiveEditMode != null) ActiveEditMode.OnKeyPress(this, e);
        }

        /// <summary>
        /// Paints the drawing's polylines, the selected one in yellow, then the active mode.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Entity entity in file.Entities)
            {
                Polyline polyline = entity as Polyline;
                if (polyline == null || polyline.Points.Count < 2) continue;
                PointF[] screen = polyline.Points.ConvertAll(DrawingToScreen).ToArray();
                using (Pen pen = new Pen(entity == selected ? Color.Yellow : Color.White))
                {
                    if (polyline.Closed) e.Graphics.DrawPolygon(pen, screen);
                    else e.Graphics.DrawLines(pen, screen);
                }
            }
            if (ActiveEditMode != null) ActiveEditMode.OnPaint(this, new Display3D(e.Graphics, this));
        }
    }
}
