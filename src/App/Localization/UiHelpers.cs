/*
 * Forwards each call straight to one WinForms, .NET or CamBam member, such as menus, controls,
 * streams, geometry or the 3D display, and returns its result unchanged. Every method takes two
 * extra int arguments. Only SetControlLabel reads them, to choose which property it writes; the
 * rest ignore them. Because the class has an explicit static constructor, the resolver setup runs
 * before the first call to any member.
 */
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace App.Localization {
	internal sealed class UiHelpers {
		static UiHelpers() {
			Polygon.EmbeddedResourceLoader.InitializeResolver();
		}

		internal static ToolStripItemCollection GetDropDownItems(ToolStripDropDownItem item, int key1, int key2) {
			return item.DropDownItems;
		}

		internal static void InsertItem(ToolStripItemCollection items, int index, ToolStripItem item, int key1, int key2) {
			items.Insert(index, item);
		}

		internal static void SetControlLabel(Control control, string value, int key1, int key2) {
			// XOR of the two ints picks the property: key1 = 1 and key2 = 3 give 2, so Name is
			// set; any other result sets Text.
			if ((key2 ^ key1) == 2) {
				control.Name = value;
			} else {
				control.Text = value;
			}
		}

		internal static Type ResolveType(RuntimeTypeHandle handle, int key1, int key2) {
			return Type.GetTypeFromHandle(handle);
		}

		internal static void ConfirmEditMode(EditMode mode, int key1, int key2) {
			mode.ReturnOK();
		}

		internal static ToolStripPanel GetTopToolStripPanel(ToolStripContainer container, int key1, int key2) {
			return container.TopToolStripPanel;
		}

		internal static ToolStripItemCollection GetToolStripItems(ToolStrip toolStrip, int key1, int key2) {
			return toolStrip.Items;
		}

		internal static AppDomain GetCurrentDomain(int key1, int key2) {
			return AppDomain.CurrentDomain;
		}

		internal static Point3F GetPointAt(Point3FArray points, int index, int key1, int key2) {
			return points[index];
		}

		internal static Stream OpenResourceStream(Assembly assembly, string name, int key1, int key2) {
			// Returns null when the assembly has no resource with that exact name, so callers must
			// check before reading.
			return assembly.GetManifestResourceStream(name);
		}

		internal static void AddPolylinePoint(Polyline polyline, Point3F point, int key1, int key2) {
			polyline.Add(point);
		}

		/// <summary>
		/// The explicit cast truncates toward zero (3.9 gives 3, -3.9 gives -3) and throws
		/// OverflowException outside the int range.
		/// </summary>
		internal static int ConvertDecimalToInt(decimal value, int key1, int key2) {
			return (int)value;
		}

		internal static void WriteBytes(Stream stream, byte[] buffer, int offset, int count, int key1, int key2) {
			stream.Write(buffer, offset, count);
		}

		internal static void AddEntity(CADFile file, Entity entity, int key1, int key2) {
			file.Add(entity);
		}

		internal static void DrawPointOnDisplay(Display3D display, Point3F point, float size, int key1, int key2) {
			display.DrawPoint(point, size);
		}

		internal static void DrawLinesOnDisplay(Display3D display, Point3FArray points, int key1, int key2) {
			display.DrawLines(points);
		}

		/// <summary>
		/// Arguments go to Atan2 as y then x; the result is in radians within [-π, π], so y = 1, x
		/// = -1 gives about 2.356.
		/// </summary>
		internal static double ComputeAngle(double y, double x, int key1, int key2) {
			return Math.Atan2(y, x);
		}

		internal static string ReplaceText(string text, string oldValue, string newValue, int key1, int key2) {
			return text.Replace(oldValue, newValue);
		}

		internal static void SaveTextFile(string path, string contents, int key1, int key2) {
			// Creates the file or overwrites any existing contents.
			File.WriteAllText(path, contents);
		}

		internal static void SuspendControlLayout(Control control, int key1, int key2) {
			// Layout stays suspended until ResumeLayout is called on the same control.
			control.SuspendLayout();
		}

		internal static void SetAutoSize(Control control, bool autoSize, int key1, int key2) {
			control.AutoSize = autoSize;
		}

		internal static void AttachClickHandler(Control control, EventHandler handler, int key1, int key2) {
			// Handlers accumulate, so attaching the same handler twice runs it twice per click.
			control.Click += handler;
		}
	}
}
