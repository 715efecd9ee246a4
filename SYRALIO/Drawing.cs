using System;
using System.Collections;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 図面クラス（DXF出力用の作図）
	/// </summary>
	/// <remarks>
	/// The Add methods only record what is to be drawn. Write builds the DXF records from them with
	/// the Scale and dimension settings this drawing has then, so the parts of a temporary drawing
	/// handed over by AddDrawing are scaled and numbered by the sheet they end up on.
	/// </remarks>
	public class Drawing : Dxf, IDisposable
	{
		#region メンバ変数
		/// <summary>
		/// Recorded items in call order.
		/// </summary>
		private ArrayList m_Items      = new ArrayList() ;
		private string    m_TextStyle  = "STANDARD" ;
		private float     m_TextHeight = 3f ;

		/// <summary>
		/// One recorded item: 'L' line, 'C' circle, 'A' arc, 'T' text or 'D' dimension.
		/// </summary>
		private class Item
		{
			public char Kind ;
			public string Layer , LineType , Text , Style ;
			public PointF[] Points ;
			public float Height , Angle , Radius , StartAngle , EndAngle , ExtRatio ;
			public DimensionSideEnum Side ;
			public DimensionTextLocationEnum Location ;
		}
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Drawing()
		{
			Initialize() ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// 文字スタイルプロパティ
		/// </summary>
		public string TextStyle
		{
			get{ return m_TextStyle ;}
			set{ m_TextStyle = value ;}
		}

		/// <summary>
		/// 文字高さプロパティ（用紙上の高さ）
		/// </summary>
		public float TextHeight
		{
			get{ return m_TextHeight ;}
			set{ m_TextHeight = value ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// 線分を追加
		/// </summary>
		public void AddLine(string layer , string lineType , PointF point1 , PointF point2)
		{
			m_Items.Add(new Item{ Kind = 'L' , Layer = layer , LineType = lineType , Points = new PointF[]{ point1 , point2 } }) ;
		}

		/// <summary>
		/// 円を追加
		/// </summary>
		public void AddCircle(string layer , string lineType , PointF center , float radius)
		{
			m_Items.Add(new Item{ Kind = 'C' , Layer = layer , LineType = lineType , Points = new PointF[]{ center } , Radius = radius }) ;
		}

		/// <summary>
		/// 円弧を追加
		/// </summary>
		public void AddArc(string layer , string lineType , PointF center , float radius , float startAngle , float endAngle)
		{
			m_Items.Add(new Item{ Kind = 'A' , Layer = layer , LineType = lineType , Points = new PointF[]{ center } , Radius = radius , StartAngle = startAngle , EndAngle = endAngle }) ;
		}

		/// <summary>
		/// 文字を追加
		/// </summary>
		public void AddText(string layer , string text , float height , PointF point , string style , float angle)
		{
			// height is a paper height and point the lower left of the text; angle in degrees.
			m_Items.Add(new Item{ Kind = 'T' , Layer = layer , Text = text , Height = height , Points = new PointF[]{ point } , Style = style , Angle = angle }) ;
		}

		/// <summary>
		/// 寸法線を追加
		/// </summary>
		public void AddDimension(string layer , DimensionSideEnum side , float extRatio , PointF point1 , PointF point2 , string text , string textStyle , float textHeight , DimensionTextLocationEnum textLocation)
		{
			m_Items.Add(new Item{ Kind = 'D' , Layer = layer , Side = side , ExtRatio = extRatio , Points = new PointF[]{ point1 , point2 } ,
				Text = text , Style = textStyle , Height = textHeight , Location = textLocation }) ;
		}

		/// <summary>
		/// 矩形を追加
		/// </summary>
		public void AddRectangle(string layer , string lineType , PointF origin , SizeF size , RectangleDiagonalEnum diagonal , string diagonalLineType)
		{
			// origin is the upper left corner: the rectangle runs size.Width to the right and
			// size.Height downwards (towards -Y).
			PointF[] points = { origin , new PointF(origin.X + size.Width , origin.Y) ,
				new PointF(origin.X + size.Width , origin.Y - size.Height) , new PointF(origin.X , origin.Y - size.Height) } ;
			AddPolygon(layer , lineType , points , diagonal , diagonalLineType) ;
		}

		/// <summary>
		/// 多角形を追加
		/// </summary>
		public void AddPolygon(string layer , string lineType , PointF[] points , RectangleDiagonalEnum diagonal , string diagonalLineType)
		{
			// The outline is closed back to the first point. A diagonal joins the vertices lying
			// furthest towards two opposite corners: UpDown and NW_SE run from upper left to lower
			// right, RightUpDownLeft and LeftDownRightUp from upper right to lower left, Both draws
			// the two and None neither. An empty diagonalLineType draws them with lineType.
			for(int i=0 ; i<points.Length ; i++)
			{
				AddLine(layer , lineType , points[i] , points[(i+1) % points.Length]) ;
			}
			if(diagonalLineType == string.Empty) diagonalLineType = lineType ;
			bool nwse = (diagonal == RectangleDiagonalEnum.Both || diagonal == RectangleDiagonalEnum.UpDown || diagonal == RectangleDiagonalEnum.NW_SE) ;
			bool nesw = (diagonal == RectangleDiagonalEnum.Both || diagonal == RectangleDiagonalEnum.RightUpDownLeft || diagonal == RectangleDiagonalEnum.LeftDownRightUp) ;
			if(nwse) AddLine(layer , diagonalLineType , GetCorner(points , -1 , 1) , GetCorner(points , 1 , -1)) ;
			if(nesw) AddLine(layer , diagonalLineType , GetCorner(points , 1 , 1) , GetCorner(points , -1 , -1)) ;
		}

		/// <summary>
		/// 図面を追加
		/// </summary>
		public void AddDrawing(Drawing drawing)
		{
			// The items are taken over as recorded, so this drawing's Write scales and numbers
			// them. Disposing the other drawing afterwards does not remove them from here.
			m_Items.AddRange(drawing.m_Items) ;
		}

		/// <summary>
		/// 線分を回転
		/// </summary>
		public void RotateLines(PointF basePoint , float angle)
		{
			// Degrees, counter-clockwise, about basePoint. Only lines (including rectangle and
			// polygon edges) turn; RotateText turns the text.
			foreach(Item item in m_Items)
			{
				if(item.Kind != 'L')continue ;
				item.Points[0] = GetRotatedPoint(item.Points[0] , basePoint , angle) ;
				item.Points[1] = GetRotatedPoint(item.Points[1] , basePoint , angle) ;
			}
		}

		/// <summary>
		/// 文字を回転
		/// </summary>
		public void RotateText(PointF basePoint , float angle)
		{
			// The insertion point turns about basePoint and the text turns by the same angle.
			foreach(Item item in m_Items)
			{
				if(item.Kind != 'T')continue ;
				item.Points[0] = GetRotatedPoint(item.Points[0] , basePoint , angle) ;
				item.Angle += angle ;
			}
		}

		/// <summary>
		/// 書込み
		/// </summary>
		public new int Write(string fileName)
		{
			// Builds the recorded items into the DXF sections, adds any layer, line type and text
			// style they use that the tables lack, and writes the file. Built items are removed,
			// so writing again does not repeat them.
			Hashtable names = new Hashtable() ;
			foreach(Item item in m_Items)
			{
				PointF[] p = item.Points ;
				if(item.Kind == 'L') Entities.Lines.Add(item.Layer , item.LineType , p[0] , p[1]) ;
				else if(item.Kind == 'C') Entities.Circles.Add(item.Layer , item.LineType , p[0] , item.Radius) ;
				else if(item.Kind == 'A') Entities.Arcs.Add(item.Layer , item.LineType , p[0] , item.Radius , item.StartAngle , item.EndAngle) ;
				else if(item.Kind == 'T') Entities.Texts.Add(item.Layer , item.Text , item.Height , p[0] , item.Style , item.Angle) ;
				else Blocks.Dimensions.Add(item.Layer , item.Side , DimensionOffset , item.ExtRatio , p[0] , p[1] , item.Text , item.Style , item.Height , item.Location) ;
				names["LAYER\t" + item.Layer] = null ;
				if(item.LineType != null) names["LTYPE\t" + item.LineType] = null ;
				if(item.Style != null) names["STYLE\t" + item.Style] = null ;
			}
			m_Items.Clear() ;
			foreach(string key in names.Keys)
			{
				string[] tableName = key.Split('\t') ;
				Tables.AddRecord(tableName[0] , tableName[1]) ;
			}
			return base.Write(fileName) ;
		}

		/// <summary>
		/// 破棄
		/// </summary>
		public void Dispose()
		{
			m_Items.Clear() ;
		}

		/// <summary>
		/// 角の方向に最も遠い頂点を取得
		/// </summary>
		private static PointF GetCorner(PointF[] points , int signX , int signY)
		{
			// signX/signY pick the corner: (-1, 1) upper left, (1, -1) lower right, and so on.
			// The vertex with the largest signX*X + signY*Y lies furthest that way; for a rectangle
			// it is the corner itself.
			PointF corner = points[0] ;
			foreach(PointF p in points)
			{
				if(signX*p.X + signY*p.Y > signX*corner.X + signY*corner.Y) corner = p ;
			}
			return corner ;
		}
		#endregion //.メソッド
	}
}
