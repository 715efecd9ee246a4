/*
 * Checks and stress routines for footing beams on a drawing panel. Check4GoVentHole writes a text
 * report comparing the main bars and stirrup pitch of a beam at a vent hole against the required
 * areas. GetSlabLocation and GetFootingLocation test drawing objects against the Location2
 * polygons to label them "２階部" or "平屋部". The ratio helpers share a wall length or a column among
 * the SlabArea polygons that touch it. GetFootingStress gathers every footing, wall and column on
 * one axis, turns them into sorted points, and builds BeamStress segments; for frame structures it
 * also writes its totals back onto the Footing passed in. Each method rethrows any failure as an
 * ApplicationException.
 */
using SYRALIO;
using System;
using System.Drawing;
using System.Text;
namespace FootingDesigner
{
    public partial class Fd : IDisposable
    {

        #region 部材検討メソッド

        /// <summary>
        /// Builds the check report for one vent hole and returns it as text. OK/NG verdicts appear
        /// only inside the string, so a caller cannot read pass or fail in any other way. The
        /// required area is the larger of the long-term and short-term requirements, and both the
        /// upper and lower bars are tested against that single value.
        /// </summary>
        public string Check4GoVentHole(SpanTable st, VentHole vh)
        {
            //【検討項目】
            //1.面積による検定  (長期 || 短期)
            //  a) 上端筋 OK?
            //  b) 下端筋 OK?
            //2.スターラップピッチ OK?

            string PATH = m_ClassName + ".Check4GoVentHole";
            // Any failure is rethrown with PATH added to the message. This includes a stirrup
            // string that cannot be parsed and a Parameter array too short for an index read
            // below.
            try
            {
                StringBuilder sb = new StringBuilder();

                string upperMainBar = vh.UpperMainBar;
                string lowerMainBar = vh.LowerMainBar;
                string stirrup = vh.Stirrup;

                // Footing.GetAt turns a bar designation into the area that the report prints in
                // mm2. Provided areas come from the vent hole's upper and lower bars, and required
                // areas from MainBarLong and MainBarShort.
                float A_GetUpperMainBar = Footing.GetAt(upperMainBar);
                float A_GetLowerMainBar = Footing.GetAt(lowerMainBar);
                float A_RequiredLongMainBar = Footing.GetAt(vh.MainBarLong);
                float A_RequiredShortMainBar = Footing.GetAt(vh.MainBarShort);
                // A starts at the long-term area and is replaced only when the short-term area is
                // strictly larger. For example, long 253.4 and short 387.0 give A = 387.0, while
                // two equal values keep the long-term one.
                float A = A_RequiredLongMainBar;
                if (A_RequiredShortMainBar > A_RequiredLongMainBar)
                {
                    A = A_RequiredShortMainBar;
                }
                // Everything from index 4 onward in the stirrup designation is read as the pitch.
                // A string shorter than four characters, or one with a non-numeric tail, throws
                // here.
                float stirrupPitch = Convert.ToSingle(stirrup.Substring(4));
                // Parameter holds preformatted lookup keys. Indices 0 to 3 feed the long-term
                // text, 4 and 5 the short-term lookup, and 7 to 9 the Rgk lines for the non-end
                // beam types. Index 6 is not read in this method.
                string[] parameter = vh.Parameter;

                // The header line gives location, code, width b and depth D in mm. The next line
                // lists the bar and stirrup designations as given.
                sb.Append("【" + vh.Location + "：" + vh.Code + "】 " +
                    "b = " + vh.b.ToString() + "(mm)  " +
                    "D = " + vh.D.ToString() + "(mm)\r\n");
                sb.Append("  主筋(上)：" + vh.UpperMainBar + "    " +
                    "主筋(下)：" + vh.LowerMainBar + "    " +
                    "スターラップ：" + vh.Stirrup + "\r\n");
                // The long-term section records the four keys (h1, h2, span, λ) used to look up
                // the required bars, followed by the required designation and its area.
                sb.Append("  <<長期の検討>>\r\n");
                sb.Append("    h1 = " + parameter[0] + ", " +
                    "h2 = " + parameter[1] + ", " +
                    "ｽﾊﾟﾝ = " + parameter[2] + ", " +
                    "λ = " + parameter[3] + " で表引きする。\r\n");
                sb.Append("    必要配筋:" + vh.MainBarLong + "(" + Footing.GetAt(vh.MainBarLong).ToString() + " mm2)\r\n");
                sb.Append("    必要配筋:" + vh.MainBarLong + "(" + Footing.GetAt(vh.MainBarLong).ToString() + " mm2)\r\n");
                sb.Append("  <<短期の検討>>\r\n");

                // The short-term part is written only when MainBarShort is not empty. Otherwise a
                // single line notes that the long-term requirement is used.
                if (vh.MainBarShort != string.Empty)
                {
                    // For BeamType "端部", the bearing-wall pull-out force Nc (kN) and wall length
                    // Lw (mm) are printed. The lookup then uses parameter[4] and parameter[5]
                    // directly.
                    if (vh.Footing.BeamType == "端部")
                    {
                        sb.Append(
                            "    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る基礎梁に分類される。\r\n");
                        sb.Append(
                            "    耐力壁柱脚引抜力 = " + vh.Footing.Nc.ToString() + "(kN)  " +
                            "耐力壁長さ = " + vh.Footing.Lw.ToString() + "(mm)ゆえ、\r\n");
                        sb.Append(
                            "    引抜力 = " + parameter[4] + "  " +
                            "耐力壁長さ = " + parameter[5] + "で表引きする。\r\n");

                        sb.Append("    必要配筋:" + vh.MainBarShort + "(" +
                                Footing.GetAt(vh.MainBarShort).ToString() + " " + "mm2)\r\n");
                    }
                    else
                    {
                        // "中間1" and every other non-end type differ only in this classification
                        // sentence. The pull-out, span, Rgk and required-bar lines that follow are
                        // shared.
                        if (vh.Footing.BeamType == "中間1")
                        {
                            sb.Append(
                                "    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る" +
                                "基礎梁以外の基礎梁に分類される" +
                                "(耐力壁有り)。\r\n");
                        }
                        else
                        {
                            sb.Append(
                                "    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る" +
                                "基礎梁以外の基礎梁に分類される" +
                                "(直交耐力壁有り)。\r\n");
                        }

                        sb.Append(
                            "    耐力壁柱脚引抜力 = " + vh.Footing.Nc.ToString() + "(kN)  " +
                            "耐力壁長さ = " + vh.Footing.Lw.ToString() + "(mm)" +
                            "  " +
                            "ｽﾊﾟﾝ = " + vh.Footing.SpanS.ToString() + "(mm)\r\n");

                        // Rgk is shown as looked up from span parameter[7] and load position
                        // parameter[8]. The pull-out line prints Rgk x Nc, but takes the product
                        // from parameter[9] rather than computing it here.
                        sb.Append(
                                "    ｽﾊﾟﾝ = " + parameter[7] + "  荷重位置 = " + parameter[8] + "でRgkを表引きすると、" +
                                "Rgk = " + vh.Footing.Rgk.ToString() + "\r\n");

                        sb.Append(
                            "    引抜力 = Rgk x " + vh.Footing.Nc.ToString() + " = " +
                            parameter[9] + "(kN)\r\n");

                        sb.Append(
                            "    引抜力 = " + parameter[4] + "  " +
                            "耐力壁長さ = " + parameter[5] + "で表引きする。\r\n");

                        sb.Append("    必要配筋:" + vh.MainBarShort + "(" +
                            Footing.GetAt(vh.MainBarShort).ToString() + " " + "mm2)\r\n");
                    }

                    // The comparison text names which requirement governs. Ties favour long-term,
                    // matching how A was chosen above.
                    if (A_RequiredLongMainBar >= A_RequiredShortMainBar)
                    {
                        sb.Append(
                            "  長期の必要鉄筋量:" + A_RequiredLongMainBar.ToString() + " ≧ " +
                            "短期の必要鉄筋量:" + A_RequiredShortMainBar.ToString() + " " +
                            "ゆえ\r\n");

                        sb.Append("  必要鉄筋量:" +
                            A_RequiredLongMainBar.ToString() + " (mm2)\r\n");
                    }
                    else
                    {
                        sb.Append(
                            "  長期の必要鉄筋量:" + A_RequiredLongMainBar.ToString() + " ＜ " +
                            "短期の必要鉄筋量:" + A_RequiredShortMainBar.ToString() + " " +
                            "ゆえ\r\n");

                        sb.Append("  必要鉄筋量:" +
                            A_RequiredShortMainBar.ToString() + " (mm2)\r\n");
                    }
                }
                else
                {
                    sb.Append("    本基礎梁は短期の検討対象外であるため" +
                        "長期の必要配筋を使用する。\r\n");
                }

                // Upper bars pass when their area is at least A, so an exact match prints OK.
                if (A_GetUpperMainBar >= A)
                {
                    sb.Append("  主筋(上)鉄筋量:" + A_GetUpperMainBar.ToString() + " ≧ " +
                            "必要鉄筋量:" + A.ToString() + " … OK\r\n");
                }
                else
                {
                    sb.Append("  主筋(上)鉄筋量:" + A_GetUpperMainBar.ToString() + " ＜ " +
                            "必要鉄筋量:" + A.ToString() + " … NG\r\n");
                }

                // Lower bars use the same A and the same inclusive test as the upper bars.
                if (A_GetLowerMainBar >= A)
                {
                    sb.Append("  主筋(下)鉄筋量:" + A_GetLowerMainBar.ToString() + " ≧ " +
                        "必要鉄筋量:" + A.ToString() + " … OK\r\n");
                }
                else
                {
                    sb.Append("  主筋(下)鉄筋量:" + A_GetLowerMainBar.ToString() + " ＜ " +
                        "必要鉄筋量:" + A.ToString() + " … NG\r\n");
                }

                // The pitch passes when it does not exceed Footing.StirrupPitchMax; an equal pitch
                // is OK.
                if (stirrupPitch <= Footing.StirrupPitchMax)
                {
                    sb.Append("  ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁ:" + stirrupPitch.ToString() + " ≦ " +
                        "最大ﾋﾟｯﾁ:" + Footing.StirrupPitchMax.ToString() + " … OK\r\n");
                }
                else
                {
                    sb.Append("  ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁ:" + stirrupPitch.ToString() + " ＞ " +
                        "最大ﾋﾟｯﾁ:" + Footing.StirrupPitchMax.ToString() + " … NG\r\n");
                }

                return sb.ToString();
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message + "(" + PATH + ")");
            }
        }

        /// <summary>床が2階部か平屋部かを返す</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="slab">ポリゴン</param>
        /// <returns>2階部の場合は"２階部"、それ以外は"平屋部"</returns>
        public string GetSlabLocation(DrawingPanel dp, PolygonObject slab)
        {
            // Only the exception message is carried into the new ApplicationException, with no
            // method path added.
            try
            {
                // Polygons on the Location2 layer mark the region treated as two-storey.
                Polygons polys = dp.Polygons.SearchByLayer(LayerEnum.Location2.ToString());
                for (int i = 0; i < polys.Count; i++)
                {
                    PolygonObject poly = polys[i];

                    // A slab counts as two-storey as soon as any one of its vertices lies inside
                    // or on the edge of any Location2 polygon. Only vertices are tested, never
                    // edges or area overlap.
                    for (int j = 0; j < slab.Points.Length; j++)
                    {
                        PointF point = slab.Points[j];
                        if (poly.IsInsideOrOnline(point))
                        {
                            return "２階部";
                        }
                    }
                }
                // This label is reached when there are no Location2 polygons or no vertex falls in
                // any of them.
                return "平屋部";
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>基礎梁が２階壁線にかかるか判定する</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="footing">基礎</param>
        /// <returns>２階基礎の場合は"２階部"、それ以外は"平屋部"</returns>
        public string GetFootingLocation(DrawingPanel dp, LineObject footing)
        {
            // Failures are rewrapped with only their message kept.
            try
            {
                // The same Location2 polygons are used as in GetSlabLocation.
                Polygons polys = dp.Polygons.SearchByLayer(LayerEnum.Location2.ToString());
                for (int i = 0; i < polys.Count; i++)
                {
                    PolygonObject poly = polys[i];

                    // The first Location2 polygon that IsInclude accepts for the footing line,
                    // called with both flags true, decides "２階部". Search order does not matter
                    // because any hit returns the same label.
                    if (poly.IsInclude(footing, true, true))
                    {
                        return "２階部";
                    }
                }
                return "平屋部";
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>
        /// Returns the target slab's share of a wall's length, wl / (wl + aWl), where aWl is the
        /// length the wall shares with every other SlabArea polygon's sides. Example: 3640 along
        /// the target and 1820 along a neighbour give 3640 / 5460 ≈ 0.667. The result is negated
        /// (−0.667) when a neighbour's side duplicates the target side that held the wall. Returns
        /// 0 when the wall does not touch the target slab.
        /// </summary>
        private float GetDupulicatedWallRatio(DrawingPanel dp, PolygonObject targetSlab,
                                             LineObject wall)
        {
            try
            {
                //重なる壁長さを取得
                float wl = 0;
                // exceptionLine keeps the target side where the overlap was found. Only the first
                // overlapping side is counted because the loop breaks there.
                LineObject exceptionLine = null;
                for (int j = 0; j < targetSlab.Side.Length; j++)
                {
                    LineObject line = targetSlab.Side[j];
                    LineObject duplicated = line.GetDuplicated(wall);
                    if (duplicated != null)
                    {
                        wl = duplicated.GetLength();
                        exceptionLine = line;
                        break;
                    }
                }
                // When no side overlaps the wall, the part of the wall lying within the slab is
                // used instead, which covers walls inside the slab.
                if (wl == 0)
                {
                    LineObject included = targetSlab.IncludedLine(wall, true, true);
                    if (included != null) wl = included.GetLength();
                }
                // The early return keeps the later division from being 0 / 0 when the wall does
                // not touch the target at all.
                if (wl == 0) return 0;

                float aWl = 0;
                bool isExcepted = false;
                // Every SlabArea polygon except the target, excluded through IsMatch, adds the
                // length of each of its sides that overlaps the wall.
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        PolygonObject poly = dp.Polygons[i];
                        if (!poly.IsMatch(targetSlab))
                        {
                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                LineObject line = poly.Side[j];
                                LineObject duplicated = line.GetDuplicated(wall);
                                if (duplicated != null)
                                {
                                    aWl += duplicated.GetLength();
                                    // The flag can only be set when the wall lay on a target side.
                                    // For a wall found by the inside fallback, exceptionLine stays
                                    // null and the ratio stays positive.
                                    if ((exceptionLine != null) && (exceptionLine.IsDuplicate(line)))
                                    {
                                        isExcepted = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Both branches have the same magnitude; only the sign carries the flag.
                if (isExcepted)
                {
                    return -wl / (wl + aWl);
                }
                else
                {
                    return wl / (wl + aWl);
                }
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>点(C,K筋)柱が内部柱となる割合を返す</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="footing">基礎</param>
        /// <param name="column">柱</param>
        /// <returns>内部柱の割合(0%～100%)</returns>
        private float GetColumnRatio(DrawingPanel dp, LineObject footing, PointObject column)
        {
            // Collects the distinct SlabArea polygons that the column belongs to.
            System.Collections.Generic.List<PolygonObject> polys =
                            new System.Collections.Generic.List<PolygonObject>();

            try
            {
                //柱が基礎上にあるか？
                if (!footing.Contains(column.Point, true)) return 0;

                //二重基礎本数取得
                string[] layers = { LayerEnum.LineFooting.ToString() };
                // Every LineFooting line passing through the column point is found. Their count is
                // a divisor in the ratio, so a doubled footing halves each share.
                Lines lines = dp.Lines.SearchByPoint(layers, column.Point, true);

                //柱が何枚の床にかかるか取得
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    // Only SlabArea polygons take part in the count.
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        PolygonObject poly = dp.Polygons[i];
                        // A slab holding the column inside, not yet in the list, is added, and the
                        // break then ends the whole slab scan at once.
                        if (poly.IsInside(column))
                        {
                            if (!polys.Contains(poly))
                            {
                                polys.Add(poly);
                                break;
                            }
                        }
                        for (int j = 0; j < poly.Side.Length; j++)
                        {
                            LineObject l1 = poly.Side[j];
                            // A slab also counts when one of its sides overlaps this footing and
                            // passes through the column. This break leaves only the side loop, and
                            // the scan moves on to the next polygon.
                            if (l1.IsDuplicate(footing) && (l1.Contains(column.Point, true)))
                            {
                                //該当床が内部区域になければ、追加
                                if (!polys.Contains(poly)) polys.Add(poly);
                                break;
                            }
                        }
                    }
                }
                // The share is 1 / (slabs × footing lines). Example: a column on a side shared by
                // two slabs with one footing line gives 1 / (2 × 1) = 0.5. With no slab found, the
                // divisor is the footing line count alone.
                if (polys.Count > 0)
                    return 1f / (polys.Count * lines.Count);
                else
                    return 1f / lines.Count;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>
        /// Returns the share of a column that the target slab takes, splitting it evenly among
        /// every SlabArea polygon that has the column on an edge or at a corner.
        /// </summary>
        private float GetDupulicatedColumnRatio(DrawingPanel dp, PolygonObject targetSlab,
                                            PointObject column)
        {
            try
            {
                // The IsOnLine test runs with its flag false, and the corner test accepts both
                // external and internal corners.
                bool isOnLine = targetSlab.IsOnLine(column.Point, false);
                bool isCorner = targetSlab.IsExternalCorner(column.Point)
                                || targetSlab.IsInternalCorner(column.Point);
                // A column neither on an edge nor at a corner belongs wholly to the slab when it
                // is inside, giving 1. Otherwise it belongs to none of it, giving 0.
                if ((!isOnLine) && (!isCorner))
                {
                    if (targetSlab.IsInside(column.Point)) return 1f;
                    return 0;
                }

                // The count starts at 1 for the target slab itself.
                float cnt = 1;
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        PolygonObject poly = dp.Polygons[i];
                        if (!poly.IsMatch(targetSlab))
                        {
                            // Each other slab that has the column on an edge, or failing that at a
                            // corner, adds one. A slab counts at most once.
                            if (poly.IsOnLine(column.Point, false)) cnt++;
                            else if (poly.IsExternalCorner(column.Point)
                                     || poly.IsInternalCorner(column.Point))
                            {
                                cnt++;
                            }
                        }
                    }
                }
                // Example: a column at the meeting corner of four slabs gives 1 / 4 = 0.25.
                return 1f / cnt;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>偏心基礎が存在するかを返す</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <returns>偏心基礎が存在する場合はTrue、それ以外はFalse</returns>
        public bool ExistEccentricFooting(DrawingPanel dp)
        {
            // Failures are rewrapped with only their message kept.
            try
            {
                string layer = LayerEnum.LineFooting.ToString();
                // Only lines on the LineFooting layer are examined.
                Lines lines = dp.Lines.SearchByLayer(layer);
                for (int i = 0; i < lines.Count; i++)
                {
                    LineObject line = lines[i];
                    // Lines without a "Shape" entry in Info are skipped rather than treated as
                    // concentric.
                    if (line.Info.ContainsKey("Shape"))
                    {
                        string shape = line.Info["Shape"].ToString();
                        // Substring matching is used, so any shape name containing "NunoL" or
                        // "NunoTiH" anywhere counts. The first such line returns true.
                        if ((shape.IndexOf("NunoL") != -1)
                            || (shape.IndexOf("NunoTiH") != -1))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>布基礎の断面応力を返す</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="fg">布基礎</param>
        /// <param name="isPlus">符号が正の場合はTrue</param>
        /// <returns>断面応力のリスト</returns>
        private System.Collections.Generic.List<BeamStress> GetFootingStress(
                                        DrawingPanel dp, Footing fg, bool isPlus = true)
        {
            // Working lists: collinear footings, free ends of the footing run, bearing walls,
            // columns (real or built from wall ends), and the sorted stations where segments start
            // and end.
            System.Collections.Generic.List<Footing> lstFootings =
                            new System.Collections.Generic.List<Footing>();
            System.Collections.Generic.List<PointF> endPoints =
                            new System.Collections.Generic.List<PointF>();
            System.Collections.Generic.List<Wall> lstWalls =
                            new System.Collections.Generic.List<Wall>();
            System.Collections.Generic.List<Column> lstColumns = new
                            System.Collections.Generic.List<Column>();
            System.Collections.Generic.List<PointF> lstPoints =
                            new System.Collections.Generic.List<PointF>();
            // The finally block clears the lists whether the method returns or throws.
            try
            {
                string[] footingLayer = { LayerEnum.LineFooting.ToString() };
                string[] wallLayer = { LayerEnum.Wall1.ToString() };
                string[] columnLayer = { LayerEnum.Column1.ToString() };
                //基礎梁ｵﾌﾞｼﾞｪｸﾄを基準に同一軸上の全基礎を取得し、
                //始点、終点の座標を取得
                LineObject line = new LineObject(new PointF(-99999, fg.Sy), new PointF(99999, fg.Sy));
                // A probe line ±99999 long is laid along the footing's axis: Y fixed at Sy for a
                // horizontal footing, X fixed at Sx for a vertical one. Collinear objects beyond
                // that range are not picked up.
                if (fg.IsVertical)
                {
                    line = new LineObject(new PointF(fg.Sx, -99999), new PointF(fg.Sx, 99999));
                }
                // All footing lines overlapping the probe are taken as the footings on this axis.
                Lines lines = dp.Lines.SearchDuplicatedLines(footingLayer, line);
                // An end of a footing line joins endPoints only when no other collinear footing
                // starts or ends at the same point. Example: (0,0)–(3640,0) and (3640,0)–(7280,0)
                // share 3640, so endPoints holds only 0 and 7280.
                for (int i = 0; i < lines.Count; i++)
                {
                    LineObject l = lines[i];
                    Footing f = new Footing(this,dp, l);
                    lstFootings.Add(f);

                    bool existStart = false;
                    bool existEnd = false;
                    for (int j = 0; j < lines.Count; j++)
                    {
                        if (!lines[j].Equals(l))
                        {
                            if ((l.Start.Equals(lines[j].Start))
                             || (l.Start.Equals(lines[j].End)))
                            {
                                existStart = true;
                            }
                            if ((l.End.Equals(lines[j].Start))
                             || (l.End.Equals(lines[j].End)))
                            {
                                existEnd = true;
                            }
                        }
                    }
                    if (!existStart) endPoints.Add(l.Start);
                    if (!existEnd) endPoints.Add(l.End);
                }

                // Footings and free ends are sorted by their comparers. In a frame structure, the
                // first and last sorted ends become the outer stations.
                FootingSortComparer fComparer = new FootingSortComparer();
                lstFootings.Sort(fComparer);
                PointFSortComparer pComparer = new PointFSortComparer();
                endPoints.Sort(pComparer);
                // Any exception raised here, including one from an empty endPoints list, is
                // rewrapped by the catch below.
                if (IsFrameStructure)
                {
                    if (!lstPoints.Contains(endPoints[0]))
                    {
                        lstPoints.Add(endPoints[0]);
                    }
                    if (!lstPoints.Contains(endPoints[endPoints.Count - 1]))
                    {
                        lstPoints.Add(endPoints[endPoints.Count - 1]);
                    }
                }
                // A footing end becomes a station only when all searches at it come back empty.
                // These are a bearing wall found on the outward side, a column at the point, and a
                // footing continuing beyond it. For frame structures there is also a wall crossing
                // the footing that starts or ends exactly at the point.
                for (int i = 0; i < lstFootings.Count; i++)
                {
                    Footing f = lstFootings[i];
                    // Horizontal footings use Left and Right searches; vertical footings use the
                    // same tests with Bottom and Top.
                    if (f.IsHorizontal)
                    {
                        LineObject leftBearWall = dp.Lines.SearchByLeft(wallLayer, f.Start);
                        PointObject column = dp.Points.Search(columnLayer, f.Start);
                        LineObject rightFooting = dp.Lines.SearchByRight(footingLayer, f.Start);
                        PointObject leftFrameWall = null;
                        if (IsFrameStructure)
                        {
                            // Crossing walls through the start count only when one of their own
                            // ends is that point. A wall merely passing through does not count.
                            Lines crossLines = dp.Lines.SearchCrossLines(wallLayer, f.LObject, f.Start);
                            for (int j = 0; j < crossLines.Count; j++)
                            {
                                LineObject l = crossLines[j];
                                if (l.Start.Equals(f.Start) || l.End.Equals(f.Start))
                                {
                                    leftFrameWall = new PointObject(f.Start);
                                    break;
                                }
                            }
                        }
                        if ((leftBearWall == null)
                            && (column == null)
                            && (rightFooting == null)
                            && (leftFrameWall == null))
                        {
                            if (!lstPoints.Contains(f.Start))
                            {
                                lstPoints.Add(f.Start);
                            }
                        }
                        // The end point gets the same four tests with the directions mirrored.
                        LineObject rightBearWall = dp.Lines.SearchByRight(wallLayer, f.End);
                        PointObject column2 = dp.Points.Search(columnLayer, f.End);
                        LineObject leftFooting = dp.Lines.SearchByLeft(footingLayer, f.End);
                        PointObject rightFrameWall = null;
                        if (IsFrameStructure)
                        {
                            Lines crossLines = dp.Lines.SearchCrossLines(wallLayer, f.LObject, f.End);
                            for (int j = 0; j < crossLines.Count; j++)
                            {
                                LineObject l = crossLines[j];
                                if (l.Start.Equals(f.End) || l.End.Equals(f.End))
                                {
                                    rightFrameWall = new PointObject(f.End);
                                    break;
                                }
                            }
                        }
                        if ((rightBearWall == null)
                            && (column2 == null)
                            && (leftFooting == null)
                            && (rightFrameWall == null))
                        {
                            if (!lstPoints.Contains(f.End))
                            {
                                lstPoints.Add(f.End);
                            }
                        }
                    }
                    else
                    {
                        // This is the vertical case: Bottom plays the role of Left and Top the
                        // role of Right.
                        LineObject bottomBearWall = dp.Lines.SearchByBottom(wallLayer, f.Start);
                        PointObject column = dp.Points.Search(columnLayer, f.Start);
                        LineObject topFooting = dp.Lines.SearchByTop(footingLayer, f.Start);
                        PointObject topFrameWall = null;
                        if (IsFrameStructure)
                        {
                            Lines crossLines = dp.Lines.SearchCrossLines(wallLayer, f.LObject, f.Start);
                            for (int j = 0; j < crossLines.Count; j++)
                            {
                                LineObject l = crossLines[j];
                                if (l.Start.Equals(f.Start) || l.End.Equals(f.Start))
                                {
                                    topFrameWall = new PointObject(f.Start);
                                    break;
                                }
                            }
                        }
                        if ((bottomBearWall == null)
                            && (column == null)
                            && (topFooting == null)
                            && (topFrameWall == null))
                        {
                            if (!lstPoints.Contains(f.Start))
                            {
                                lstPoints.Add(f.Start);
                            }
                        }
                        // The end of a vertical footing mirrors the start tests.
                        LineObject topBearWall = dp.Lines.SearchByTop(wallLayer, f.End);
                        PointObject column2 = dp.Points.Search(columnLayer, f.End);
                        LineObject bottomFooting = dp.Lines.SearchByBottom(footingLayer, f.End);
                        PointObject bottomFrameWall = null;
                        if (IsFrameStructure)
                        {
                            Lines crossLines = dp.Lines.SearchCrossLines(wallLayer, f.LObject, f.End);
                            for (int j = 0; j < crossLines.Count; j++)
                            {
                                LineObject l = crossLines[j];
                                if (l.Start.Equals(f.End) || l.End.Equals(f.End))
                                {
                                    bottomFrameWall = new PointObject(f.End);
                                    break;
                                }
                            }
                        }
                        if ((topBearWall == null)
                            && (column2 == null)
                            && (bottomFooting == null)
                            && (bottomFrameWall == null))
                        {
                            if (!lstPoints.Contains(f.End))
                            {
                                lstPoints.Add(f.End);
                            }
                        }
                    }
                }
                // Walls lying along the same axis are read through the same probe line.
                Lines walls = dp.Lines.SearchDuplicatedLines(wallLayer, line);
                for (int i = 0; i < walls.Count; i++)
                {
                    Wall w = new Wall(this,dp, walls[i]);
                    // A FrameBearing wall becomes two column stations at its ends. Each carries
                    // the wall's left or right NL, NSPlus and NSMinus values in Info before the
                    // Column is built from the point.
                    if (w.Type == WallTypeEnum.FrameBearing)
                    {
                        PointObject pLeft = new PointObject(w.Start);
                        pLeft.Layer = LayerEnum.Column1.ToString();
                        pLeft.Info.Set("NL", w.NLLeft);
                        pLeft.Info.Set("NSPlus", w.NSLeftPlus);
                        pLeft.Info.Set("NSMinus", w.NSLeftMinus);
                        Column cLeft = new(this,dp,pLeft);
                        lstColumns.Add(cLeft);
                        if (!lstPoints.Contains(cLeft.Point))
                        {
                            lstPoints.Add(cLeft.Point);
                        }

                        PointObject pRight = new PointObject(w.End);
                        pRight.Layer = LayerEnum.Column1.ToString();
                        pRight.Info.Set("NL", w.NLRight);
                        pRight.Info.Set("NSPlus", w.NSRightPlus);
                        pRight.Info.Set("NSMinus", w.NSRightMinus);
                        Column cRight = new(this,dp,pRight);
                        lstColumns.Add(cRight);
                        if (!lstPoints.Contains(cRight.Point))
                        {
                            lstPoints.Add(cRight.Point);
                        }
                    }
                    else if (w.Type == WallTypeEnum.Bearing)
                    {
                        lstWalls.Add(w);
                        if (!lstPoints.Contains(w.MidPoint))
                        {
                            lstPoints.Add(w.MidPoint);
                        }
                    }
                }
                // Sorting the stations makes each neighbouring pair one beam segment along the
                // axis.
                WallSortComparer wComparer = new WallSortComparer();
                lstWalls.Sort(wComparer);
                PointFSortComparer pComparer2 = new PointFSortComparer();
                lstPoints.Sort(pComparer2);
                System.Collections.Generic.List<BeamStress> stress = new
                                                System.Collections.Generic.List<BeamStress>();
                // In a non-frame structure, each pair of neighbouring stations is one segment.
                // Moments are applied only at stations that are bearing-wall midpoints.
                if (!IsFrameStructure)
                {
                    for (int i = 0; i < lstPoints.Count - 1; i++)
                    {
                        PointF p = lstPoints[i];
                        PointF np = lstPoints[i + 1];

                        #region 距離取得

                        float L1 = (p.X - lstPoints[0].X) / 1000;
                        float L2 = (np.X - lstPoints[0].X) / 1000;
                        if (fg.IsVertical)
                        {
                            L1 = (p.Y - lstPoints[0].Y) / 1000;
                            L2 = (np.Y - lstPoints[0].Y) / 1000;
                        }

                        #endregion

                        // Walls are matched by midpoint and columns by point, at the segment's
                        // left station p and right station np.
                        Wall lw = lstWalls.Find(w => w.MidPoint.Equals(p));
                        Wall rw = lstWalls.Find(w => w.MidPoint.Equals(np));
                        Column lc = lstColumns.Find(c => c.Point.Equals(p));
                        Column rc = lstColumns.Find(c => c.Point.Equals(np));

                        // Each wall end moment is Mh + Mh·(StandardHeight + StandardDepth) /
                        // (2·m_WallHeight·m_Inflection). Example: Mh = 12, height + depth = 700,
                        // m_WallHeight = 2800, m_Inflection = 0.5 give 12·700 / 2800 = 3, so 15.
                        if (lw != null)
                        {
                            if (rw != null)
                            {
                                //算定式①:階高が等しい場合
                                float calM1 = lw.Mh *
                                                 (Footing.StandardHeight + Footing.StandardDepth) /
                                                  (2 * m_WallHeight * m_Inflection);
                                float calM2 = rw.Mh *
                                                (Footing.StandardHeight + Footing.StandardDepth) /
                                                (2 * m_WallHeight * m_Inflection);

                                float sLeft = lw.Mh + calM1;
                                float sRight = rw.Mh + calM2;

                                // The left end moment is negated and the right end kept positive,
                                // giving the sign convention passed to BeamStress.
                                BeamStress bs = new BeamStress(p, -sLeft, np, sRight);
                                stress.Add(bs);
                            }
                            else if (rc != null)
                            {
                                //算定式①:階高が等しい場合
                                float calM1 = lw.Mh *
                                                 (Footing.StandardHeight + Footing.StandardDepth) /
                                                  (2 * m_WallHeight * m_Inflection);
                                float sLeft = lw.Mh + calM1;

                                BeamStress bs = new BeamStress(p, -sLeft, np, 0);
                                stress.Add(bs);
                            }
                            else
                            {
                                //算定式①:階高が等しい場合
                                float calM1 = lw.Mh *
                                                 (Footing.StandardHeight + Footing.StandardDepth) /
                                                  (2 * m_WallHeight * m_Inflection);
                                float sLeft = lw.Mh + calM1;

                                BeamStress bs = new BeamStress(p, -sLeft, np, 0);
                                stress.Add(bs);
                            }
                        }
                        else if (lc != null)
                        {
                            if (rw != null)
                            {
                                //算定式①:階高が等しい場合
                                float calM2 = rw.Mh *
                                                (Footing.StandardHeight + Footing.StandardDepth) /
                                                (2 * m_WallHeight * m_Inflection);

                                float sRight = rw.Mh + calM2;

                                BeamStress bs = new BeamStress(p, 0, np, sRight);
                                stress.Add(bs);
                            }
                        }
                        else
                        {
                            if (rw != null)
                            {
                                //算定式①:階高が等しい場合
                                float calM2 = rw.Mh *
                                                (Footing.StandardHeight + Footing.StandardDepth) /
                                                (2 * m_WallHeight * m_Inflection);

                                float sRight = rw.Mh + calM2;

                                BeamStress bs = new BeamStress(p, 0, np, sRight);
                                stress.Add(bs);
                            }
                        }
                    }
                }
                else
                {
                    // In a frame structure, the column forces (NSPlus, or NSMinus when isPlus is
                    // false) are balanced as a simple beam. totalP sums −n·L1 about the first
                    // station and totalNP sums −n·L2 about the last, with distances in metres.
                    float totalP = 0;
                    float totalNP = 0;
                    for (int i = 0; i < lstPoints.Count; i++)
                    {
                        PointF p = lstPoints[i];
                        Column column = lstColumns.Find(c => c.Point.Equals(p));
                        if (column != null)
                        {
                            float n = column.NSPlus;
                            if (!isPlus) n = column.NSMinus;


                            #region 距離取得

                            float L1 = (p.X - lstPoints[0].X) / 1000;
                            float L2 = (lstPoints[lstPoints.Count - 1].X - p.X) / 1000;
                            if (!fg.IsHorizontal)
                            {
                                L1 = (p.Y - lstPoints[0].Y) / 1000;
                                L2 = (lstPoints[lstPoints.Count - 1].Y - p.Y) / 1000;
                            }

                            #endregion

                            totalP += -n * L1;
                            totalNP += -n * L2;
                        }
                    }
                    float L3 = 0;
                    float r1 = 0, r2 = 0;
                    // Reactions come from moment balance over the span L3 in metres. Example: one
                    // column n = 10 at 2 m on a 6 m run gives totalP = −20 and totalNP = −40. That
                    // yields r2 = −3.33 and r1 = −6.67, which sum to −n.
                    if (lstPoints.Count > 0)
                    {
                        if (fg.IsHorizontal)
                        {
                            L3 = lstPoints[lstPoints.Count - 1].X - lstPoints[0].X;
                        }
                        else
                        {
                            L3 = lstPoints[lstPoints.Count - 1].Y - lstPoints[0].Y;
                        }
                        r2 = totalP / (L3 / 1000);
                        r1 = totalNP / (L3 / 1000);
                    }
                    float pBefore = 0;
                    float qBefore = 0;

                    // pArray holds a grid label for each station, qArray the shear in each
                    // segment, and mArray the moment at each station.
                    string[] pArray = new string[lstPoints.Count];
                    float[] qArray = new float[lstPoints.Count - 1];
                    float[] mArray = new float[lstPoints.Count];

                    for (int i = 0; i < lstPoints.Count - 1; i++)
                    {
                        // The station's location string has its spaces removed and is split at the
                        // comma. The first part is used for horizontal footings and the second for
                        // vertical ones. The last station is labelled on the final pass.
                        string[] p1 = GetPointLocation(dp, new PointObject(lstPoints[i]), false).Replace(" ", "").Split(',');
                        if (fg.IsHorizontal) pArray[i] = p1[0]; else pArray[i] = p1[1];
                        if (i == lstPoints.Count - 2)
                        {
                            string[] p2 = GetPointLocation(dp, new PointObject(lstPoints[i + 1]), false).Replace(" ", "").Split(',');
                            if (fg.IsHorizontal) pArray[i + 1] = p2[0]; else pArray[i + 1] = p2[1];
                        }

                        // The shear p starts as r1 at the first station and is carried forward
                        // afterwards, adding each column force met at the current station.
                        float p = 0;
                        if (i == 0) p += r1;
                        else p = pBefore;
                        Column column = lstColumns.Find(c => c.Point.Equals(lstPoints[i]));
                        if (column != null)
                        {
                            if (isPlus) p += column.NSPlus;
                            else p += column.NSMinus;
                        }
                        // Each segment's end moment is the previous moment plus shear times the
                        // segment length in metres. Continuing the example: 0 + (−6.67)(2) =
                        // −13.33 at the column. The shear then becomes 3.33, and −13.33 + 3.33·4
                        // returns 0 at the far end.
                        float L = DrawingPanel.GetDistanceFromPtoP(lstPoints[i], lstPoints[i + 1]) / 1000;
                        float s = qBefore + p * L;
                        // The last segment's end moment is set to exactly 0, closing the simply
                        // supported run even when rounding leaves a remainder.
                        if (i == lstPoints.Count - 2)
                        {
                            s = 0;
                        }
                        // In this branch, BeamStress carries the moments at the two ends of the
                        // segment.
                        BeamStress bs = new BeamStress(lstPoints[i], qBefore, lstPoints[i + 1], s);
                        stress.Add(bs);
                        qArray[i] = p;

                        // The first station's moment is always 0; each pass fills the next
                        // station's moment.
                        mArray[0] = 0;
                        mArray[i + 1] = s;
                        pBefore = p;
                        qBefore = s;
                    }
                    // Results go to the plus or minus fields of fg depending on isPlus.
                    // TotalLength and Parray are shared, so whichever call runs last sets them.
                    if (isPlus)
                    {
                        fg.MtotalLeftPlus = totalP;
                        fg.MtotalRightPlus = totalNP;
                        fg.TotalLength = L3;
                        fg.RleftPlus = r1;
                        fg.RrightPlus = r2;

                        fg.Parray = pArray;
                        fg.QarrayPlus = qArray;
                        fg.MarrayPlus = mArray;
                    }
                    else
                    {
                        fg.MtotalLeftMinus = totalP;
                        fg.MtotalRightMinus = totalNP;
                        fg.TotalLength = L3;
                        fg.RleftMinus = r1;
                        fg.RrightMinus = r2;

                        fg.Parray = pArray;
                        fg.QarrayMinus = qArray;
                        fg.MarrayMinus = mArray;
                    }
                }
                return stress;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                lstFootings = null;
                endPoints = null;
                lstWalls = null;
                lstColumns = null;
                lstPoints = null;
            }
        }

        /// <summary>
        /// Simple beam of span l = a + b with a point load p at distance a from the left support.
        /// It returns [left reaction p·b/l, right reaction p·a/l, moment at x]. Example: p = 10, a
        /// = 2, b = 4 give 6.67 and 3.33; the moment is 13.33 at x = 2 and 10·2·3/6 = 10 at x = 3.
        /// </summary>
        private double[] GetStress(double p, double a, double b, double x)
        {
            try
            {
                double l = a + b;
                double ra = (p * b) / l;
                double rb = (p * a) / l;
                double m = (p * b * x) / l;
                // Past the load point, the moment is measured from the right support instead.
                if (x > a)
                {
                    m = (p * a * (l - x)) / l;
                }
                return new double[] { ra, rb, m };
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
        }

        /// <summary>片持基礎梁情報を取得する</summary>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="footing">基礎</param>
        /// <returns>存在する場合は基礎梁、ない場合はnull</returns>
        private LineObject GetCantiFooting(DrawingPanel dp, LineObject footing)
        {
            // Gathers the overlaps between this footing and the edges of cantilever slabs.
            System.Collections.Generic.List<LineObject> lstCantiFooting = new System.Collections.Generic.List<LineObject>();
            try
            {
                // A footing without an "IsCanti" entry in Info never yields a cantilever part.
                if (!footing.Info.ContainsKey("IsCanti")) return null;

                // Only SlabArea polygons flagged IsXCanti or IsYCanti are examined.
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        PolygonObject poly = dp.Polygons[i];
                        if (poly.Info.ContainsKey("IsXCanti") || poly.Info.ContainsKey("IsYCanti"))
                        {
                            string cantiDir = GetSlabCantiDirection(dp, poly);
                            for (int j = 0; j < poly.Side.Length; j++)
                            {
                                LineObject l = poly.Side[j];
                                LineObject dup = l.GetDuplicated(footing);
                                if (dup != null)
                                {
                                    // The edge's position on the slab must match the cantilever
                                    // direction. Left or Right directions keep left or right
                                    // edges, and Bottom or Top directions keep bottom or top
                                    // edges.
                                    PolygonLocationEnum loct = poly.GetLocation(l);
                                    if (cantiDir.IndexOf("Left") != -1 || cantiDir.IndexOf("Right") != -1)
                                    {
                                        if (loct == PolygonLocationEnum.Left || loct == PolygonLocationEnum.Right)
                                        {
                                            lstCantiFooting.Add(dup);
                                        }
                                    }
                                    else if (cantiDir.IndexOf("Bottom") != -1 || cantiDir.IndexOf("Top") != -1)
                                    {
                                        if (loct == PolygonLocationEnum.Bottom || loct == PolygonLocationEnum.Top)
                                        {
                                            lstCantiFooting.Add(dup);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The overall extent of the kept overlaps is measured along the axis of the first
                // overlap.
                float min = float.MaxValue;
                float max = float.MinValue;
                for (int i = 0; i < lstCantiFooting.Count; i++)
                {
                    if (lstCantiFooting[0].IsHorizontal)
                    {
                        if (lstCantiFooting[i].Left.X < min) min = lstCantiFooting[i].Left.X;
                        if (lstCantiFooting[i].Right.X > max) max = lstCantiFooting[i].Right.X;
                    }
                    else
                    {
                        if (lstCantiFooting[i].Bottom.Y < min) min = lstCantiFooting[i].Bottom.Y;
                        if (lstCantiFooting[i].Top.Y > max) max = lstCantiFooting[i].Top.Y;
                    }
                }
                // A result is produced only when overlaps exist and span a nonzero length.
                if (lstCantiFooting.Count > 0 && min != max)
                {
                    if (footing.IsHorizontal)
                    {
                        PointF lt = new PointF(min, footing.Sy);
                        PointF rt = new PointF(max, footing.Sy);
                        // The end of the extent nearer its matching footing end is stretched to
                        // that footing end. Example: footing 0–5460 with overlaps 4550–5460 gives
                        // gaps 4550 and 0, so the result is 4550–5460; overlaps 0–910 give 0–910.
                        if (Math.Abs(footing.Left.X - min) < Math.Abs(footing.Right.X - max))
                        {
                            lt = new PointF(footing.Left.X, footing.Sy);
                        }
                        else
                        {
                            rt = new PointF(footing.Right.X, footing.Sy);
                        }
                        return new LineObject(lt, rt);
                    }
                    else
                    {
                        PointF lt = new PointF(footing.Sx, min);
                        PointF rt = new PointF(footing.Sx, max);
                        // The vertical case applies the same rule, with Bottom and Top in place of
                        // Left and Right.
                        if (Math.Abs(footing.Bottom.Y - min) < Math.Abs(footing.Top.Y - max))
                        {
                            lt = new PointF(footing.Sx, footing.Bottom.Y);
                        }
                        else
                        {
                            rt = new PointF(footing.Sx, footing.Top.Y);
                        }
                        return new LineObject(lt, rt);
                    }
                }
                // Returns null when no cantilever slab edge overlaps the footing or the overlaps
                // have zero extent.
                return null;
            }
            catch (Exception exp)
            {
                throw new ApplicationException(exp.Message);
            }
            finally
            {
                lstCantiFooting = null;
            }
        }

        #endregion

    }
}
