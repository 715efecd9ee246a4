/*
 * Builds slab models from the drawing panel and then sums them for an overturning check. CalcSlab
 * makes one Slab for each polygon on the SlabArea layer. For each slab it gathers the line
 * footings inside that area and loads each footing's Nl list with wall and column loads. It also
 * collects the floor polygons and slab blocks, computes wl and, when asked, re-derives the bar
 * pitches. CalcOverturning takes the slabs returned by CalcSlab, sums their weights and the storey
 * moments, picks a direction and computes the ground pressure ws. Both methods rethrow any failure
 * as an ApplicationException tagged with the class and method name.
 */
namespace FootingDesigner
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using SYRALIO;

    /// <summary>
    /// 計算関係
    /// </summary>
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// スラブを計算で求める
        /// </summary>
        /// <param name="dp">用紙</param>
        /// <param name="isCalc">true 計算する</param>
        /// <returns></returns>
        public List<Slab> CalcSlab(DrawingPanel dp, bool isCalc)
        {
            // Any exception below is replaced by an ApplicationException that carries only the
            // message text plus the method tag, with no inner exception passed on.
            try
            {
                List<Slab> lstSlab = new List<Slab>();

                string[] layerOfLine = { LayerEnum.LineFooting.ToString() };
                // These one-element arrays are the layer filters handed to the line and point
                // search calls further down.
                string[] layerOfWall = { LayerEnum.Wall1.ToString() };
                string[] layerOfColumn = { LayerEnum.Column1.ToString() };

                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    // Only SlabArea polygons yield slabs, so the returned list follows the order
                    // of those polygons in dp.Polygons.
                    if (dp.Polygons[i].Layer != LayerEnum.SlabArea.ToString()) continue;
                    PolygonObject slabArea = dp.Polygons[i];

                    Slab slab = new Slab(this, dp, slabArea);

                    //直线基础を求める
                    for (int j = 0; j < dp.Lines.Count; j++)
                    {
                        if (dp.Lines[j].Layer != LayerEnum.LineFooting.ToString()) continue;
                        LineObject objLF = dp.Lines[j];
                        //直線基礎がスラブ領域内に含まれているか
                        if (!slabArea.IsInclude(objLF, true, true)) continue;

                        Footing footing = new Footing(this, dp, objLF);

                        //重複線の長さを計算する
                        //減衰線はマイナス値で格納されている
                        float dl = this.GetDupulicatedWallRatio(dp, slabArea, objLF);
                        if (dl != 1.0f)
                        {
                            if (dl >= 0.0f) footing.LengthRatio = dl;    //長さ負担割合
                            else footing.WeightRatio = -dl;             //減衰部分の長さ負担割合
                        }
                        slab.Footings.Add(footing);
                    }
                    //直線基礎を並び替えする
                    FootingSortComparer comparer = new FootingSortComparer();
                    // The wall and column pass below, and CalcOverturning later, walk the footings
                    // in this sorted order.
                    slab.Footings.Sort(comparer);

                    //直線基礎ごとの壁を求める
                    for (int j = 0; j < slab.Footings.Count; j++)
                    {
                        Footing footing = slab.Footings[j];
                        LineObject footingObject = footing.LObject;
                        // Emptying Nl means it holds only the wall and column loads added in this
                        // pass, whatever the Footing constructor may have put there.
                        footing.Nl.Clear();

                        // Every wall lying along the footing line is recorded in footing.Walls,
                        // but FrameBearing walls add no load, and neither does a wall whose NL is
                        // zero.
                        Lines eLines = dp.Lines.SearchDuplicatedLines(layerOfWall, footingObject);
                        for (int k = 0; k < eLines.Count; k++)
                        {
                            LineObject onLine = eLines[k];
                            Wall wall = new Wall(this, dp, onLine);
                            footing.Walls.Add(wall);
                            if (wall.Type == WallTypeEnum.FrameBearing) continue;
                            if (wall.NL != (float)0.0)
                            {
                                //荷重を減らす
                                LineObject aline = slabArea.IncludedLine(onLine, true, true);
                                // A wall contributes only when part of it lies inside this slab
                                // area. Its ratio's sign is dropped, so length-type and
                                // weight-type ratios scale the load the same way: NL 10 with dl
                                // -0.5 adds 5 to Nl.
                                if (aline != null)
                                {
                                    float dl = this.GetDupulicatedWallRatio(dp, slabArea, onLine);
                                    if (dl < 0.0f) dl = -dl;
                                    footing.Nl.Add(dl * wall.NL);
                                }
                            }
                        }

                        //直線基礎上の柱を求める
                        List<PointObject> points = dp.Points.SearchOnLine(layerOfColumn, footingObject).ToList();

                        //+++++++++++++++++++++++++++++++++++++++++++++
                        //枠付き耐震壁の場合
                        //柱位置にある枠付き耐震壁は柱が負担するものと
                        //する
                        if (IsFrameStructure)
                        {
                            Lines extLines;

                            //直線基礎上にあるラインを取得する
                            extLines = dp.Lines.SearchDuplicatedLines(layerOfWall, footingObject);
                            // The first pass walks walls lying along the footing. Each wall end
                            // that sits on the footing with a nonzero NLLeft or NLRight becomes a
                            // Column1 point carrying that value under "NL". Unlike the second
                            // pass, it does not look for an existing point at the same position
                            // before adding.
                            for (int k = 0; k < extLines.Count; k++)
                            {
                                Wall wall = new Wall(this, dp, extLines[k]);

                                //端点座標が直線基礎上にあるか
                                //あれば柱位置にある枠付き耐震壁を柱と
                                //して登録する
                                if (footingObject.Contains(wall.Start, true))
                                {
                                    if (wall.NLLeft != (float)0.0)
                                    {
                                        PointObject obj = new PointObject(wall.Start);
                                        // Giving the synthetic point the Column1 layer and an NL
                                        // entry lets it go through the same Column construction
                                        // and GetColumnRatio step below as a drawn column.
                                        obj.Layer = LayerEnum.Column1.ToString();
                                        obj.Info.Set("NL", wall.NLLeft);
                                        points.Add(obj);
                                    }
                                }
                                if (footingObject.Contains(wall.End, true))
                                {
                                    if (wall.NLRight != (float)0.0)
                                    {
                                        PointObject obj = new PointObject(wall.End);
                                        obj.Layer = LayerEnum.Column1.ToString();
                                        obj.Info.Set("NL", wall.NLRight);
                                        points.Add(obj);
                                    }
                                }
                            }
                            //直線基礎の両端点に連なる耐震壁ラインと
                            //直線基礎上のt形交点に連なる耐震壁ラインを調べる
                            Lines ll = dp.Lines.SearchByPoint(layerOfWall, footingObject.Start, true);
                            ll.AddLines(dp.Lines.SearchByPoint(layerOfWall, footingObject.End, true));
                            ll.AddLines(dp.Lines.SearchTCrossLines(layerOfWall, footingObject));
                            for (int k = 0; k < ll.Count; k++)
                            {
                                Wall wall = new Wall(this, dp, ll[k]);

                                //端点座標が直線基礎上にあるか
                                //あれば柱位置にある枠付き耐震壁を柱と
                                //して登録する
                                //登録前に柱があるかの判定をする
                                if (footingObject.Contains(wall.Start, true))
                                {
                                    if (wall.NLLeft != (float)0.0)
                                    {
                                        // The match uses exact coordinate equality, so a column or
                                        // point from the first pass at the same spot blocks a
                                        // second entry. It also catches a line returned by more
                                        // than one of the combined searches.
                                        PointObject onCol = points.Find(delegate (PointObject c) { return c.Point.Equals(wall.Start); });
                                        if (onCol == null)
                                        {
                                            PointObject obj = new PointObject(wall.Start);
                                            obj.Layer = LayerEnum.Column1.ToString();
                                            obj.Info.Set("NL", wall.NLLeft);
                                            points.Add(obj);
                                        }
                                    }
                                }
                                if (footingObject.Contains(wall.End, true))
                                {
                                    if (wall.NLRight != (float)0.0)
                                    {
                                        PointObject onCol = points.Find(delegate (PointObject c) { return c.Point.Equals(wall.End); });
                                        if (onCol == null)
                                        {
                                            PointObject obj = new PointObject(wall.End);
                                            obj.Layer = LayerEnum.Column1.ToString();
                                            obj.Info.Set("NL", wall.NLRight);
                                            points.Add(obj);
                                        }
                                    }
                                }
                            }
                        }
                        //+++++++++++++++++++++++++++++++++++++++++++++

                        //柱のソート
                        PointSortComparer pointComparer = new PointSortComparer();
                        // The points are sorted so that footing.Columns and the order of the Nl
                        // entries follow PointSortComparer.
                        points.Sort(pointComparer);

                        for (int k = 0; k < points.Count; k++)
                        {
                            PointObject pItem = points[k];
                            Column col = new Column(this, dp, pItem);
                            footing.Columns.Add(col);

                            //柱が扱う荷重比を求める
                            float dl = this.GetColumnRatio(dp, footingObject, pItem);
                            if (col.NL != (float)0.0 && dl != (float)0.0) footing.Nl.Add(dl * col.NL);
                        }
                    }

                    //フロアボックスを求める
                    for (int j = 0; j < dp.Polygons.Count; j++)
                    {
                        if (dp.Polygons[j].Layer != LayerEnum.Floor1.ToString()) continue;
                        PolygonObject poly = dp.Polygons[j];
                        //スラブ領域に入っているか、スラブ領域に含まれているか判定
                        if (slabArea.IsInsideOrOnline(poly)) slab.FloorAreas.Add(poly);
                        else if (poly.IsInsideOrOnline(slabArea)) slab.FloorAreas.Add(poly);
                    }
                    // This is the total load per unit area: a sum of 120 over Area 40 gives 3.
                    // Float division means an Area of zero yields infinity or NaN rather than an
                    // exception.
                    slab.wl = (slab.Weight + slab.WfSum + slab.NlSum + slab.WySum) / slab.Area;

                    //スラブ厚が違う箇所がないかを調べる

                    float atH = 0.0f;
                    float atV = 0.0f;
                    // atH and atV take the largest values among the SlabBlock polygons inside this
                    // slab area. They stay 0 when there are none, which makes the pitch code fall
                    // back to MaxPitch.
                    for (int j = 0; j < dp.Polygons.Count; j++)
                    {
                        if (dp.Polygons[j].Layer != LayerEnum.SlabBlock.ToString()) continue;
                        PolygonObject poly = dp.Polygons[j];
                        if (!slabArea.IsInsideOrOnline(poly)) continue;
                        //異形形状のスラブ厚
                        SlabBlock sb = new SlabBlock(dp, slab, poly);
                        if (sb.atH > atH) atH = sb.atH;
                        if (sb.atV > atV) atV = sb.atV;
                        slab.Blocks.Add(sb);
                    }
                    slab.atH = atH;
                    slab.atV = atV;
                    if (isCalc)
                    {
                        //+++++++++++++++++++++++++++++++++
                        //スラブ厚より決まる
                        //スラブ筋ピッチの調整

                        //=================
                        //主筋径の抽出
                        if (slab.HBar.Length > 2)
                        {
                            string dia = slab.HBar;
                            int pos = slab.HBar.IndexOf("@");
                            if (pos != -1) dia = slab.HBar.Substring(0, pos);
                            string ldia = string.Empty;
                            // The lower bar text is read only for double-layer slabs; otherwise
                            // ldia stays empty.
                            if (slab.IsDouble && slab.HLowerBar.Length > 2)
                            {
                                pos = slab.HLowerBar.IndexOf("@");
                                if (pos == -1) ldia = slab.HLowerBar; else ldia = slab.HLowerBar.Substring(0, pos);
                            }

                            float area1 = Footing.GetBarArea(dia);
                            float area2 = Footing.GetBarArea(ldia);

                            float pitch = Slab.MaxPitch;
                            // The pitch is 1000 times the bar area divided by atH, then rounded
                            // down to a multiple of PitchRound by the int cast and capped at
                            // MaxPitch. For example, area1 127, atH 600 and PitchRound 25 give
                            // 211.67, then 8 × 25 = 200.
                            if (slab.atH > 0.0f) pitch = 1000.0f * area1 / slab.atH;

                            pitch = Slab.PitchRound * (int)(pitch / Slab.PitchRound);
                            if (pitch > Slab.MaxPitch) pitch = Slab.MaxPitch;

                            // An accepted pitch is written back into the slab object's Info as
                            // diameter@pitch. The lower bar gets the same pitch, even when ldia is
                            // empty.
                            if (pitch >= Slab.MinPitch)
                            {
                                slab.HPitch = pitch;
                                slab.Object.Info.Set("HBar", dia + "@" + pitch.ToString("0"));
                                if (slab.IsDouble)
                                    slab.Object.Info.Set("HLowerBar", ldia + "@" + pitch.ToString("0"));
                            }
                            else
                            {
                                string msg3 = "・ｽﾗﾌﾞ筋ﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                // The IndexOf check means that when both the horizontal and the
                                // vertical pitch fall below MinPitch, Result still receives this
                                // line only once.
                                if (slab.Result.ToString().IndexOf(msg3) == -1) slab.Result.Append(msg3);
                            }
                        }

                        // The vertical direction repeats the horizontal steps using VBar,
                        // VLowerBar and atV.
                        if (slab.VBar.Length > 2)
                        {
                            string dia = slab.VBar;
                            int pos = slab.VBar.IndexOf("@");
                            if (pos != -1) dia = slab.VBar.Substring(0, pos);
                            string ldia = string.Empty;
                            if (slab.IsDouble && slab.VLowerBar.Length > 2)
                            {
                                pos = slab.VLowerBar.IndexOf("@");
                                if (pos == -1) ldia = slab.VLowerBar; else ldia = slab.VLowerBar.Substring(0, pos);
                            }

                            float area1 = Footing.GetBarArea(dia);
                            float area2 = Footing.GetBarArea(ldia);

                            float pitch = Slab.MaxPitch;
                            if (slab.atV > 0.0f) pitch = 1000.0f * area1 / slab.atV;

                            pitch = Slab.PitchRound * (int)(pitch / Slab.PitchRound);
                            if (pitch > Slab.MaxPitch) pitch = Slab.MaxPitch;

                            if (pitch >= Slab.MinPitch)
                            {
                                slab.VPitch = pitch;
                                slab.Object.Info.Set("VBar", dia + "@" + pitch.ToString("0"));
                                if (slab.IsDouble)
                                    slab.Object.Info.Set("VLowerBar", ldia + "@" + pitch.ToString("0"));
                            }
                            else
                            {
                                string msg3 = "・ｽﾗﾌﾞ筋ﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                if (slab.Result.ToString().IndexOf(msg3) == -1) slab.Result.Append(msg3);
                            }
                        }
                    }
                    // Slabs are added whether or not isCalc is set; isCalc only controls the pitch
                    // rewrite.
                    lstSlab.Add(slab);
                }
                return lstSlab;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CalcSlab" + ")");
            }
        }

        /// <summary>
        /// 転倒検討用
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="lstSlab"></param>
        public Slab CalcOverturning(DrawingPanel dp, List<Slab> lstSlab)
        {
            // One list is reused for every slab and cleared at the start of each iteration.
            List<Footing> lstF = new List<Footing>();

            try
            {
                float area = 0.0f;
                float wSlab = 0.0f;
                float wFooting = 0.0f;
                float wNl = 0.0f;
                float wWall = 0.0f;
                float wFloor = 0.0f;

                for (int i = 0; i < lstSlab.Count; i++)
                {
                    Slab sl = lstSlab[i];
                    lstF.Clear();

                    area += sl.Area;
                    // The slab self-weight is SgRc × Area × Thickness / 1000: SgRc 24, Area 50 and
                    // Thickness 150 give 180.
                    wSlab += Footing.SgRc * sl.Area * sl.Thickness / 1000f;
                    wFloor += sl.WySum;

                    for (int j = 0; j < sl.Footings.Count; j++)
                    {
                        Footing f = sl.Footings[j];
                        lstF.Add(f);
                        // Every footing's Nl entries, from both walls and columns, feed the single
                        // total wNl.
                        wNl += f.Nl.Sum();
                    }
                    for (int j = 0; j < lstF.Count; j++)
                    {
                        Footing f = lstF[j];
                        // Both ratios scale the footing weight: Weight 5, Length 6000, LengthRatio
                        // 0.5 and WeightRatio 1 give 5 × 0.5 × 6000 / 1000 = 15.
                        if (f.WeightRatio == 1.0f && f.LengthRatio == 1.0f)
                            wFooting += f.Weight * f.Length / 1000f;
                        else
                            wFooting += f.WeightRatio * f.Weight * f.LengthRatio * f.Length / 1000f;
                    }
                }
                // The storey arrays must hold at least max entries (storeys plus one for a
                // penthouse); otherwise indexing throws and the error is rewrapped below.
                int max = this.m_NofStories;
                if (this.m_HasPentHouse) max += 1;

                float quakeX = 0.0f;
                float quakeY = 0.0f;
                float windX = 0.0f;
                float windY = 0.0f;
                for (int i = 0; i < max; i++)
                {
                    // Each storey's force is multiplied by its own storey height only. Entry 0
                    // also adds FloorLevel and StandardDepth: QuakeX [100, 50], heights [3000,
                    // 2800], level 500 and depth 500 give 400 + 140 = 540.
                    if (i > 0)
                    {
                        quakeX += this.m_QuakeX[i] * this.m_FloorHeight[i] / 1000f;
                        quakeY += this.m_QuakeY[i] * this.m_FloorHeight[i] / 1000f;
                        windX += this.m_WindX[i] * this.m_FloorHeight[i] / 1000f;
                        windY += this.m_WindY[i] * this.m_FloorHeight[i] / 1000f;
                    }
                    else
                    {
                        quakeX += this.m_QuakeX[i] * (this.m_FloorHeight[i] + this.m_FloorLevel + Footing.StandardDepth) / 1000f;
                        quakeY += this.m_QuakeY[i] * (this.m_FloorHeight[i] + this.m_FloorLevel + Footing.StandardDepth) / 1000f;
                        windX += this.m_WindX[i] * (this.m_FloorHeight[i] + this.m_FloorLevel + Footing.StandardDepth) / 1000f;
                        windY += this.m_WindY[i] * (this.m_FloorHeight[i] + this.m_FloorLevel + Footing.StandardDepth) / 1000f;
                    }
                }
                PolygonObject outline = this.GetOutline(dp);
                // The throw is caught by the handler below and rewrapped with the method tag.
                if (outline == null) { throw new ApplicationException("外形線が入力されていません。"); }

                string direction = string.Empty;
                float ls = 0.0f;
                float mt = 0.0f;
                // The shorter plan side decides the direction, with ls taken from that side in
                // metres. mt is the larger of the quake and wind moments for that direction.
                if (outline.MaxSize.Width < outline.MaxSize.Height)
                {
                    direction = "X";
                    ls = outline.MaxSize.Width / 1000f;
                    if (quakeX > windX) mt = quakeX; else mt = windX;
                }
                else if (outline.MaxSize.Height < outline.MaxSize.Width)
                {
                    direction = "Y";
                    ls = outline.MaxSize.Height / 1000f;
                    if (quakeY > windY) mt = quakeY; else mt = windY;
                }
                else
                {
                    // For a square outline, the larger quake moment and the larger wind moment are
                    // compared, and the overall largest sets the direction. Ties favour quake and
                    // X. For example, quakeX 300, quakeY 200, windX 250 and windY 350 pick windY,
                    // so the direction is Y.
                    if (quakeX >= quakeY)
                    {
                        if (windX >= windY)
                        {
                            //地震X vs 風X
                            if (quakeX >= windX)
                            {
                                direction = "X";
                                ls = outline.MaxSize.Width / 1000f;
                                mt = quakeX;
                            }
                            else
                            {
                                direction = "X";
                                ls = outline.MaxSize.Width / 1000f;
                                mt = windX;
                            }
                        }
                        else
                        {
                            //地震X vs 風Y
                            if (quakeX >= windY)
                            {
                                direction = "X";
                                ls = outline.MaxSize.Width / 1000f;
                                mt = quakeX;
                            }
                            else
                            {
                                direction = "Y";
                                ls = outline.MaxSize.Height / 1000f;
                                mt = windY;
                            }
                        }
                    }
                    else
                    {
                        if (windX >= windY)
                        {
                            //地震Y vs 風X
                            if (quakeY >= windX)
                            {
                                direction = "Y";
                                ls = outline.MaxSize.Height / 1000f;
                                mt = quakeY;
                            }
                            else
                            {
                                direction = "X";
                                ls = outline.MaxSize.Width / 1000f;
                                mt = windX;
                            }
                        }
                        else
                        {
                            //地震Y vs 風Y
                            if (quakeY >= windY)
                            {
                                direction = "Y";
                                ls = outline.MaxSize.Height / 1000f;
                                mt = quakeY;
                            }
                            else
                            {
                                direction = "Y";
                                ls = outline.MaxSize.Height / 1000f;
                                mt = windY;
                            }
                        }
                    }
                }

                //計算書作成域の変数
                float W = wSlab + wFooting + wNl + wFloor;
                // e is the eccentricity mt / W, and el is its ratio to ls. Below 1/6, alpha = 1 +
                // 6el; above it, alpha = (2/3) / (0.5 − el), and both forms give 2 at el = 1/6.
                // For example, mt 540, W 3000, ls 9 and area 60 give el 0.02, alpha 1.12 and ws
                // 56.
                float e = mt / W;
                float el = e / ls;
                float alpha = 1.0f + 6.0f * el;
                if (el > 0.16666667f) alpha = 0.66666667f / (0.5f - el);
                float ws = alpha * W / area;

                // A new Slab carries only the totals and the check values; it is not added to
                // lstSlab.
                Slab target = new Slab(this);
                target.Area = area;

                target.wSlab = wSlab;
                target.wFooting = wFooting;
                target.wNl = wNl;
                target.wFloor = wFloor;

                target.Outline = outline;
                target.Ls = ls;
                target.ShortDirection = direction;
                // Only the moments for the chosen direction are stored, so the other direction's
                // quake and wind values are not kept.
                if (target.ShortDirection == "X")
                {
                    target.MtQuake = quakeX;
                    target.MtWind = windX;
                }
                else
                {
                    target.MtQuake = quakeY;
                    target.MtWind = windY;
                }

                target.Mt = mt;
                target.e = e;
                target.el = el;
                target.Alpha = alpha;
                target.ws = ws;
                return target;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CalcOverturning" + ")");
            }
            finally
            {
                lstF = null;
            }
        }

    }
}
