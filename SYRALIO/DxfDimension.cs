/*
 * Builds a linear dimension for DXF output from two measured points. Each constructor works out a
 * dimension line, two extension lines, their end points and a label, stores them in its own
 * collections, and fills a matching dimension table record and dimension entity. Every constructor
 * draws numbers from the shared dxf.Handle counter and the dxf.DimIndex counter, so the order in
 * which instances are built decides their handles and block names. The first two constructors
 * follow a slanted segment and ask GetTextLocation for the label position, while the third keeps
 * to horizontal or vertical layouts and places the label inline.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace SYRALIO
{
	//SUBCLASS
	//DxfDimension
	public class DxfDimension : DxfBlockBase
	{
		//PRIVATE
		//FIELD
		private DxfLineCollection m_Lines;
		/// <summary>
		/// m_Lines receives the dimension line and the two extension lines, and m_Points receives
		/// the two ends of the dimension line.
		/// </summary>
		private DxfPointCollection m_Points;
		/// <summary>
		/// The constructors create only one of m_MTexts and m_Texts, chosen by useText, so the
		/// other one stays null.
		/// </summary>
		private DxfMTextCollection m_MTexts;
		private DxfTextCollection m_Texts;
		private DxfDimensionTable m_Table;
		private DxfDimensionEntity m_Entity;
		/// <summary>
		/// The DxfData is paired with "50" and begins empty. It gets an angle only for slanted
		/// segments, or for Left and Right sides in the first two constructors; otherwise it stays
		/// empty.
		/// </summary>
		private DxfData m_RotateAngle=new DxfData("50", string.Empty); 
		private string m_DimStyle="STANDARD";
		private string m_TextStyle="STANDARD";
		/// <summary>
		/// This is the label gap before scaling. The constructors multiply it by dxf.Scale, so
		/// changing it later does not move labels that were already placed.
		/// </summary>
		private float m_TextDistance=0.3f;
		//CONSTRUCTER
		public DxfDimension()
		{
		}
		/// <summary>
		/// The offset argument is the gap between the measured points and the start of each
		/// extension line, before scaling. useText true emits a single-line text at a lower-left
		/// anchor; useText false emits an MText at its centre point.
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float offset, float extRatio, string layer, PointF point1, PointF point2, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation, bool useText)
		{
			//FIELD
			m_Lines=new DxfLineCollection(dxf);
			m_Points=new DxfPointCollection(dxf);
			// Only the collection for the chosen text kind is created, so the matching branch in
			// the switch below must test useText the same way.
			if(!useText) m_MTexts=new DxfMTextCollection(dxf);
			else m_Texts=new DxfTextCollection(dxf);
			m_Table=new DxfDimensionTable();
			m_Entity=new DxfDimensionEntity();
			//PROPERTY
			BlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data=layer;
			// The block name comes from a separate running index: an index of 0 becomes "*D1". The
			// table record and the entity later copy this name, which ties all three together.
			Name.Data="*D"+(++dxf.DimIndex).ToString();
			Flag.Data="1";
			// After scaling, offset is the distance from a measured point to the near end of its
			// extension line, and offset+extLength is the distance to the dimension line. For
			// example, Scale 1, offset 1, extRatio 1 and DimensionExtLength 2 give 1 and 3.
			offset=offset*dxf.Scale;
			float extLength=extRatio*dxf.DimensionExtLength*dxf.Scale;
			// The label width estimate that follows counts Shift_JIS bytes at half the scaled
			// height each. For example, "100" at height 2.5 and Scale 1 is 3 bytes, which gives
			// 3.75.
			float textDistance=m_TextDistance*dxf.Scale;
			//textLengthは概算にするため誤差あり
			//本来はCADで表示させたフォントによる　計算が必要
			float textLength=0.5f*textHeight*dxf.Scale*Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
			float textHeight2=textHeight*dxf.Scale;
			bool isHavingAngle=false;
			double thedaRadian;
			double thedaAngle;
			float sinTheda;
			float cosTheda;
			// Equal Y values, including two identical points, take the horizontal case. Equal X
			// values take the vertical case. Only the slanted case divides, and X differs there,
			// so the slope is finite; Atan then gives an angle strictly between -90 and 90
			// degrees. Swapping point1 and point2 gives the same angle, for example 45 degrees for
			// (0,0) and (10,10) either way.
			if(point1.Y==point2.Y)
			{
				//X+方向に書く
				thedaRadian=0;
				thedaAngle=0;
				sinTheda=0;
				cosTheda=1;
			}
			else if(point1.X==point2.X)
			{
				//Y+方向に書く
				thedaRadian=Math.PI/2;
				thedaAngle=90;
				sinTheda=1;
				cosTheda=0;
			}
			else
			{
				isHavingAngle=true;
				thedaRadian=Math.Atan((double)((point2.Y-point1.Y)/(point2.X-point1.X)));
				thedaAngle=thedaRadian*180/Math.PI;
				sinTheda=(float)Math.Sin(thedaRadian);
				cosTheda=(float)Math.Cos(thedaRadian);
			}
			// For a slant, the offsets become the components of the normal (-sin, cos) scaled by
			// each distance. At 45 degrees with offset+extLength equal to 3, offsetX1 and offsetX2
			// are both about 2.12. Without a slant, the defaults move points along Y only.
			float offsetX1=0;
			float offsetX2=offset+extLength;
			float offsetY1=0;
			float offsetY2=offset;
			if(isHavingAngle)
			{
				offsetX1=(offset+extLength)*sinTheda;
				offsetX2=(offset+extLength)*cosTheda;
				offsetY1=offset*sinTheda;
				offsetY2=offset*cosTheda;
			}
			PointF pLine1;
			PointF pLine2;
			PointF pLine3;
			PointF pLine4;
			PointF pText;
			PointF pText2;
			// In every case, pLine1 and pLine2 are the dimension line ends, and pLine3 and pLine4
			// are where the extension lines start, nearer the measured points. The three lines
			// added are the dimension line and the two extension lines.
			switch(side)
			{
				case DimensionSideEnum.Above:
					pLine1=new PointF(point1.X-offsetX1, point1.Y+offsetX2);
					pLine2=new PointF(point2.X-offsetX1, point2.Y+offsetX2);
					pLine3=new PointF(point1.X-offsetY1, point1.Y+offsetY2);
					pLine4=new PointF(point2.X-offsetY1, point2.Y+offsetY2);
					// pText is the lower-left anchor used for single-line text, and pText2 is the
					// centre point used for MText and for the entity's text position. Both are
					// given the scaled height, while the Add calls receive the unscaled
					// textHeight.
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				case DimensionSideEnum.Below:
					pLine1=new PointF(point1.X+offsetX1, point1.Y-offsetX2);
					pLine2=new PointF(point2.X+offsetX1, point2.Y-offsetX2);
					pLine3=new PointF(point1.X+offsetY1, point1.Y-offsetY2);
					pLine4=new PointF(point2.X+offsetY1, point2.Y-offsetY2);
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				// Without a slant, Left shifts along -X. For example, points (0,0) and (0,10) with
				// offset 1 and extLength 2 give pLine1 (-3,0), pLine2 (-3,10), pLine3 (-1,0) and
				// pLine4 (-1,10). With a slant, the Above formulas are used.
				case DimensionSideEnum.Left:
					if(!isHavingAngle)
					{
						pLine1=new PointF(point1.X-offset-extLength, point1.Y);
						pLine2=new PointF(point2.X-offset-extLength, point2.Y);
						pLine3=new PointF(point1.X-offset, point1.Y);
						pLine4=new PointF(point2.X-offset, point2.Y);
					}
					else
					{
						pLine1=new PointF(point1.X-offsetX1, point1.Y+offsetX2);
						pLine2=new PointF(point2.X-offsetX1, point2.Y+offsetX2);
						pLine3=new PointF(point1.X-offsetY1, point1.Y+offsetY2);
						pLine4=new PointF(point2.X-offsetY1, point2.Y+offsetY2);
					}
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				// Any side value not matched above is treated as Right. With a slant it uses the
				// Below formulas; without one it shifts along +X.
				default:	//Right
					if(!isHavingAngle)
					{
						pLine1=new PointF(point1.X+offset+extLength, point1.Y);
						pLine2=new PointF(point2.X+offset+extLength, point2.Y);
						pLine3=new PointF(point1.X+offset, point1.Y);
						pLine4=new PointF(point2.X+offset, point2.Y);
					}
					else
					{
						pLine1=new PointF(point1.X+offsetX1, point1.Y-offsetX2);
						pLine2=new PointF(point2.X+offsetX1, point2.Y-offsetX2);
						pLine3=new PointF(point1.X+offsetY1, point1.Y-offsetY2);
						pLine4=new PointF(point2.X+offsetY1, point2.Y-offsetY2);
					}
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
			}
			// The end-block, table and entity handles are each taken by pre-incrementing the same
			// counter, after the block handle.
			EndBlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data=Name.Data;
			m_Entity.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data=layer;
			m_Entity.Name.Data=Name.Data;
			// The entity records the dimension line end at pLine2, the text centre at pText2, and
			// the extension line starts at pLine3 and pLine4. All of these are written with the
			// current culture's ToString.
			m_Entity.X0.Data=pLine2.X.ToString(); m_Entity.Y0.Data=pLine2.Y.ToString();
			m_Entity.X1.Data=pText2.X.ToString(); m_Entity.Y1.Data=pText2.Y.ToString();
			m_Entity.Flag.Data="32";
			m_Entity.Attach.Data="5";
			if(m_DimStyle.ToUpper()!="STANDARD") m_Entity.Style.Data=m_DimStyle;
			m_Entity.X3.Data=pLine3.X.ToString(); m_Entity.Y3.Data=pLine3.Y.ToString();
			m_Entity.X4.Data=pLine4.X.ToString(); m_Entity.Y4.Data=pLine4.Y.ToString();
			// Without a slant, only Left and Right get "90", so Above and Below keep the empty
			// angle even for a vertical pair of points. With a slant, the angle in degrees from
			// Atan is stored on both this object and the entity.
			if(!isHavingAngle)
			{
				if(side==DimensionSideEnum.Left || side==DimensionSideEnum.Right)
				{
					m_RotateAngle.Data="90";
					m_Entity.RotateAngle.Data="90";
				}
			}
			else
			{
				m_RotateAngle.Data=thedaAngle.ToString();
				m_Entity.RotateAngle.Data=thedaAngle.ToString();
			}
		}
		/// <summary>
		/// Same as the constructor with an offset argument, but the offset comes from
		/// dxf.DimensionOffset. As there, Left and Right move only along X when there is no
		/// slant.
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float extRatio, string layer, PointF point1, PointF point2, string text, string textStyle, float textHeight, DimensionTextLocationEnum textLocation, bool useText)
		{
			//FIELD
			m_Lines=new DxfLineCollection(dxf);
			m_Points=new DxfPointCollection(dxf);
			if(!useText) m_MTexts=new DxfMTextCollection(dxf);
			else m_Texts=new DxfTextCollection(dxf);
			m_Table=new DxfDimensionTable();
			m_Entity=new DxfDimensionEntity();
			//PROPERTY
			BlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data=layer;
			Name.Data="*D"+(++dxf.DimIndex).ToString();
			Flag.Data="1";
			// The only difference from the previous constructor is where the offset comes from;
			// everything after this line follows the same steps.
			float offset=dxf.DimensionOffset*dxf.Scale;
			float extLength=extRatio*dxf.DimensionExtLength*dxf.Scale;
			float textDistance=m_TextDistance*dxf.Scale;
			//textLengthは概算にするため誤差あり
			//本来はCADで表示させたフォントによる　計算が必要
			float textLength=0.5f*textHeight*dxf.Scale*Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
			float textHeight2=textHeight*dxf.Scale;
			bool isHavingAngle=false;
			double thedaRadian;
			double thedaAngle;
			float sinTheda;
			float cosTheda;
			if(point1.Y==point2.Y)
			{
				//X+方向に書く
				thedaRadian=0;
				thedaAngle=0;
				sinTheda=0;
				cosTheda=1;
			}
			else if(point1.X==point2.X)
			{
				//Y+方向に書く
				thedaRadian=Math.PI/2;
				thedaAngle=90;
				sinTheda=1;
				cosTheda=0;
			}
			else
			{
				isHavingAngle=true;
				// When X differs, the float slope is finite, so the angle stays within -90 to 90
				// degrees and the cosine is positive.
				thedaRadian=Math.Atan((double)((point2.Y-point1.Y)/(point2.X-point1.X)));
				thedaAngle=thedaRadian*180/Math.PI;
				sinTheda=(float)Math.Sin(thedaRadian);
				cosTheda=(float)Math.Cos(thedaRadian);
			}
			float offsetX1=0;
			float offsetX2=offset+extLength;
			float offsetY1=0;
			float offsetY2=offset;
			if(isHavingAngle)
			{
				offsetX1=(offset+extLength)*sinTheda;
				offsetX2=(offset+extLength)*cosTheda;
				offsetY1=offset*sinTheda;
				offsetY2=offset*cosTheda;
			}
			PointF pLine1;
			PointF pLine2;
			PointF pLine3;
			PointF pLine4;
			PointF pText;
			PointF pText2;
			switch(side)
			{
				case DimensionSideEnum.Above:
					pLine1=new PointF(point1.X-offsetX1, point1.Y+offsetX2);
					pLine2=new PointF(point2.X-offsetX1, point2.Y+offsetX2);
					pLine3=new PointF(point1.X-offsetY1, point1.Y+offsetY2);
					pLine4=new PointF(point2.X-offsetY1, point2.Y+offsetY2);
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				case DimensionSideEnum.Below:
					pLine1=new PointF(point1.X+offsetX1, point1.Y-offsetX2);
					pLine2=new PointF(point2.X+offsetX1, point2.Y-offsetX2);
					pLine3=new PointF(point1.X+offsetY1, point1.Y-offsetY2);
					pLine4=new PointF(point2.X+offsetY1, point2.Y-offsetY2);
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				case DimensionSideEnum.Left:
					// With a slant, Left takes the same formulas as Above, and Right the same as Below.
					if(!isHavingAngle)
					{
						pLine1=new PointF(point1.X-offset-extLength, point1.Y);
						pLine2=new PointF(point2.X-offset-extLength, point2.Y);
						pLine3=new PointF(point1.X-offset, point1.Y);
						pLine4=new PointF(point2.X-offset, point2.Y);
					}
					else
					{
						pLine1=new PointF(point1.X-offsetX1, point1.Y+offsetX2);
						pLine2=new PointF(point2.X-offsetX1, point2.Y+offsetX2);
						pLine3=new PointF(point1.X-offsetY1, point1.Y+offsetY2);
						pLine4=new PointF(point2.X-offsetY1, point2.Y+offsetY2);
					}
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
				default:	//Right
					if(!isHavingAngle)
					{
						pLine1=new PointF(point1.X+offset+extLength, point1.Y);
						pLine2=new PointF(point2.X+offset+extLength, point2.Y);
						pLine3=new PointF(point1.X+offset, point1.Y);
						pLine4=new PointF(point2.X+offset, point2.Y);
					}
					else
					{
						pLine1=new PointF(point1.X+offsetX1, point1.Y-offsetX2);
						pLine2=new PointF(point2.X+offsetX1, point2.Y-offsetX2);
						pLine3=new PointF(point1.X+offsetY1, point1.Y-offsetY2);
						pLine4=new PointF(point2.X+offsetY1, point2.Y-offsetY2);
					}
					pText=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, true);
					pText2=GetTextLocation(side, textLocation, pLine1, pLine2, textHeight*dxf.Scale, textLength, textDistance, false);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText2, textStyle, (float)thedaAngle);
					else m_Texts.Add(layer, text, textHeight, pText, textStyle, (float)thedaAngle);
					break;
			}
			// These three handles follow any numbers the collections may have taken from the same
			// counter during the Add calls above.
			EndBlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data=Name.Data;
			m_Entity.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data=layer;
			m_Entity.Name.Data=Name.Data;
			m_Entity.X0.Data=pLine2.X.ToString(); m_Entity.Y0.Data=pLine2.Y.ToString();
			m_Entity.X1.Data=pText2.X.ToString(); m_Entity.Y1.Data=pText2.Y.ToString();
			m_Entity.Flag.Data="32";
			m_Entity.Attach.Data="5";
			if(m_DimStyle.ToUpper()!="STANDARD") m_Entity.Style.Data=m_DimStyle;
			m_Entity.X3.Data=pLine3.X.ToString(); m_Entity.Y3.Data=pLine3.Y.ToString();
			m_Entity.X4.Data=pLine4.X.ToString(); m_Entity.Y4.Data=pLine4.Y.ToString();
			if(!isHavingAngle)
			{
				if(side==DimensionSideEnum.Left || side==DimensionSideEnum.Right)
				{
					m_RotateAngle.Data="90";
					m_Entity.RotateAngle.Data="90";
				}
			}
			else
			{
				m_RotateAngle.Data=thedaAngle.ToString();
				m_Entity.RotateAngle.Data=thedaAngle.ToString();
			}
		}

		/// <summary>
		/// This constructor has no text-location choice and no slant handling. The dimension line
		/// is always horizontal for Above and Below, or vertical for Left and Right, and the label
		/// is placed at the middle of that line. It also swaps roles compared with the other
		/// constructors: pText is the centre point used for MText and for the entity, and pText2 is
		/// the anchor used for single-line text.
		/// </summary>
		public DxfDimension(Dxf dxf, DimensionSideEnum side, float extRatio, string layer, PointF point1, PointF point2, string text, string textStyle, float textHeight, bool useText)
		{
			//FIELD
			m_Lines=new DxfLineCollection(dxf);
			m_Points=new DxfPointCollection(dxf);
			if(!useText) m_MTexts=new DxfMTextCollection(dxf);
			else m_Texts=new DxfTextCollection(dxf);
			m_Table=new DxfDimensionTable();
			m_Entity=new DxfDimensionEntity();
			//PROPERTY
			BlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			Layer.Data=layer;
			Name.Data="*D"+(++dxf.DimIndex).ToString();
			Flag.Data="1";
			float offset=dxf.DimensionOffset*dxf.Scale;
			float extLength=extRatio*dxf.DimensionExtLength*dxf.Scale;
			float textDistance=m_TextDistance*dxf.Scale;
			//textLengthは概算にするため誤差あり
			//本来はCADで表示させたフォントによる　計算が必要
			float textLength=0.5f*textHeight*dxf.Scale*Encoding.GetEncoding("Shift_JIS").GetByteCount(text);
			float textHeight2=textHeight*dxf.Scale;
			PointF pLine1;
			PointF pLine2;
			PointF pLine3;
			PointF pLine4;
			PointF pText2;
			PointF pText;
			switch(side)
			{
				case DimensionSideEnum.Above:
					// Both ends take their height from point1. For example, (0,0) and (10,5) with
					// offset 1 and extLength 2 give pLine1 (0,3), pLine2 (10,3), pLine3 (0,1) and
					// pLine4 (10,1).
					pLine1=new PointF(point1.X, point1.Y+offset+extLength);
					pLine2=new PointF(point2.X, pLine1.Y);
					pLine3=new PointF(pLine1.X, point1.Y+offset);
					pLine4=new PointF(pLine2.X, pLine3.Y);
					// pText2 starts half the estimated label width left of the midpoint, one gap
					// above the line. pText sits on the midpoint, half the scaled height plus the
					// gap above it. With the line from (0,3) to (10,3), width 3.75, height 2.5 and
					// gap 0.3, these are (3.125,3.3) and (5,4.55).
					pText2=new PointF((pLine1.X+pLine2.X)/2-textLength/2, pLine1.Y+textDistance);
					pText=new PointF((pLine1.X+pLine2.X)/2, pLine1.Y+textHeight2/2+textDistance);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText, textStyle);
					else m_Texts.Add(layer, text, textHeight, pText2, textStyle);
					break;
				// The line moves down by offset+extLength, but the label formulas are the same as
				// for Above, so the label sits above the dimension line, on the side facing the
				// measured points.
				case DimensionSideEnum.Below:
					pLine1=new PointF(point1.X, point1.Y-offset-extLength);
					pLine2=new PointF(point2.X, pLine1.Y);
					pLine3=new PointF(pLine1.X, point1.Y-offset);
					pLine4=new PointF(pLine2.X, pLine3.Y);
					pText2=new PointF((pLine1.X+pLine2.X)/2-textLength/2, pLine1.Y+textDistance);
					pText=new PointF((pLine1.X+pLine2.X)/2, pLine1.Y+textHeight2/2+textDistance);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText, textStyle);
					else m_Texts.Add(layer, text, textHeight, pText2, textStyle);
					break;
				case DimensionSideEnum.Left:
					// Both dimension line ends take their X from point1, and each keeps the Y of
					// its own point. The label is stepped left of the line and centred along Y,
					// and it is added with a 90 degree angle.
					pLine1=new PointF(point1.X-offset-extLength, point1.Y);
					pLine2=new PointF(pLine1.X, point2.Y);
					pLine3=new PointF(point1.X-offset, pLine1.Y);
					pLine4=new PointF(pLine3.X, pLine2.Y);
					pText2=new PointF(pLine1.X-textDistance, (pLine1.Y+pLine2.Y)/2-textLength/2);
					pText=new PointF(pLine1.X-textHeight2/2-textDistance, (pLine1.Y+pLine2.Y)/2);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText, textStyle, (float)90);
					else m_Texts.Add(layer, text, textHeight, pText2, textStyle, (float)90);
					break;
				default:
					// Any side value not matched above uses +X offsets. The label formulas are the
					// same as for Left, so the label lands on the side of the line facing the
					// measured points.
					pLine1=new PointF(point1.X+offset+extLength, point1.Y);
					pLine2=new PointF(pLine1.X, point2.Y);
					pLine3=new PointF(point1.X+offset, pLine1.Y);
					pLine4=new PointF(pLine3.X, pLine2.Y);
					pText2=new PointF(pLine1.X-textDistance, (pLine1.Y+pLine2.Y)/2-textLength/2);
					pText=new PointF(pLine1.X-textHeight2/2-textDistance, (pLine1.Y+pLine2.Y)/2);
					m_Lines.Add(layer, pLine1, pLine2);
					m_Lines.Add(layer, pLine1, pLine3);
					m_Lines.Add(layer, pLine2, pLine4);
					m_Points.Add(layer, pLine1); 
					m_Points.Add(layer, pLine2);
					if(!useText) m_MTexts.Add(layer, text, textHeight, pText, textStyle, (float)90);
					else m_Texts.Add(layer, text, textHeight, pText2, textStyle, (float)90);
					break;
			}
			EndBlockHandle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Table.Name.Data=Name.Data;
			m_Entity.Handle.Data=Convert.ToString(++dxf.Handle, 16).ToUpper();
			m_Entity.Layer.Data=layer;
			m_Entity.Name.Data=Name.Data;
			m_Entity.X0.Data=pLine2.X.ToString(); m_Entity.Y0.Data=pLine2.Y.ToString();
			// Here the entity's text point is pText, the centre value, not pText2.
			m_Entity.X1.Data=pText.X.ToString(); m_Entity.Y1.Data=pText.Y.ToString();
			m_Entity.Flag.Data="32";
			m_Entity.Attach.Data="5";
			if(m_DimStyle.ToUpper()!="STANDARD") m_Entity.Style.Data=m_DimStyle;
			m_Entity.X3.Data=pLine3.X.ToString(); m_Entity.Y3.Data=pLine3.Y.ToString();
			m_Entity.X4.Data=pLine4.X.ToString(); m_Entity.Y4.Data=pLine4.Y.ToString();
			// Only the entity gets "90" for Left and Right. The RotateAngle field of this object
			// is not set by this constructor and keeps its initial empty value.
			if(side==DimensionSideEnum.Left || side==DimensionSideEnum.Right)
				m_Entity.RotateAngle.Data="90";
		}

		//PROPERTY
		public DxfLineCollection Lines
		{
			// The collections are the ones filled by a constructor. The parameterless constructor
			// leaves all of them null.
			get{return m_Lines;}
			set{m_Lines=value;}
		}
		public DxfPointCollection Points
		{
			get{return m_Points;}
			set{m_Points=value;}
		}
		public DxfMTextCollection MTexts
		{
			// MTexts is null when the object was built with useText true, and Texts is null when
			// useText was false.
			get{return m_MTexts;}
			set{m_MTexts=value;}
		}
		public DxfTextCollection Texts
		{
			get{return m_Texts;}
			set{m_Texts=value;}
		}
		public DxfDimensionTable Table
		{
			get{return m_Table;}
			set{m_Table=value;}
		}
		public DxfDimensionEntity Entity
		{
			get{return m_Entity;}
			set{m_Entity=value;}
		}
		public DxfData RotateAngle
		{
			// This holds the same angle string the constructors give the entity, or stays empty
			// where they set none.
			get{return m_RotateAngle;}
			set{m_RotateAngle=value;}
		}
		public string DimStyle
		{
			get{return m_DimStyle;}
			set{m_DimStyle=value;}
		}
		public string TextStyle
		{
			get{return m_TextStyle;}
			set{m_TextStyle=value;}
		}
		public float TextDistance
		{
			// The value is read only inside the constructors, so assigning it afterwards has no
			// effect on positions that are already stored.
			get{return m_TextDistance;}
			set{m_TextDistance=value;}
		}
		//METHOD
		//[テキスト位置取得] **********************
		//point1と2の長さを取得するためSqrは
		//非常に効率が悪いので
		//isLeftBottomで代用
		private PointF GetTextLocation(DimensionSideEnum side, DimensionTextLocationEnum textLocation, PointF p1, PointF p2, float textHeight, float textLength, float textDistance, bool isLeftBottom)
		{
			//RetVal
			PointF p;
			// The label position depends only on whether the side is horizontal-type (Above/Below)
			// or vertical-type (Left/Right), not on which of the pair it is. So Above and Below
			// share one branch, and Left and Right share the other. Within each branch,
			// textLocation picks the spot and isLeftBottom picks the lower-left anchor (true) or
			// the centre (false).
			if(side==DimensionSideEnum.Above || side==DimensionSideEnum.Below)
			//Above又はBelow
			{
				//0（奇数角度用）<LeftX<RightX
				PointF pLeft=p1;
				PointF pRight=p2;
				// Ordering the two points by X makes the later offsets independent of the order in
				// which the caller passed them.
				if(pLeft.X>pRight.X)
				{
					pLeft=p2;
					pRight=p1;
				}
				float sinTheda=0;
				float cosTheda=1;
				// If both X values are equal while Y differs, as happens for a vertical pair
				// dimensioned Above, the float division gives plus or minus infinity. Atan then
				// returns plus or minus PI/2, so the sine is about plus or minus 1 and the cosine
				// is about 0.
				if(pLeft.Y!=pRight.Y)
				{
					//*********************************
					//ずれ角 Radian(PI) Right側 = Min[+90度、-90度]
					//*********************************
					double thedaRadian=Math.Atan((double)((pRight.Y-pLeft.Y)/(pRight.X-pLeft.X)));
					sinTheda=(float)Math.Sin(thedaRadian);
					cosTheda=(float)Math.Cos(thedaRadian);
				}
				// The midpoint of the ordered pair is used by the Below location and the default
				// location.
				PointF pMidPoint=GetMidPoint(pLeft, pRight);
				switch(textLocation)
				{
					case DimensionTextLocationEnum.Left:
						if(isLeftBottom)
						{
							// On a horizontal line, the label ends one gap before pLeft and rises
							// one gap above it. For example, pLeft (0,3) with width 3.75 and gap
							// 0.3 gives (-4.05,3.3).
							if(pLeft.Y==pRight.Y) p=new PointF(pLeft.X-(textLength+textDistance), pLeft.Y+textDistance);
							else
								p=new PointF(pLeft.X-(textLength+textDistance)*cosTheda-textDistance*sinTheda, pLeft.Y-(textLength+textDistance)*sinTheda+textDistance*cosTheda);
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pLeft.X-textDistance-textLength/2, pLeft.Y+textDistance+textHeight/2);
							else
								p=new PointF(pLeft.X-(textLength/2+textDistance)*cosTheda-(textHeight/2+textDistance)*sinTheda, pLeft.Y-(textLength/2+textDistance)*sinTheda+(textHeight/2+textDistance)*cosTheda);
						}
						break;
					case DimensionTextLocationEnum.Right:
						if(isLeftBottom)
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pRight.X+textDistance, pRight.Y+textDistance);
							else
								p=new PointF(pRight.X+textDistance*cosTheda-textDistance*sinTheda, pRight.Y+textDistance*sinTheda+textDistance*cosTheda);
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pRight.X+textDistance, pRight.Y+textDistance+textHeight/2);
							else
								p=new PointF(pRight.X+(textLength/2+textDistance)*cosTheda-(textHeight/2+textDistance)*sinTheda, pRight.Y+(textLength/2+textDistance)*sinTheda+(textHeight/2+textDistance)*cosTheda);
						}
						break;
					case DimensionTextLocationEnum.Below:
						if(isLeftBottom)
						{
							// On a horizontal line the anchor sits below the midpoint by the gap
							// plus the full height, so the top of the text is one gap under the
							// line. The centre variant drops by only half the height plus the gap.
							if(pLeft.Y==pRight.Y) p=new PointF(pMidPoint.X-textLength/2, pMidPoint.Y-(textDistance+textHeight));
							else
							{
								p=new PointF(pMidPoint.X+(textDistance+textHeight)*sinTheda-cosTheda*textLength/2, pMidPoint.Y-(textDistance+textHeight)*cosTheda-sinTheda*textLength/2);
							}
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pMidPoint.X-textLength/2, pMidPoint.Y-(textHeight/2+textDistance));
							else
							{
								p=new PointF(pMidPoint.X+(textHeight/2+textDistance)*sinTheda, pMidPoint.Y-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					case DimensionTextLocationEnum.BelowLeft:
						if(isLeftBottom)
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pLeft.X-(textLength+textDistance), pLeft.Y-(textHeight+textDistance));
							else
							{
								p=new PointF(pLeft.X-(textLength+textDistance)*cosTheda+(textHeight+textDistance)*sinTheda, pLeft.Y-(textLength+textDistance)*sinTheda-(textHeight+textDistance)*cosTheda);
							}
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pLeft.X-(textLength+textDistance), pLeft.Y-(textHeight/2+textDistance));
							else
							{
								p=new PointF(pLeft.X-(textLength/2+textDistance)*cosTheda+(textHeight/2+textDistance)*sinTheda, pLeft.Y-(textLength/2+textDistance)*sinTheda-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					case DimensionTextLocationEnum.BelowRight:
						if(isLeftBottom)
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pRight.X+textDistance, pRight.Y-(textHeight+textDistance));
							else
							{
								p=new PointF(pRight.X+textDistance*cosTheda, pRight.Y-(textHeight+textDistance)*cosTheda);
							}
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pRight.X+textDistance, pRight.Y-(textHeight/2+textDistance));
							else
							{
								p=new PointF(pRight.X+(textLength/2+textDistance)*cosTheda+(textHeight/2+textDistance)*sinTheda, pRight.Y+(textLength/2+textDistance)*sinTheda-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					// Any location value not listed above lands here and is centred along the line
					// on its upper side. For the line from (0,3) to (10,3) with width 3.75 and gap
					// 0.3, the anchor is (3.125,3.3).
					default:	//Above
						if(isLeftBottom)
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pMidPoint.X-textLength/2, pMidPoint.Y+textDistance);
							else
							{
								p=new PointF(pMidPoint.X-cosTheda*textLength/2-textDistance*sinTheda, pMidPoint.Y-sinTheda*textLength/2+textDistance*cosTheda);
							}
						}
						else
						{
							if(pLeft.Y==pRight.Y) p=new PointF(pMidPoint.X, pMidPoint.Y+textDistance+textHeight/2);
							else
							{
								p=new PointF(pMidPoint.X-(textHeight/2+textDistance)*sinTheda, pMidPoint.Y+(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
				}
			}
			else
			//LeftかRight
			{
				//0（奇数角度用）<TopY<BottomY
				PointF pTop=p1;
				PointF pBottom=p2;
				// After the swap, pTop holds the point with the smaller Y, whatever order the
				// caller used.
				if(pTop.Y>pBottom.Y)
				{
					pTop=p2;
					pBottom=p1;
				}
				float sinTheda=0;
				float cosTheda=1;
				// Both points share X for an axis-aligned vertical line, so the shortcut formulas
				// lay the label out along Y. Otherwise the angle comes from the slope from pTop to
				// pBottom.
				if(pTop.X!=pBottom.X)
				{
					//*********************************
					//ずれ角 Radian(PI) Right側 = Min[+90度、-90度]
					//*********************************
					double thedaRadian=Math.Atan((double)((pBottom.Y-pTop.Y)/(pBottom.X-pTop.X)));
					sinTheda=(float)Math.Sin(thedaRadian);
					cosTheda=(float)Math.Cos(thedaRadian);
				}
				PointF pMidPoint=GetMidPoint(pTop, pBottom);
				switch(textLocation)
				{
					case DimensionTextLocationEnum.Left:
						if(isLeftBottom)
						{
							// The shortcut puts the label one gap left of pTop and extending
							// toward smaller Y by the gap plus its length. For pTop (-3,0) with
							// width 3.75 and gap 0.3, this gives (-3.3,-4.05).
							if(pTop.X==pBottom.X) p=new PointF(pTop.X-textDistance, pTop.Y-textDistance-textLength);
							else
								p=new PointF(pTop.X-(textLength+textDistance)*cosTheda-textDistance*sinTheda, pTop.Y-(textLength+textDistance)*sinTheda+textDistance*cosTheda);
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pTop.X-textDistance, pTop.Y-textDistance-textLength/2);
							else
								p=new PointF(pTop.X-(textLength/2+textDistance)*cosTheda-(textHeight/2+textDistance)*sinTheda, pTop.Y-(textLength/2+textDistance)*sinTheda+(textHeight/2+textDistance)*cosTheda);
						}
						break;
					case DimensionTextLocationEnum.Right:
						if(isLeftBottom)
						{
							if(pTop.X==pBottom.X) p=new PointF(pBottom.X-textDistance, pBottom.Y+textDistance);
							else
								p=new PointF(pBottom.X+textDistance*cosTheda-textDistance*sinTheda, pBottom.Y+textDistance*sinTheda+textDistance*cosTheda);
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pBottom.X-textDistance-textHeight/2, pBottom.Y+textDistance);
							else
								p=new PointF(pBottom.X+(textLength/2+textDistance)*cosTheda-(textHeight/2+textDistance)*sinTheda, pBottom.Y+(textLength/2+textDistance)*sinTheda+(textHeight/2+textDistance)*cosTheda);
						}
						break;
					case DimensionTextLocationEnum.Below:
						if(isLeftBottom)
						{
							// On a vertical line, the shortcut moves the label to +X by the height
							// plus the gap and centres it along Y about the midpoint.
							if(pTop.X==pBottom.X) p=new PointF(pMidPoint.X+(textHeight+textDistance), pMidPoint.Y-textLength/2);
							else
							{
								p=new PointF(pMidPoint.X+(textDistance+textHeight)*sinTheda-cosTheda*textLength/2, pMidPoint.Y-(textDistance+textHeight)*cosTheda-sinTheda*textLength/2);
							}
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pMidPoint.X+(textHeight/2+textDistance), pMidPoint.Y-textLength/2);
							else
							{
								p=new PointF(pMidPoint.X+(textHeight/2+textDistance)*sinTheda, pMidPoint.Y-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					case DimensionTextLocationEnum.BelowLeft:
						if(isLeftBottom)
						{
							if(pTop.X==pBottom.X) p=new PointF(pTop.X+(textHeight+textDistance), pTop.Y-(textLength+textDistance));
							else
							{
								p=new PointF(pTop.X-(textLength+textDistance)*cosTheda+(textHeight+textDistance)*sinTheda, pTop.Y-(textLength+textDistance)*sinTheda-(textHeight+textDistance)*cosTheda);
							}
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pTop.X+(textHeight/2+textDistance), pTop.Y-(textLength+textDistance));
							else
							{
								p=new PointF(pTop.X-(textLength/2+textDistance)*cosTheda+(textHeight/2+textDistance)*sinTheda, pTop.Y-(textLength/2+textDistance)*sinTheda-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					case DimensionTextLocationEnum.BelowRight:
						if(isLeftBottom)
						{
							if(pTop.X==pBottom.X) p=new PointF(pTop.X+(textHeight+textDistance), pBottom.Y+textDistance);
							else
							{
								p=new PointF(pBottom.X+textDistance*cosTheda, pBottom.Y-(textHeight+textDistance)*cosTheda);
							}
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pTop.X+(textHeight/2+textDistance), pBottom.Y+textDistance);
							else
							{
								p=new PointF(pBottom.X+(textLength/2+textDistance)*cosTheda+(textHeight/2+textDistance)*sinTheda, pBottom.Y+(textLength/2+textDistance)*sinTheda-(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
					// Any location value not listed above lands here. For a vertical line from
					// (-3,0) to (-3,10) with width 3.75 and gap 0.3, the anchor is (-3.3,3.125),
					// one gap to the left and centred along Y.
					default:	//Left
						if(isLeftBottom)
						{
							if(pTop.X==pBottom.X) p=new PointF(pMidPoint.X-textDistance, pMidPoint.Y-textLength/2);
							else
							{
								p=new PointF(pMidPoint.X-cosTheda*textLength/2-textDistance*sinTheda, pMidPoint.Y-sinTheda*textLength/2+textDistance*cosTheda);
							}
						}
						else
						{
							if(pTop.X==pBottom.X) p=new PointF(pMidPoint.X-textDistance-textHeight/2, pMidPoint.Y-textLength/2);
							else
							{
								p=new PointF(pMidPoint.X-(textHeight/2+textDistance)*sinTheda, pMidPoint.Y+(textHeight/2+textDistance)*cosTheda);
							}
						}
						break;
				}
			}
			// Every case of both switches assigns p, so the returned point is always set.
			return p;
		}
		private PointF GetMidPoint(PointF point1, PointF point2)
		{
			// The midpoint is the average of the coordinates: (0,3) and (10,3) give (5,3).
			return new PointF((point1.X+point2.X)/2, (point1.Y+point2.Y)/2);
		}
	}
}
