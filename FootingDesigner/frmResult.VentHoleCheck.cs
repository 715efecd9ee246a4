/*
 * Draws the detailed vent-hole check results onto a page, picking up where the previous page
 * stopped. The fields m_ProcIndex and m_ProcSubIndex hold the next vent hole and result line, and
 * m_Break marks a continuation page. Each vent hole's check text is split into lines, and lines
 * containing " NG" are drawn in red and noted once per location in m_Sb. The method returns after
 * each vent hole, or when the page is full, leaving m_Break true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 0472

namespace FootingDesigner {
	public partial class frmResult : System.Windows.Forms.Form	{
		//-------------------------------------------------------------------------------
		#region 人通口の詳細検定 人通口
		/// <summary>人通口の詳細検定結果を出力</summary>
		/// <param name="g">描画に使用するGraphicsオブジェクト</param>
		private void OutputCheckVentHole(Graphics g) {
			try {
				const float left = 10f;				//左余白
				float top = 15f;					//上余白
				const float lineSpacing = 6f;		//記述ごとの改行間隔
				Font font = new Font("ＭＳ ゴシック", 9);
				SolidBrush brush = new SolidBrush(Color.Black);
				SolidBrush brushRed = new SolidBrush(Color.Red);
				Pen pen = new Pen(Color.Black, 0.2f);
				string s = string.Empty;
				// The heading and method note are printed only on the first page.
				if(!m_Break) {
					s = "【人通口の詳細検定】";
					g.DrawString(s, font, brush, new PointF(left, top));
					top += lineSpacing;
					//----- 以下の変更はしないこと。↓の「人通口の検討方法に関する記述」でチェック方法の説明をするので、警報なども表示の必要なし。
					if(VentHole.IgnoreUnderWall) s = "  ※壁下人通口には最小鉄筋量を適用し、それ以外の人通口には人通口が配置されている基礎梁の最大応力を適用する。";
					else s = "  ※人通口の検定には人通口が配置されている基礎梁の最大応力を適用する。";
					g.DrawString(s, new Font("ＭＳ ゴシック", 8), brush, new PointF(left, top));
				}
				top += lineSpacing;
				font = new Font("ＭＳ ゴシック", 7);
				for(int i = m_ProcIndex; i < m_VentHoleList.Count; i++) {
					VentHole vent = m_VentHoleList[i];
					string[] buf = m_Fd.CheckVentHole(vent).Split('\r');
					// m_ProcSubIndex skips the lines already printed on an earlier page.
					for(int j = m_ProcSubIndex; j < buf.Length; j++) {
						top += lineSpacing;
						s = buf[j];
						if(s.IndexOf(" NG") != -1) {
							g.DrawString(s, font, brushRed, new PointF(left, top));
							// 他のNGで既に同じ記述があったら記述しない。
							string gyou = "・人通口の検討でNGが出ています。(" + vent.Location + ")\r\n";
							// This adds the warning line only once per location, even if the vent
							// hole has several NG lines.
							if(m_Sb.ToString().IndexOf(gyou) == -1) m_Sb.Append(gyou);
						} else {
							g.DrawString(s, font, brush, new PointF(left, top));
						}
						//改ページ処理
						if(j < buf.Length - 1 && top + lineSpacing > m_Bottom) {//この人通口の記述がまだ残っていれば、改ページする。
							m_ProcIndex = i;
							m_ProcSubIndex = j + 1;
							m_Break = true;
							return;
						}
					}
					// Every vent hole except the last ends the page, and the next one starts at
					// its first line.
					if(i < m_VentHoleList.Count - 1) {//人通口ごとに改ページする（1つの人通口の記述がIfの判定で改ページしていたら、次の論理行から記述を再開する。）
						++m_ProcIndex;
						m_ProcSubIndex = 0;
						m_Break = true;
						return;
					}
				}
				// All vent holes are printed, so the next call starts a fresh first page.
				m_Break = false;
			} catch(Exception ex) {
				throw new ApplicationException(ex.Message + "(" + this.Name + ".OutputCheckVentHole)");
			}
		}
		#endregion
	}
}
