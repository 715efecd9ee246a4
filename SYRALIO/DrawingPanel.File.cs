/*
 * Writes the drawing to XML through a DataSet and reads such a file back into the panel's
 * collections. Each object kind has a main table whose Index column is the object's position in
 * its collection. Info tables, and PolygonPoints for polygon vertices, refer back to it by the
 * same Index, and Load groups those side rows by Index before rebuilding each object. Every column
 * is text: AddRow formats the values, and the readers Str, Flt, Int, Bool, Clr and Enm turn them
 * back, treating anything missing as empty. GetContents serialises the same DataSet, so any column
 * added to CreateDataSet also changes that comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace SYRALIO
{
	public partial class DrawingPanel
	{
		/// <summary>
		/// Invariant formatting means 1.5 is written and parsed as "1.5", never "1,5", whatever the
		/// machine's locale.
		/// </summary>
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

		#region 保存

		/// <summary>
		/// 図面(ジョブ情報、基準線、点、線、多角形、矩形、文字列)をXMLファイル(DataSet "DrawingPanel")に保存する。
		/// 数値は InvariantCulture、色は ARGB の整数、列挙値は名前で書く
		/// </summary>
		public void Save(string fileName)
		{
			// WriteXml with only a file name writes data without a schema, so Load's ReadXml
			// infers the tables and columns from the elements.
			using (DataSet ds = CreateDataSet()) ds.WriteXml(fileName);
		}

		/// <summary>
		/// 図面の内容を表す文字列(変更の有無の判定用)
		/// </summary>
		private string GetContents()
		{
			using (DataSet ds = CreateDataSet())
			using (System.IO.StringWriter sw = new System.IO.StringWriter())
			{
				ds.WriteXml(sw);
				return sw.ToString();
			}
		}

		private DataSet CreateDataSet()
		{
			DataSet ds = new DataSet("DrawingPanel");
			{
				// The product name recorded here is what Load compares when checkApplicationName
				// is true.
				AddTable(ds, "SystemInfo", "Key", "Value").Rows.Add("ApplicationName", Application.ProductName);
				DataTable t = AddTable(ds, "JobInfo", "Key", "Value");
				// Keys and values are written as text, so Load restores them as strings whatever
				// their original type.
				foreach (DictionaryEntry de in m_JobInfo) t.Rows.Add(Convert.ToString(de.Key), Convert.ToString(de.Value));

				// Base lines keep only the basic line attributes. The thickness, fill, end-shape
				// and hatching columns exist only in the Line table.
				t = AddTable(ds, "BaseLine", "Index", "SX", "SY", "EX", "EY", "Name", "Color", "LineWidth", "LineStyle", "Layer", "Tag", "ShowName", "Locked");
				DataTable ti = AddTable(ds, "BaseLineInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_BaseLines.Count; i++)
				{
					LineObject l = m_BaseLines[i];
					AddRow(t, i, l.Sx, l.Sy, l.Ex, l.Ey, l.Name, l.Color, l.Width, l.Style, l.Layer, l.Tag, l.ShowName, l.Locked);
					// The Info rows carry the same Index i as the main row, and this is how Load
					// attaches them to the right object.
					AddInfo(ti, i, l.Info);
				}

				t = AddTable(ds, "Point", "Index", "X", "Y", "Angle", "Location", "Shape", "Width", "Height", "Color", "LineWidth", "LineStyle", "IsFill", "Layer", "Tag", "Name");
				ti = AddTable(ds, "PointInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_Points.Count; i++)
				{
					PointObject o = m_Points[i];
					// Width and Height hold the symbol size and LineWidth holds the outline width.
					// These column names differ from the property names, so Load must use the same
					// column names.
					AddRow(t, i, o.X, o.Y, o.Angle, o.Location, o.Shape, o.Size.Width, o.Size.Height, o.Color, o.Width, o.Style, o.IsFill, o.Layer, o.Tag, o.Name);
					AddInfo(ti, i, o.Info);
				}

				t = AddTable(ds, "Line", "Index", "SX", "SY", "EX", "EY", "Name", "Color", "LineWidth", "LineStyle", "Layer", "Location", "Thickness", "IsFill", "FillColor",
					"ExtLeftTopLength", "ExtRightBottomLength", "StartShape", "EndShape", "StartWidth", "StartHeight", "EndWidth", "EndHeight", "StartColor", "EndColor",
					"StartFill", "EndFill", "StartLineWidth", "EndLineWidth", "Tag", "IsHatching", "HatchingStyle", "HatchingForeColor", "ShowName", "Locked");
				ti = AddTable(ds, "LineInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_Lines.Count; i++)
				{
					LineObject l = m_Lines[i];
					AddRow(t, i, l.Sx, l.Sy, l.Ex, l.Ey, l.Name, l.Color, l.Width, l.Style, l.Layer, l.Location, l.Thickness, l.IsFill, l.FillColor,
						l.ExtLeftTopLength, l.ExtRightBottomLength, l.StartShape, l.EndShape, l.StartSize.Width, l.StartSize.Height, l.EndSize.Width, l.EndSize.Height, l.StartColor, l.EndColor,
						l.StartFill, l.EndFill, l.StartWidth, l.EndWidth, l.Tag, l.IsHatching, l.HatchingStyle, l.HatchingForeColor, l.ShowName, l.Locked);
					AddInfo(ti, i, l.Info);
				}

				t = AddTable(ds, "Polygon", "Index", "Color", "LineWidth", "LineStyle", "Layer", "Tag", "Name", "ShowCrossLine", "CrossColor", "CrossWidth", "CrossStyle");
				// There is one row per vertex, with PointIndex giving its order. Load sorts by it,
				// so the row order in the file does not matter.
				DataTable tp = AddTable(ds, "PolygonPoints", "Index", "PointIndex", "X", "Y");
				ti = AddTable(ds, "PolygonInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_Polygons.Count; i++)
				{
					PolygonObject o = m_Polygons[i];
					AddRow(t, i, o.Color, o.Width, o.Style, o.Layer, o.Tag, o.Name, o.ShowCrossLine, o.CrossColor, o.CrossWidth, o.CrossStyle);
					for (int j = 0; j < o.Points.Length; j++) AddRow(tp, i, j, o.Points[j].X, o.Points[j].Y);
					AddInfo(ti, i, o.Info);
				}

				t = AddTable(ds, "Rectangle", "Index", "X", "Y", "Width", "Height", "Color", "LineWidth", "LineStyle", "Layer", "Tag", "Name", "ShowCrossLine", "CrossColor", "CrossWidth", "CrossStyle");
				ti = AddTable(ds, "RectangleInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_Rectangles.Count; i++)
				{
					RectangleObject o = m_Rectangles[i];
					// The rectangle is stored by its LeftBottom corner and its size.
					AddRow(t, i, o.LeftBottom.X, o.LeftBottom.Y, o.Size.Width, o.Size.Height, o.Color, o.Width, o.Style, o.Layer, o.Tag, o.Name, o.ShowCrossLine, o.CrossColor, o.CrossWidth, o.CrossStyle);
					AddInfo(ti, i, o.Info);
				}

				t = AddTable(ds, "String", "Index", "Text", "X", "Y", "Angle", "FontName", "FontSize", "FontStyle", "Color", "Layer", "Tag", "Name");
				ti = AddTable(ds, "StringInfo", "Index", "Key", "Value");
				for (int i = 0; i < m_Strings.Count; i++)
				{
					StringObject o = m_Strings[i];
					// A string without its own font is saved with the collection's font, so after
					// loading it has an explicit font with the same name, size and style.
					Font f = o.Font ?? m_Strings.Font;
					AddRow(t, i, o.Text, o.Point.X, o.Point.Y, o.Angle, f.Name, f.Size, f.Style, o.Color, o.Layer, o.Tag, o.Name);
					AddInfo(ti, i, o.Info);
				}
			}
			return ds;
		}

		private static DataTable AddTable(DataSet ds, string name, params string[] columns)
		{
			DataTable t = ds.Tables.Add(name);
			// Every column is a string column, so all formatting is decided by AddRow and the
			// readers.
			foreach (string c in columns) t.Columns.Add(c, typeof(string));
			return t;
		}

		private static void AddRow(DataTable t, params object[] values)
		{
			object[] row = new object[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				object v = values[i];
				// Floats use round-trip format, so float.Parse reads back the same value. Colours
				// become a signed ARGB integer (opaque black is -16777216). Everything else goes
				// through Convert.ToString, which writes enums by name, bools as "True" or
				// "False", and null as an empty string.
				if (v is float f) row[i] = f.ToString("R", Inv);
				else if (v is Color c) row[i] = c.ToArgb().ToString(Inv);
				else row[i] = Convert.ToString(v, Inv);
			}
			t.Rows.Add(row);
		}

		private static void AddInfo(DataTable t, int index, InfoTable info)
		{
			// The owner index is written first on each row and ties the row to its object.
			foreach (DictionaryEntry de in info) t.Rows.Add(index.ToString(Inv), Convert.ToString(de.Key), Convert.ToString(de.Value));
		}

		#endregion

		#region 読込

		/// <summary>
		/// Saveで保存した図面を読み込む(選択とジョブ情報も置き換える)
		/// </summary>
		/// <param name="fileName">ファイル名</param>
		/// <param name="append">trueなら今の図面を消さずに追加する</param>
		/// <param name="checkApplicationName">trueなら別のアプリケーションで保存したファイルを拒否する</param>
		public void Load(string fileName, bool append, bool checkApplicationName)
		{
			using (DataSet ds = new DataSet("DrawingPanel"))
			{
				// ReadXml infers tables and columns from the file, so anything absent there is
				// simply missing, and the readers below treat that as empty.
				ds.ReadXml(fileName);
				// A file without the SystemInfo table is refused before anything in the panel is
				// cleared.
				if (!ds.Tables.Contains("SystemInfo")) throw new ArgumentException("ﾃﾞｰﾀの形式が異なります。");
				// Only a row whose Key is ApplicationName is compared, so a file without such a
				// row passes the check.
				if (checkApplicationName)
					foreach (DataRow r in ds.Tables["SystemInfo"].Rows)
						if (Str(r, "Key") == "ApplicationName" && Str(r, "Value") != Application.ProductName)
							throw new ArgumentException("別のｱﾌﾟﾘｹｰｼｮﾝのﾃﾞｰﾀです。");
				if (!append)
				{
					// Clearing happens only after the format checks pass. With append true, the
					// loaded objects go after the existing ones and job entries are merged in
					// through Set.
					ClearAll(false);
					m_JobInfo.Clear();
				}
				foreach (DataRow r in Rows(ds, "JobInfo")) m_JobInfo.Set(Str(r, "Key"), Str(r, "Value"));

				// Each Info table is grouped once and then looked up by Index for every main row.
				Dictionary<string, List<DataRow>> info = Group(ds, "BaseLineInfo");
				foreach (DataRow r in Rows(ds, "BaseLine"))
				{
					LineObject l = new LineObject(new PointF(Flt(r, "SX"), Flt(r, "SY")), new PointF(Flt(r, "EX"), Flt(r, "EY")), Str(r, "Name"),
						Clr(r, "Color"), Flt(r, "LineWidth"), Enm(r, "LineStyle", DashStyle.Solid), Str(r, "Layer"));
					l.Tag = Str(r, "Tag");
					l.ShowName = Bool(r, "ShowName");
					l.Locked = Bool(r, "Locked");
					SetInfo(l.Info, info, r);
					m_BaseLines.Add(l);
				}

				info = Group(ds, "PointInfo");
				foreach (DataRow r in Rows(ds, "Point"))
				{
					PointObject o = new PointObject(new PointF(Flt(r, "X"), Flt(r, "Y")), Flt(r, "Angle"), Str(r, "Name"), Enm(r, "Location", PointLocationEnum.Center),
						Enm(r, "Shape", PointShapeEnum.Circle), new SizeF(Flt(r, "Width"), Flt(r, "Height")), Clr(r, "Color"), Flt(r, "LineWidth"),
						Enm(r, "LineStyle", DashStyle.Solid), Bool(r, "IsFill"), Str(r, "Layer"));
					o.Tag = Str(r, "Tag");
					SetInfo(o.Info, info, r);
					m_Points.Add(o);
				}

				info = Group(ds, "LineInfo");
				foreach (DataRow r in Rows(ds, "Line"))
				{
					LineObject l = new LineObject(new PointF(Flt(r, "SX"), Flt(r, "SY")), new PointF(Flt(r, "EX"), Flt(r, "EY")), Str(r, "Name"),
						Clr(r, "Color"), Flt(r, "LineWidth"), Enm(r, "LineStyle", DashStyle.Solid), Str(r, "Layer"));
					l.Location = Enm(r, "Location", LineLocationEnum.Center);
					l.Thickness = Flt(r, "Thickness");
					l.IsFill = Bool(r, "IsFill");
					l.FillColor = Clr(r, "FillColor");
					l.ExtLeftTopLength = Flt(r, "ExtLeftTopLength");
					l.ExtRightBottomLength = Flt(r, "ExtRightBottomLength");
					l.StartShape = Enm(r, "StartShape", LineEndShapeEnum.None);
					l.EndShape = Enm(r, "EndShape", LineEndShapeEnum.None);
					l.StartSize = new SizeF(Flt(r, "StartWidth"), Flt(r, "StartHeight"));
					l.EndSize = new SizeF(Flt(r, "EndWidth"), Flt(r, "EndHeight"));
					l.StartColor = Clr(r, "StartColor");
					l.EndColor = Clr(r, "EndColor");
					l.StartFill = Bool(r, "StartFill");
					l.EndFill = Bool(r, "EndFill");
					l.StartWidth = Flt(r, "StartLineWidth");
					l.EndWidth = Flt(r, "EndLineWidth");
					l.Tag = Str(r, "Tag");
					l.IsHatching = Bool(r, "IsHatching");
					// If the column is missing or holds an unknown name, the value set by the
					// constructor is kept.
					l.HatchingStyle = Enm(r, "HatchingStyle", l.HatchingStyle);
					l.HatchingForeColor = Clr(r, "HatchingForeColor");
					l.ShowName = Bool(r, "ShowName");
					l.Locked = Bool(r, "Locked");
					SetInfo(l.Info, info, r);
					m_Lines.Add(l);
				}

				info = Group(ds, "PolygonInfo");
				Dictionary<string, List<DataRow>> points = Group(ds, "PolygonPoints");
				foreach (DataRow r in Rows(ds, "Polygon"))
				{
					List<DataRow> prs;
					// A polygon without vertex rows gets an empty vertex array.
					if (!points.TryGetValue(Str(r, "Index"), out prs)) prs = new List<DataRow>();
					// PointIndex is sorted as a number, so 10 comes after 9, which a text sort
					// would not do.
					prs.Sort((a, b) => Int(a, "PointIndex").CompareTo(Int(b, "PointIndex")));
					PointF[] pts = prs.ConvertAll(p => new PointF(Flt(p, "X"), Flt(p, "Y"))).ToArray();
					PolygonObject o = new PolygonObject(pts, Str(r, "Name"), Clr(r, "Color"), Flt(r, "LineWidth"), Enm(r, "LineStyle", DashStyle.Solid), Str(r, "Layer"));
					o.Tag = Str(r, "Tag");
					o.ShowCrossLine = Bool(r, "ShowCrossLine");
					o.CrossColor = Clr(r, "CrossColor");
					o.CrossWidth = Flt(r, "CrossWidth");
					o.CrossStyle = Enm(r, "CrossStyle", DashStyle.Solid);
					SetInfo(o.Info, info, r);
					m_Polygons.Add(o);
				}

				info = Group(ds, "RectangleInfo");
				foreach (DataRow r in Rows(ds, "Rectangle"))
				{
					RectangleObject o = new RectangleObject(new PointF(Flt(r, "X"), Flt(r, "Y")), new SizeF(Flt(r, "Width"), Flt(r, "Height")), Str(r, "Name"),
						Clr(r, "Color"), Flt(r, "LineWidth"), Enm(r, "LineStyle", DashStyle.Solid), Str(r, "Layer"));
					o.Tag = Str(r, "Tag");
					o.ShowCrossLine = Bool(r, "ShowCrossLine");
					o.CrossColor = Clr(r, "CrossColor");
					o.CrossWidth = Flt(r, "CrossWidth");
					o.CrossStyle = Enm(r, "CrossStyle", DashStyle.Solid);
					SetInfo(o.Info, info, r);
					m_Rectangles.Add(o);
				}

				info = Group(ds, "StringInfo");
				foreach (DataRow r in Rows(ds, "String"))
				{
					Font f = m_Strings.Font;
					// An empty FontName falls back to the collection's font. FontStyle is parsed
					// by name, so a combined value such as "Bold, Italic" is restored.
					if (Str(r, "FontName") != string.Empty)
						f = new Font(Str(r, "FontName"), Flt(r, "FontSize"), Enm(r, "FontStyle", FontStyle.Regular));
					StringObject o = new StringObject(Str(r, "Text"), new PointF(Flt(r, "X"), Flt(r, "Y")), Flt(r, "Angle"), f, Clr(r, "Color"), Str(r, "Layer"));
					o.Tag = Str(r, "Tag");
					o.Name = Str(r, "Name");
					SetInfo(o.Info, info, r);
					m_Strings.Add(o);
				}
			}
			Invalidate();
		}

		private static DataRowCollection Rows(DataSet ds, string table)
		{
			// A missing table yields the rows of a new empty table, so the caller's loop runs zero
			// times.
			return ds.Tables.Contains(table) ? ds.Tables[table].Rows : new DataTable().Rows;
		}

		/// <summary>
		/// 表の行をIndex列の値で分ける
		/// </summary>
		private static Dictionary<string, List<DataRow>> Group(DataSet ds, string table)
		{
			Dictionary<string, List<DataRow>> d = new Dictionary<string, List<DataRow>>();
			foreach (DataRow r in Rows(ds, table))
			{
				// Keys are the Index text exactly as read, so they match Str(owner, "Index") for
				// the owning row.
				string key = Str(r, "Index");
				if (!d.ContainsKey(key)) d[key] = new List<DataRow>();
				d[key].Add(r);
			}
			return d;
		}

		private static void SetInfo(InfoTable info, Dictionary<string, List<DataRow>> rows, DataRow owner)
		{
			List<DataRow> list;
			// An object with no Info rows keeps its Info table as it was created.
			if (rows.TryGetValue(Str(owner, "Index"), out list))
				foreach (DataRow r in list) info.Set(Str(r, "Key"), Str(r, "Value"));
		}

		/// <summary>
		/// 列の値(列が無いか空なら空文字列)
		/// </summary>
		private static string Str(DataRow r, string column)
		{
			// A missing column and DBNull both give an empty string, which the other readers turn
			// into their defaults.
			return r.Table.Columns.Contains(column) && r[column] != DBNull.Value ? r[column].ToString() : string.Empty;
		}

		private static float Flt(DataRow r, string column)
		{
			string s = Str(r, column);
			// Empty text gives 0. Any other text must be an invariant-culture number, or
			// float.Parse throws.
			return s == string.Empty ? 0f : float.Parse(s, Inv);
		}

		private static int Int(DataRow r, string column)
		{
			string s = Str(r, column);
			return s == string.Empty ? 0 : int.Parse(s, Inv);
		}

		private static bool Bool(DataRow r, string column)
		{
			// Only "true" in any letter case gives true, which matches the "True" that
			// Convert.ToString writes. Empty or any other text gives false.
			return Str(r, column).Equals("true", StringComparison.OrdinalIgnoreCase);
		}

		private static Color Clr(DataRow r, string column)
		{
			string s = Str(r, column);
			// Empty text gives black. Otherwise the integer is taken as ARGB, so alpha is restored
			// too.
			return s == string.Empty ? Color.Black : Color.FromArgb(int.Parse(s, Inv));
		}

		private static T Enm<T>(DataRow r, string column, T defaultValue) where T : struct
		{
			T v;
			// Enum.TryParse accepts the name that Save wrote. An empty or unknown value returns
			// the caller's default.
			return Enum.TryParse(Str(r, column), out v) ? v : defaultValue;
		}

		#endregion
	}
}
