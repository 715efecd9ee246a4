/*
 * Builds a plain-text report of foundation slab checks from values already held on the Slab,
 * Footing and SlabBlock objects and on this class's storey arrays. It writes three sections: the
 * long-term bearing check for each slab in lstSlab, one overturning and short-term check on the
 * merged SlabAll, and a reinforcement section per slab and per block. Apart from rebar pitch and
 * provided steel area, every number is read from properties and trace strings rather than computed
 * here. The finished text is then rewritten line by line to drop blank and whitespace-only lines
 * before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace FootingDesigner {
  #region Fd

  public partial class Fd : IDisposable
  {
    #region スラブの検討

    /// <summary>
    /// スラブの検討を行い、検討過程テキストを戻す
    /// </summary>
    /// <param name="lstSlab">スラブのリスト</param>
    /// <param name="SlabAll">マージされたスラブ</param>
    /// <param name="isCalc">true:計算配筋 false:最低鉄筋</param>
    /// <returns>検討過程テキスト</returns>
    public string CheckSlab(List<Slab> lstSlab, Slab SlabAll, bool isCalc) {
      // Any exception raised while formatting is caught at the end and rethrown as an
      // ApplicationException whose message carries the class name and method tag.
      try {
        // A single builder collects all three sections; it is cleared and refilled by the
        // line-cleanup pass at the end.
        StringBuilder sb = new System.Text.StringBuilder();
        #region 長期の検討
        //==================
        // 長期の検討
        //==================
        sb.Append("<<長期の検討>>\r\n");
        // Several legend entries are appended without a line break, so they share one output line
        // until the next explicit CRLF.
        sb.Append("（凡例）\r\n");
        sb.Append("   fe：長期地耐力(kN/m²)");
        sb.Append("    t：スラブ厚(m)");
        sb.Append("   As：スラブ面積(m²)");
        sb.Append("   Ws：スラブ重量(kN)");
        sb.Append("   Wf：基礎自重(kN)\r\n");
        sb.Append("   Nl：長期軸力(kN)");
        sb.Append("   Wy：１階床荷重(kN)");
        sb.Append("   σ：長期接地圧(kN/m²)\r\n");
        // The allowable soil capacity and RC unit weight are static Footing values, printed once
        // in the legend rather than per slab.
        sb.Append("   fe = " + Footing.SoilCapacity.ToString() + " (kN/m²)");
        sb.Append("   RC単位体積重量 = " + Footing.SgRc.ToString() + " (kN/m³)\r\n");
        // The per-slab heading is written only when there is more than one slab; with an empty
        // list this loop writes nothing and only the legend remains.
        for (int i = 0; i < lstSlab.Count; i++) {
          Slab slab = lstSlab[i];
          if (lstSlab.Count > 1) sb.Append("<スラブ " + (i + 1).ToString() + ">\r\n");
          // Thickness is held in millimetres and divided by 1000 for display in metres, so 150 mm
          // prints as 0.15.
          sb.Append("  t = " + ((float)slab.Thickness / 1000F).ToString() + " (m)");
          sb.Append("  As = " + slab.Area.ToString("0.000 (m²)") + "\r\n");
          sb.Append("  Ws = " + slab.TraceWs + "\r\n");
          sb.Append("\r\n");
          sb.Append("  ■立上り部重量と軸力\r\n");
          // Each footing's unit weight, self-weight and axial force come from its own trace
          // methods; the slab totals below are read from WfSum and NlSum rather than summed here.
          for (int j = 0; j < slab.Footings.Count; j++) {
            Footing footing = slab.Footings[j];
            sb.Append("  <" + footing.LocationAndRange + ">\r\n");
            sb.Append("    立上り単位重量 = " + footing.TraceWfu() + "\r\n");
            sb.Append("    Wf = " + footing.TraceWf() + "\r\n");
            sb.Append("    Nl = " + footing.TraceNl() + "\r\n");
          }
          // These totals are read from the slab and are not checked against the per-footing lines
          // printed above.
          sb.Append("  ΣWf = " + slab.WfSum.ToString("0.000 (kN)") + "\r\n");
          sb.Append("  ΣNl = " + slab.NlSum.ToString("0.000 (kN)") + "\r\n");
          sb.Append("\r\n");
          sb.Append("  ■１階床荷重\r\n");
          sb.Append("  Wy = " + slab.TraceWy + "\r\n");
          sb.Append("\r\n");
          sb.Append("  ■長期接地圧\r\n");
          // A pressure exactly equal to the capacity passes. The extra blank line in the OK branch
          // has no effect on the output, because the cleanup pass removes every empty line.
          if (slab.wl <= Footing.SoilCapacity) {
            sb.Append("  σ = " + slab.TraceWl + " ≦ " + Footing.SoilCapacity.ToString("0.0") + " OK\r\n");
            sb.Append("\r\n");
          } else {
            sb.Append("  σ = " + slab.TraceWl + " ＞ " + Footing.SoilCapacity.ToString("0.0") + " NG\r\n");
          }
          sb.Append("\r\n");
        }
        #endregion
        #region 短期の検討
        //==================
        // 短期の検討
        //==================
        sb.Append("<<転倒及び短期の検討>>\r\n");
        sb.Append("（凡例）\r\n");
        sb.Append("     L：建物の短手方向の長さ(kN･m)\r\n");
        sb.Append("   MtQ：地震力による転倒ﾓｰﾒﾝﾄ(kN･m) = Σ(Pe x h) ※2階以上のhは階高を、1階のhは「1階階高 + 1階構造床高 + 根入深さ」として算定\r\n");
        sb.Append("   MtW：風圧力による転倒ﾓｰﾒﾝﾄ(kN･m) = Σ(Pw x h) ※2階以上のhは階高を、1階のhは「1階階高 + 1階構造床高 + 根入深さ」として算定\r\n");
        sb.Append("    Mt：検討に使用する転倒ﾓｰﾒﾝﾄ(kN･m) ※MtQ, MtWのうち大きい値\r\n");
        sb.Append("     W：建物全体の重量(kN)\r\n");
        sb.Append("     S：ｽﾗﾌﾞの面積(m²)\r\n");
        sb.Append("     e：偏心距離(m)\r\n");
        sb.Append("    α：偏心割増係数\r\n");
        sb.Append("   σs：短期接地圧(kN/m²)\r\n");
        sb.Append("\r\n");

        float bldWidth = (float)SlabAll.Outline.MaxSize.Width / 1000F;
        float bldHeight = (float)SlabAll.Outline.MaxSize.Height / 1000F;
        // The number of load levels is the storey count, plus one when a penthouse exists. The
        // storey arrays must hold at least n entries, because index n-1 is read first.
        int n = m_NofStories;
        if (m_HasPentHouse) n++;
        // 転倒モーメント
        if (SlabAll.ShortDirection == "X") {
          // Any ShortDirection other than "X" falls to the Y branch, which uses the outline height
          // instead of its width as L.
          sb.Append("  X方向の転倒の検討を行う。(L = " + ((float)SlabAll.Outline.MaxSize.Width / 1000F).ToString() + ")\r\n");
          sb.Append("  MtQ = ");
          // The sum is printed from the top level down. Each upper level uses its own storey
          // height as the lever arm, and index 0 closes the expression.
          for (int i = n - 1; i >= 0; i--) {
            if (i > 0) {
              sb.Append(m_QuakeX[i].ToString("0.0") + " x " + ((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
            } else {
              // For the first storey, the lever arm is printed as storey height plus floor level
              // plus standard embedment depth, each converted from mm to m. For example, 2900, 500
              // and 300 mm print as "2.9 + 0.5 + 0.3". The total shown after "=" is
              // SlabAll.MtQuake, not a value summed here.
              sb.Append(m_QuakeX[i].ToString("0.0") + " x (");
              sb.Append(((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
              sb.Append(((float)m_FloorLevel / 1000F).ToString() + " + ");
              sb.Append(((float)Footing.StandardDepth / 1000F).ToString() + ") = ");
              sb.Append(SlabAll.MtQuake.ToString("0.0") + " (kN･m)\r\n");
            }
          }
          // The wind moment line repeats the same lever-arm layout with the X wind forces and ends
          // with SlabAll.MtWind.
          sb.Append("  MtW = ");
          for (int i = n - 1; i >= 0; i--) {
            if (i > 0) {
              sb.Append(m_WindX[i].ToString("0.0") + " x " + ((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
            } else {
              sb.Append(m_WindX[i].ToString("0.0") + " x (");
              sb.Append(((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
              sb.Append(((float)m_FloorLevel / 1000F).ToString() + " + ");
              sb.Append(((float)Footing.StandardDepth / 1000F).ToString() + ") = ");
              sb.Append(SlabAll.MtWind.ToString("0.0") + " (kN･m)\r\n");
            }
          }
        } else {
          // This branch mirrors the X branch term for term, using the Y quake and wind arrays.
          sb.Append("  Y方向の転倒の検討を行う。(L = " + ((float)SlabAll.Outline.MaxSize.Height / 1000F).ToString() + ")\r\n");
          sb.Append("  MtQ = ");
          for (int i = n - 1; i >= 0; i--) {
            if (i > 0) {
              sb.Append(m_QuakeY[i].ToString("0.0") + " x " + ((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
            } else {
              sb.Append(m_QuakeY[i].ToString("0.0") + " x (");
              sb.Append(((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
              sb.Append(((float)m_FloorLevel / 1000F).ToString() + " + ");
              sb.Append(((float)Footing.StandardDepth / 1000F).ToString() + ") = ");
              sb.Append(SlabAll.MtQuake.ToString("0.0") + " (kN･m)\r\n");
            }
          }
          sb.Append("  MtW = ");
          for (int i = n - 1; i >= 0; i--) {
            if (i > 0) {
              sb.Append(m_WindY[i].ToString("0.0") + " x " + ((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
            } else {
              sb.Append(m_WindY[i].ToString("0.0") + " x (");
              sb.Append(((float)m_FloorHeight[i] / 1000F).ToString() + " + ");
              sb.Append(((float)m_FloorLevel / 1000F).ToString() + " + ");
              sb.Append(((float)Footing.StandardDepth / 1000F).ToString() + ") = ");
              sb.Append(SlabAll.MtWind.ToString("0.0") + " (kN･m)\r\n");
            }
          }
        }

        // When the two moments are equal, the wind message is printed, since only a strictly
        // larger quake moment selects the first text.
        if (SlabAll.MtQuake > SlabAll.MtWind)
          sb.Append("  MtQ > MtW なので地震時の転倒ﾓｰﾒﾝﾄを採用する\r\n");
        else
          sb.Append("  MtW > MtQ なので風圧時の転倒ﾓｰﾒﾝﾄを採用する\r\n");
        // Mt, W and e are printed as held on SlabAll; the text states e = Mt / W, but the division
        // is not done here.
        sb.Append("  Mt = " + SlabAll.Mt.ToString("0.0") + " (kN･m)\r\n");
        sb.Append("  W = " + SlabAll.wTotal.ToString("0.0") + " (kN)\r\n");
        sb.Append("  e = Mt / W = " + SlabAll.e.ToString("0.000") + " (m)\r\n");
        // The overturning verdict compares e with half of Ls. For example, Ls = 8 passes while e ≤
        // 4.
        if (SlabAll.e <= SlabAll.Ls / 2F)
          sb.Append("  e ≦ L / 2 = " + SlabAll.Ls.ToString() + " / 2 → OK (転倒しない)\r\n");
        else
          sb.Append("  e ＞ L / 2 = " + SlabAll.Ls.ToString() + " / 2 → NG (転倒する)\r\n");
        // For e/L up to 1/6, the factor is linear: e/L = 0.1 gives α = 1 + 0.6 = 1.6. Beyond 1/6,
        // the second formula applies: e/L = 0.25 gives 2/3 / 0.25 ≈ 2.667.
        if (SlabAll.el <= 1F / 6F) {
          sb.Append("  e / L = " + SlabAll.el.ToString("0.000") + " ≦ 1 / 6 \r\n");
          sb.Append("  α = 1 + 6 x (e / L) = " + SlabAll.Alpha.ToString("0.000") + "\r\n");
        } else {
          // In this branch e/L is printed with one decimal, while the other branch uses three.
          sb.Append("  e / L = " + SlabAll.el.ToString("0.0") + " ＞ 1 / 6 \r\n");
          sb.Append("  α = 2 / 3 / (1 / 2 - e / L) = " + SlabAll.Alpha.ToString("0.000") + "\r\n");
        }
        // The short-term pressure equation is printed from Alpha, wTotal and Area. The result
        // shown is SlabAll.ws, whatever that value is.
        sb.Append("  σs = α x W / S = " + SlabAll.Alpha.ToString("0.000") + " x ");
        sb.Append(SlabAll.wTotal.ToString("0.0") + " / ");
        sb.Append(SlabAll.Area.ToString("0.0") + " = ");
        sb.Append(SlabAll.ws.ToString("0.0"));
        // The short-term pressure is allowed up to twice the long-term capacity, so fe = 50 gives
        // a limit of 100.
        if (SlabAll.ws <= 2F * Footing.SoilCapacity)
          sb.Append(" ≦ 2 x fe = " + (2F * Footing.SoilCapacity).ToString() + " … OK\r\n");
        else
          sb.Append(" ＞ 2 x fe = " + (2F * Footing.SoilCapacity).ToString() + " … NG\r\n");
        sb.Append("\r\n");
        #endregion
        #region 配筋
        //==================
        // 配筋
        //==================
        sb.Append("<<配筋>>\r\n");
        sb.Append("（凡例）\r\n");
        sb.Append("   σ：長期接地圧(kN/m²)\r\n");
        sb.Append("   Ws：スラブ重量(kN)\r\n");
        sb.Append("   Wy：１階床荷重(kN)\r\n");
        sb.Append("   As：スラブ面積(m²)\r\n");
        sb.Append(" σ' ：長辺方向の設計用地反力(kN/m²) = σ - (Ws + ΣWy) / As\r\n");
        sb.Append(" σex：短辺方向の設計用地反力(kN/m²) = σ' x Ly⁴ / (Lx⁴ + Ly⁴)\r\n");
        sb.Append("    M：曲げモーメント(kN･m)\r\n");
        sb.Append("  cl：スラブ下面～下端筋中心(mm)\r\n");
        sb.Append("  cu：スラブ上面～上端筋中心(mm)\r\n");
        sb.Append("    d：主筋中心～圧縮側最外縁の距離(mm) ※端部はスラブ上端～主筋、中央はスラブ下端～主筋\r\n");
        sb.Append("    j：応力中心間距離(mm) = 7 / 8 x d\r\n");
        sb.Append("   at：必要鉄筋量(mm²)\r\n");
        sb.Append("  atH：横筋必要鉄筋量(mm²)\r\n");
        sb.Append("  atV：縦筋必要鉄筋量(mm²)\r\n");
        sb.Append("\r\n");
        // The reinforcement section repeats for each slab; a separator line and heading are added
        // only when there are several slabs.
        for (int j = 0; j < lstSlab.Count; j++) {
          Slab slab = lstSlab[j];
          if (lstSlab.Count > 1) {
            sb.Append("--------------------------------------------------------------------------------------------\r\n");
            sb.Append("<スラブ " + (j + 1).ToString() + ">\r\n");
          }
          sb.Append("  ■スラブブロック単位の検討\r\n");
          // Each block prints its two span lengths, two design reactions and four
          // moment/depth/lever/area traces (short span end and middle, long span end and middle),
          // followed by the governing atH and atV.
          for (int i = 0; i < slab.Blocks.Count; i++) {
            SlabBlock block = slab.Blocks[i];
            sb.Append("  <ブロック " + (i + 1).ToString() + "> " + block.Location + " … " + block.OuterString + "\r\n");
            sb.Append("    Lx = " + block.Lx.ToString() + " (m)  Ly = " + block.Ly.ToString() + " (m)\r\n");
            sb.Append("    σ' = " + block.TraceSigmaL + "\r\n");
            sb.Append("    σex = " + block.TraceSigmaS + "\r\n");
            sb.Append("    短辺方向端部\r\n");
            sb.Append("      M = " + block.TraceMx1 + "\r\n");
            sb.Append("      d = " + block.TraceDx1 + "\r\n");
            sb.Append("      j = " + block.TraceJx1 + "\r\n");
            sb.Append("      at = " + block.TraceAtx1 + "\r\n");
            sb.Append("    短辺方向中央部\r\n");
            sb.Append("      M = " + block.TraceMx2 + "\r\n");
            sb.Append("      d = " + block.TraceDx2 + "\r\n");
            sb.Append("      j = " + block.TraceJx2 + "\r\n");
            sb.Append("      at = " + block.TraceAtx2 + "\r\n");
            sb.Append("    長辺方向端部\r\n");
            sb.Append("      M = " + block.TraceMy1 + "\r\n");
            sb.Append("      d = " + block.TraceDy1 + "\r\n");
            sb.Append("      j = " + block.TraceJy1 + "\r\n");
            sb.Append("      at = " + block.TraceAty1 + "\r\n");
            sb.Append("    長辺方向中央部\r\n");
            sb.Append("      M = " + block.TraceMy2 + "\r\n");
            sb.Append("      d = " + block.TraceDy2 + "\r\n");
            sb.Append("      j = " + block.TraceJy2 + "\r\n");
            sb.Append("      at = " + block.TraceAty2 + "\r\n");
            sb.Append("    atH = " + block.atH.ToString("0.000") + "\r\n");
            sb.Append("    atV = " + block.atV.ToString("0.000") + "\r\n");
            sb.Append("\r\n");
          }
          sb.Append("  ■配筋\r\n");
          if (isCalc) {
            // 計算配筋
            #region 横筋
            //-------------
            // 横筋
            //-------------
            if (slab.HBar.Length > 2) {
              // In calculated mode, the bar spec is shortened to the part before "@". For
              // "D13@200" that is "D13"; a spec without "@" is used whole. The length test skips
              // specs of two characters or fewer.
              string barName = slab.HBar;
              int objPos = slab.HBar.IndexOf("@");
              if (objPos != -1)
                barName = slab.HBar.Substring(0, objPos);
              // A lower-layer bar name is resolved only for double-layer slabs whose lower spec is
              // longer than two characters; otherwise barNameL stays empty.
              string barNameL = string.Empty;
              if (slab.IsDouble && slab.HLowerBar.Length > 2) {
                objPos = slab.HLowerBar.IndexOf("@");
                if (objPos == -1)
                  barNameL = slab.HLowerBar;
                else
                  barNameL = slab.HLowerBar.Substring(0, objPos);
              }
              // The upper bar's area alone drives the pitch calculation; the lower bar's area is
              // used only for display.
              float barArea = Footing.GetBarArea(barName);
              float barAreaL = Footing.GetBarArea(barNameL);
              // The pitch is the spacing in mm at which this bar supplies atH per metre. For
              // example, a = 127 and atH = 635 give 1000 × 127 / 635 = 200. If atH is zero, the
              // float division yields infinity, which lands in the MaxPitch branch below.
              float pitch = 1000F * barArea / slab.atH;
              // The int cast truncates, so the pitch is rounded down to a multiple of PitchRound.
              // With a step of 25, for example, 237.4 → 9 → 225.
              float pitchRound = Slab.PitchRound * (int)((float)(pitch / Slab.PitchRound));
              if (slab.IsDouble == false)
                sb.Append("    横筋：" + barName + "(a=" + barArea.ToString() + ")\r\n");
              else
                sb.Append("    横筋(上)：" + barName + "(a=" + barArea.ToString() + ")  横筋(下)：" + barNameL + "(a=" + barAreaL.ToString() + ")\r\n");
              sb.Append("      atH = " + slab.atH.ToString("0.000") + " (mm²)\r\n");
              // Within the allowed range, the rounded-down pitch is reported. Above MaxPitch,
              // MaxPitch itself is reported. Below MinPitch, the pitch is flagged NG. A NaN pitch
              // fails both comparisons and also reaches the NG text.
              if (Slab.MinPitch <= pitch && pitch <= Slab.MaxPitch)
                sb.Append("      pH = 1000 x a / atH = " + pitch.ToString("0.0") + " → " + pitchRound.ToString() + " (mm)\r\n");
              else if (Slab.MaxPitch < pitch)
                sb.Append("      pH = 1000 x a / atH = " + pitch.ToString("0.0") + " → " + Slab.MaxPitch.ToString() + " (mm)\r\n");
              else
                sb.Append("      pH = 1000 x a / atH = " + pitch.ToString("0.0") + " ＜ " + Slab.MinPitch.ToString() + " NG\r\n");
            }
            #endregion
            #region 縦筋
            //-------------
            // 縦筋
            //-------------
            if (slab.VBar.Length > 2) {
              // The vertical bars repeat the horizontal logic exactly, with VBar, VLowerBar and
              // atV in place of the horizontal fields.
              string barName = slab.VBar;
              int objPos = slab.VBar.IndexOf("@");
              if (objPos != -1)
                barName = slab.VBar.Substring(0, objPos);
              string barNameL = string.Empty;
              if (slab.IsDouble && slab.VLowerBar.Length > 2) {
                objPos = slab.VLowerBar.IndexOf("@");
                if (objPos == -1)
                  barNameL = slab.VLowerBar;
                else
                  barNameL = slab.VLowerBar.Substring(0, objPos);
              }
              float barArea = Footing.GetBarArea(barName);
              float barAreaL = Footing.GetBarArea(barNameL);
              // The vertical pitch follows the same formula: 1000 × a / atV. Its rounding and its
              // range test against MinPitch and MaxPitch match the horizontal case.
              float pitch = 1000F * barArea / slab.atV;
              float pitchRound = Slab.PitchRound * (int)((float)(pitch / Slab.PitchRound));
              if (slab.IsDouble == false)
                sb.Append("    縦筋：" + barName + "(a=" + barArea.ToString() + ")\r\n");
              else
                sb.Append("    縦筋(上)：" + barName + "(a=" + barArea.ToString() + ")  縦筋(下)：" + barNameL + "(a=" + barAreaL.ToString() + ")\r\n");
              sb.Append("      atV = " + slab.atV.ToString("0.000") + " (mm²)\r\n");
              if (Slab.MinPitch <= pitch && pitch <= Slab.MaxPitch)
                sb.Append("      pV = 1000 x a / atV = " + pitch.ToString("0.0") + " → " + pitchRound.ToString() + " (mm)\r\n");
              else if (Slab.MaxPitch < pitch)
                sb.Append("      pV = 1000 x a / atV = " + pitch.ToString("0.0") + " → " + Slab.MaxPitch.ToString() + " (mm)\r\n");
              else
                sb.Append("      pV = 1000 x a / atV = " + pitch.ToString("0.0") + " ＜ " + Slab.MinPitch.ToString() + " NG\r\n");
            }
            #endregion

          } else {
            // 最低出力
            //-------------
            // 横筋
            //-------------
            int objPos;
            // In minimum-rebar mode, the spec must contain "@". Without it, the horizontal block
            // prints nothing at all.
            objPos = slab.HBar.IndexOf("@");
            if (objPos != -1) {
              string barName = slab.HBar.Substring(0, objPos);
              float barArea = Footing.GetBarArea(barName);
              // The text after "@" is parsed as the pitch with Convert.ToSingle, which follows the
              // current culture. Non-numeric text throws here, and the outer catch rewraps the
              // exception.
              float pitch = System.Convert.ToSingle(slab.HBar.Substring(objPos + 1));
              // The provided area per metre is 1000 × a / pitch. For example, a = 127 at 200 gives
              // 635, which passes when atH ≤ 635.
              float pitch1000 = 1000F * barArea / pitch;
              if (slab.IsDouble == false) {
                sb.Append("    横筋：" + slab.HBar + "(a=" + barArea.ToString() + ")\r\n");
                sb.Append("      atH = " + slab.atH.ToString("0.0") + " (mm²)\r\n");
                // Equality counts as OK because the test is ≥.
                if (pitch1000 >= slab.atH)
                  sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ≧ " + slab.atH.ToString("0.0") + " OK\r\n");
                else
                  sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ＜ " + slab.atH.ToString("0.0") + " NG\r\n");
              } else {
                // For double-layer slabs, the lower spec must also contain "@"; otherwise nothing
                // is printed for the horizontal bars, not even the upper layer.
                objPos = slab.HLowerBar.IndexOf("@");
                if (objPos != -1) {
                  string barNameL = slab.HLowerBar.Substring(0, objPos);
                  float barAreaL = Footing.GetBarArea(barNameL);
                  float pitchL = System.Convert.ToSingle(slab.HLowerBar.Substring(objPos + 1));
                  sb.Append("    横筋(上)：" + slab.HBar + "(a=" + barArea.ToString() + ")  横筋(下)：" + slab.HLowerBar + "(a=" + barAreaL.ToString() + ")\r\n");
                  sb.Append("      atH = " + slab.atH.ToString("0.0") + " (mm²)\r\n");
                  // The OK/NG comparison uses only the upper bar's provided area; the lower bar
                  // appears only in the header line.
                  if (pitch1000 >= slab.atH)
                    sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ≧ " + slab.atH.ToString("0.0") + " OK\r\n");
                  else
                    sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ＜ " + slab.atH.ToString("0.0") + " NG\r\n");
                }
              }
            }
            //-------------
            // 縦筋
            //-------------
            objPos = slab.VBar.IndexOf("@");
            // The vertical bars follow the same minimum-mode path, checked against atV, and are
            // skipped when VBar has no "@".
            if (objPos != -1) {
              string barName = slab.VBar.Substring(0, objPos);
              float barArea = Footing.GetBarArea(barName);
              float pitch = System.Convert.ToSingle(slab.VBar.Substring(objPos + 1));
              float pitch1000 = 1000F * barArea / pitch;
              if (slab.IsDouble == false) {
                sb.Append("    縦筋：" + slab.VBar + "(a=" + barArea.ToString() + ")\r\n");
                sb.Append("      atV = " + slab.atV.ToString("0.0") + " (mm²)\r\n");
                if (pitch1000 >= slab.atV)
                  sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ≧ " + slab.atV.ToString("0.0") + " OK\r\n");
                else
                  sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ＜ " + slab.atV.ToString("0.0") + " NG\r\n");
              } else {
                // Here too, a double-layer slab whose lower vertical spec lacks "@" produces no
                // vertical output.
                objPos = slab.VLowerBar.IndexOf("@");
                if (objPos != -1) {
                  string barNameL = slab.VLowerBar.Substring(0, objPos);
                  float barAreaL = Footing.GetBarArea(barNameL);
                  float pitchL = System.Convert.ToSingle(slab.VLowerBar.Substring(objPos + 1));
                  sb.Append("    縦筋(上)：" + slab.VBar + "(a=" + barArea.ToString() + ")  縦筋(下)：" + slab.VLowerBar + "(a=" + barAreaL.ToString() + ")\r\n");
                  sb.Append("      atV = " + slab.atV.ToString("0.0") + " (mm²)\r\n");
                  if (pitch1000 >= slab.atV)
                    sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ≧ " + slab.atV.ToString("0.0") + " OK\r\n");
                  else
                    sb.Append("      at = 1000 x " + barArea.ToString() + " / " + pitch.ToString() + " = " + pitch1000.ToString("0.0") + " ＜ " + slab.atV.ToString("0.0") + " NG\r\n");
                }
              }
            }
          }
        }
        #endregion
        #region 重複除去
        // 改行が２つ以上続くのを無くす、スペースだけの行を無くす
        string[] lines = sb.ToString().Split('\r');
        // The text is split on CR, so each piece may begin with the LF of the previous CRLF. That
        // LF is removed before trimming.
        sb.Clear();
        for (int j = 0; j < lines.Length; j++) {
          // Trim also strips the leading indentation written above, so the returned lines carry no
          // indent. Lines that contain only spaces become empty and are dropped.
          string s = lines[j].Replace("\n", "").Trim();
          if (s != string.Empty)
            sb.Append(s + "\r");
        }
        // The kept lines are joined with a bare CR instead of CRLF.
        string stc = sb.ToString();
        // The trailing CR is removed. The section headers written above guarantee that at least
        // one line survives, so the string is never empty at this point.
        stc = stc.Substring(0, stc.Length - 1);
        return stc;
        #endregion
      } 
      catch (Exception ex) {
        // The new exception keeps only the original message text, with the class name and method
        // tag appended.
        throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CheckSlab)");
      }
    }
    #endregion
  }
  #endregion
}
