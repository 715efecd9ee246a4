/*
 * Reads the drawing panel's layered lines, points and polygons to find the geometry a footing
 * design needs: which way a cantilever slab overhangs, which slab blocks and slab areas touch a
 * footing, which vent holes sit on it, and the spans (openings) it is split into between supports.
 * Each method filters dp's collections by comparing Layer with a LayerEnum value's string, then
 * uses the LineObject and PolygonObject geometry tests such as IsDuplicate, IsInsideOrOnline,
 * GetSubtracted and GetDuplicatedLocation. GetOpenings does most of the work: it cuts the footing
 * line into pieces at walls, columns and crossings, stretches the end pieces onto adjoining
 * supports, cuts out the cantilever and wraps each piece in an Opening. GetNeighborWalls then
 * finds the bearing walls nearest an opening's two ends. Most methods rethrow any failure as a new
 * ApplicationException that carries only the original message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using SYRALIO;

namespace FootingDesigner
{
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// Returns the side toward which targetSlab overhangs, which is opposite the side where
        /// other slab areas touch it. It records where each side of every other SlabArea polygon
        /// lies relative to targetSlab, then decides per axis flagged in Info. If only LeftSide is
        /// found the result is "Right", only RightSide gives "Left", only BottomSide gives "Top"
        /// and only TopSide gives "Bottom". With both flags the two answers are joined, so
        /// neighbours on LeftSide and BottomSide give "Right|Top".
        /// </summary>
        private string GetSlabCantiDirection(DrawingPanel dp, PolygonObject targetSlab)
        {
            List<PolygonObject> slabs = new List<PolygonObject>();
            try
            {
                // Only the presence of the IsXCanti and IsYCanti keys is tested here and below;
                // their values are never read. A slab with neither key is not treated as a
                // cantilever and gets an empty string instead of an exception.
                if (!targetSlab.Info.ContainsKey("IsXCanti") && !targetSlab.Info.ContainsKey("IsYCanti")) return string.Empty;

                for (int i = 0; i < dp.Polygons.Count; ++i)
                {
                    // Equals keeps the target out of the neighbour list; otherwise its own sides
                    // would be matched against itself.
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString() && !dp.Polygons[i].Equals(targetSlab))
                    {
                        PolygonObject setPoly = dp.Polygons[i];
                        slabs.Add(dp.Polygons[i]);
                    }
                }
                // Collects every matching location name, separated by "|". Repeated names are
                // kept, since later steps only test whether a name is present.
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < slabs.Count; ++i)
                {
                    for (int j = 0; j < slabs[i].Side.Length; ++j)
                    {
                        PolygonObject locatedSlab = slabs[i];
                        LineObject lObject = locatedSlab.Side[j];
                        // Each side of each neighbouring slab is located against targetSlab. Any
                        // result other than Error is recorded, so one neighbour can add several
                        // names.
                        string loc = targetSlab.GetDuplicatedLocation(lObject).ToString();
                        if (loc != PolygonLocationEnum.Error.ToString())
                        {
                            if (sb.Length > 0) sb.Append("|");
                            sb.Append(loc);
                        }
                    }
                }
                // If no side of any other slab was located, nothing could anchor the cantilever,
                // so the method fails instead of returning a direction.
                if (sb.Length == 0)
                    throw new ApplicationException("片持ちｽﾗﾌﾞの周囲にｽﾗﾌﾞがありません。");

                string direction = string.Empty;
                // Turns the names back into an array so that LINQ Contains can test membership by
                // whole name.
                string[] searchResult = sb.ToString().Split(new char[] { '|' });

                // With both flags, X and Y are decided independently and each adds at most one
                // word. The "|" guards before Right and Left have no effect because direction is
                // still empty there; they matter only before Top and Bottom.
                if (targetSlab.Info.ContainsKey("IsXCanti") && targetSlab.Info.ContainsKey("IsYCanti"))
                {
                    if (searchResult.Contains("LeftSide") && !searchResult.Contains("RightSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Right";
                    }
                    else if (searchResult.Contains("RightSide") && !searchResult.Contains("LeftSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Left";
                    }
                    if (searchResult.Contains("BottomSide") && !searchResult.Contains("TopSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Top";
                    }
                    else if (searchResult.Contains("TopSide") && !searchResult.Contains("BottomSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Bottom";
                    }
                }
                else if (targetSlab.Info.ContainsKey("IsXCanti"))
                {
                    if (searchResult.Contains("LeftSide") && !searchResult.Contains("RightSide"))
                    {
                        direction = "Right";
                    }
                    else if (searchResult.Contains("RightSide") && !searchResult.Contains("LeftSide"))
                    {
                        direction = "Left";
                    }
                }
                else
                {
                    if (searchResult.Contains("BottomSide") && !searchResult.Contains("TopSide"))
                    {
                        direction = "Top";
                    }
                    else if (searchResult.Contains("TopSide") && !searchResult.Contains("BottomSide"))
                    {
                        direction = "Bottom";
                    }
                }

                // An empty result means neighbours were found, but not on exactly one side of a
                // flagged axis. For example, neighbours on both LeftSide and RightSide give no X
                // direction, and that setup is rejected.
                if (direction == string.Empty)
                    throw new ApplicationException("片持ちｽﾗﾌﾞの設定に不備があります。");

                return direction;
            }
            catch (Exception e)
            {
                // Both messages above and any other failure are rethrown as an
                // ApplicationException with the message only. No inner exception is attached, so
                // callers see a single exception type.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                slabs = null;
            }
        }
        /// <summary>
        /// Applies the same direction rules as GetSlabCantiDirection, but finds the target slab
        /// from the load. The SlabArea polygon that holds dl.Area inside or on its outline becomes
        /// the target, and every other slab area is a neighbour. It returns an empty string when no
        /// slab holds the load or the holding slab has no cantilever flag.
        /// </summary>
        private string GetSlabCantiInfo(DrawingPanel dp, DistributedLoad dl)
        {
            List<PolygonObject> slabs = new List<PolygonObject>();
            try
            {
                PolygonObject targetSlab = null;
                for (int i = 0; i < dp.Polygons.Count; ++i)
                {
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        // If several slab areas hold the load, the last one in dp.Polygons becomes
                        // the target, and the earlier holders are added to neither the target nor
                        // the neighbour list.
                        if (dp.Polygons[i].IsInsideOrOnline(dl.Area))
                            targetSlab = dp.Polygons[i];
                        else
                            slabs.Add(dp.Polygons[i]);
                    }
                }

                if (targetSlab == null || (!targetSlab.Info.ContainsKey("IsXCanti") && !targetSlab.Info.ContainsKey("IsYCanti"))) return string.Empty;

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < slabs.Count; ++i)
                {
                    for (int j = 0; j < slabs[i].Side.Length; ++j)
                    {
                        PolygonObject locatedSlab = slabs[i];
                        LineObject lObject = locatedSlab.Side[j];
                        // From here on the logic repeats GetSlabCantiDirection step for step, so a
                        // change to the direction rules has to be made in both methods.
                        string loc = targetSlab.GetDuplicatedLocation(lObject).ToString();
                        if (loc != PolygonLocationEnum.Error.ToString())
                        {
                            if (sb.Length > 0) sb.Append("|");
                            sb.Append(loc);
                        }
                    }
                }
                if (sb.Length == 0)
                    throw new ApplicationException("片持ちｽﾗﾌﾞの周囲にｽﾗﾌﾞがありません。");

                string direction = string.Empty;
                string[] searchResult = sb.ToString().Split(new char[] { '|' });

                if (targetSlab.Info.ContainsKey("IsXCanti") && targetSlab.Info.ContainsKey("IsYCanti"))
                {
                    if (searchResult.Contains("LeftSide") && !searchResult.Contains("RightSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Right";
                    }
                    else if (searchResult.Contains("RightSide") && !searchResult.Contains("LeftSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Left";
                    }
                    if (searchResult.Contains("BottomSide") && !searchResult.Contains("TopSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Top";
                    }
                    else if (searchResult.Contains("TopSide") && !searchResult.Contains("BottomSide"))
                    {
                        if (direction != string.Empty) direction += "|";
                        direction += "Bottom";
                    }
                }
                else if (targetSlab.Info.ContainsKey("IsXCanti"))
                {
                    if (searchResult.Contains("LeftSide") && !searchResult.Contains("RightSide"))
                    {
                        direction = "Right";
                    }
                    else if (searchResult.Contains("RightSide") && !searchResult.Contains("LeftSide"))
                    {
                        direction = "Left";
                    }
                }
                else
                {
                    if (searchResult.Contains("BottomSide") && !searchResult.Contains("TopSide"))
                    {
                        direction = "Top";
                    }
                    else if (searchResult.Contains("TopSide") && !searchResult.Contains("BottomSide"))
                    {
                        direction = "Bottom";
                    }
                }

                if (direction == string.Empty)
                    throw new ApplicationException("片持ちｽﾗﾌﾞの設定に不備があります。");

                return direction;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            finally
            {
                slabs = null;
            }
        }

        /// <summary>
        /// 配置した基礎ｽﾗﾌﾞの對辺に重複するｽﾗﾌﾞを抽出
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="footing"></param>
        /// <returns></returns>
        private Polygons GetSlabBlocks(DrawingPanel dp, LineObject footing)
        {
            // A slab block matches when any one of its sides overlaps the footing line. The side
            // loops stop at the first overlapping side, so each block is added at most once from
            // each source.
            Polygons targetPolygons = new Polygons();

            // ﾃﾞｰﾀﾘｽﾄからの抽出
            for (int i = 0; i < dp.Polygons.Count; ++i)
            {
                if (dp.Polygons[i].Layer == LayerEnum.SlabBlock.ToString())
                {
                    PolygonObject targetPolygon = dp.Polygons[i];
                    for (int j = 0; j < targetPolygon.Side.Length; ++j)
                    {
                        LineObject lObject = targetPolygon.Side[j];
                        if (lObject.IsDuplicate(footing))
                        {
                            targetPolygons.Add(targetPolygon);
                            break;
                        }
                    }
                }
            }

            // ﾒﾓﾘﾘｽﾄからの抽出
            for (int i = 0; i < dp.Rectangles.Count; ++i)
            {
                if (dp.Rectangles[i].Layer == LayerEnum.SlabBlock.ToString())
                {
                    // Rectangles on the SlabBlock layer are converted to polygons, so the same
                    // side test applies and the result holds a single element type.
                    PolygonObject targetPolygon = dp.Rectangles[i].ToPolygonObject();
                    for (int j = 0; j < targetPolygon.Side.Length; ++j)
                    {
                        LineObject lObject = targetPolygon.Side[j];
                        if (lObject.IsDuplicate(footing))
                        {
                            targetPolygons.Add(targetPolygon);
                            break;
                        }
                    }
                }
            }
            return targetPolygons;
        }
        /// <summary>
        /// 対象ｽﾗﾌﾞﾌﾞﾛｯｸを眅む基礎配置範囲を抽出
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="slabBlock"></param>
        /// <returns></returns>
        public PolygonObject GetSlabArea(DrawingPanel dp, PolygonObject slabBlock)
        {
            // Returns the first SlabArea polygon in dp.Polygons that holds the block inside or on
            // its outline. Later areas are not checked once one matches, and the result is null
            // when none matches.
            for (int setCnt = 0; setCnt < dp.Polygons.Count; ++setCnt)
            {
                if (dp.Polygons[setCnt].Layer == LayerEnum.SlabArea.ToString())
                {
                    PolygonObject slabArea = dp.Polygons[setCnt];
                    if (slabArea.IsInsideOrOnline(slabBlock))
                        return slabArea;
                }
            }
            return null;
        }
        public List<VentHole> GetVentHoles(DrawingPanel dp, Footing ft)
        {
            try
            {
                List<VentHole> ventHoles = new List<VentHole>();
                // Builds a VentHole for each VentHole-layer point that lies on the footing line
                // and whose shape matches the footing's orientation. Horizontal footings take
                // HorizontalVentHole or HorizontalVentHoleM points, and the others take the
                // vertical pair. Points of the other orientation are skipped without error, and
                // the list is empty when nothing matches.
                for (int j = 0; j < dp.Points.Count; ++j)
                    if (dp.Points[j].Layer == LayerEnum.VentHole.ToString())
                    {
                        PointObject po = dp.Points[j];
                        // The else below belongs to the IsHorizontal test, so a point that is off
                        // the line is skipped for both orientations.
                        if (ft.LObject.Contains(po.Point, false))
                            if (ft.IsHorizontal)
                            {
                                if (po.Shape == PointShapeEnum.HorizontalVentHole ||
                                    po.Shape == PointShapeEnum.HorizontalVentHoleM)
                                {
                                    VentHole vh = new VentHole(this, dp, po, ft);
                                    ventHoles.Add(vh);
                                }
                            }
                            else
                                if (po.Shape == PointShapeEnum.VerticalVentHole ||
                                    po.Shape == PointShapeEnum.VerticalVentHoleM)
                                {
                                    VentHole vh = new VentHole(this, dp, po, ft);
                                    ventHoles.Add(vh);
                                }
                    }
                return ventHoles;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        /// <summary>
        /// Splits footing fg into Openings, the spans between its supports. In a non-frame
        /// structure, the parts covered by walls are cut out and the rest is divided at columns
        /// and, if enabled, at crossing footings. In a frame structure the line is divided at the
        /// ends of FrameBearing walls and at columns, and nothing is cut out. The end pieces are
        /// then stretched onto supports beyond the footing's ends. The cantilever part is removed
        /// and added as its own Opening, and the remaining pieces become Openings.
        /// </summary>
        public List<Opening> GetOpenings(DrawingPanel dp, Footing fg)
        {
            // tmpLines holds the working pieces of the footing. In the non-frame branch coords1
            // holds division points and coords2 and coords3 hold start-side and end-side supports;
            // in the frame branch coords1 and coords2 hold the start-side and end-side supports.
            List<LineObject> tmpLines = new List<LineObject>();
            List<PointF> coords1 = new List<PointF>();
            List<PointF> coords2 = new List<PointF>();
            List<PointF> coords3 = new List<PointF>();
            try
            {
                string[] footLayer = new string[] { LayerEnum.LineFooting.ToString() };
                string[] wallLayer = new string[] { LayerEnum.Wall1.ToString() };
                string[] pillarLayer = new string[] { LayerEnum.Column1.ToString() };
                if (!IsFrameStructure)
                {
                    // When useFulcrum is set, crossings with other LineFooting lines count as
                    // supports. They become division points, and a crossing at an end stops that
                    // end from being stretched.
                    bool useFulcrum = Footing.IsFulcrumCrossPoint || UseSpanTable;
                    // The pieces are cut from a clone, so fg.LObject itself keeps its original
                    // ends for the comparisons below.
                    tmpLines.Add(fg.LObject.Clone());
                    // Wall1 ﾚｲﾔで基礎と重なる壁を選択
                    Lines targetlines = dp.Lines.SearchDuplicatedLines(wallLayer, fg.LObject);
                    // 塗り潰ししておく
                    for (int i = 0; i < targetlines.Count; ++i)
                    {
                        LineObject wall = targetlines[i];
                        // Repeats until no piece overlaps this wall, because after earlier cuts
                        // one wall can overlap several pieces. Each overlapping piece is replaced
                        // by what GetSubtracted leaves, so a footing from 0 to 10 with a wall from
                        // 3 to 5 becomes pieces 0–3 and 5–10. A piece the wall fully covers leaves
                        // nothing and is dropped.
                        while (tmpLines.Count > 0)
                        {
                            LineObject line = tmpLines.Find(l => l.IsDuplicate(wall));
                            if (line == null) break;

                            Lines spList = line.GetSubtracted(wall);
                            tmpLines.Remove(line);

                            if (spList.Count > 0)
                                tmpLines.AddRange(spList.ToList());
                        }
                    }
                    // 支点でも分割する
                    Lines targets = new Lines();
                    // Walks backwards because pieces that get divided are removed during the loop.
                    // Their sub-pieces are collected in targets and appended afterwards, so they
                    // are not divided a second time.
                    for (int i = tmpLines.Count - 1; i >= 0; --i)
                    {
                        LineObject target = tmpLines[i];
                        // Column1ﾚｲﾔで基礎の上にある柱を選択
                        coords1 = dp.Points.SearchOnLine(pillarLayer, target, false).ToPointFList();
                        if (useFulcrum)
                        {
                            // 基礎同士の交点を求める
                            List<PointF> coords = GetCrossingPoint(dp, footLayer, target);
                            for (int j = 0; j < coords.Count; ++j)
                            {
                                PointF coord = coords[j];
                                // A crossing that already sits at a column is not added twice.
                                if (!coords1.Contains(coord))
                                    coords1.Add(coord);
                            }
                        }
                        // A piece with no column or crossing on it stays whole in tmpLines.
                        if (coords1.Count > 0)
                        {
                            targets.AddLines(target.GetDivided(coords1.ToArray()));
                            tmpLines.Remove(target);
                        }
                    }
                    tmpLines.AddRange(targets.ToList());
                    //基礎の端点を求める
                    LineSortComparer comp = new LineSortComparer();
                    // The end logic below takes tmpLines[0] as the piece at fg.Start and the last
                    // piece as the one at fg.End. It acts only if those pieces really touch
                    // fg.Start or fg.End, so this sort must put them at the two ends.
                    tmpLines.Sort(comp);
                    if (tmpLines.Count > 0)
                    {
                        LineObject start = tmpLines[0];
                        // SearchNeighbor is called with true alongside fg.Start here, and with
                        // false alongside fg.End below. A null result means no footing continues
                        // past this end, and the piece is then left as it is.
                        LineObject startNeighbor = dp.Lines.SearchNeighbor(footLayer, fg.LObject, true);
                        Lines check = dp.Lines.SearchCrossLines(footLayer, fg.LObject, fg.Start, true);
                        bool chkCross = false;
                        // A footing counts as crossing at the start when more than one footing
                        // line is found there, or when the single one found passes through
                        // fg.Start.
                        if (check.Count > 0)
                            chkCross = check.Count > 1 || check[0].Contains(fg.Start, false);
                        // The first piece is stretched only if it still begins at the footing's
                        // own start (no wall or column cut it there), another footing continues
                        // past that end, and, with useFulcrum set, no crossing already supports
                        // that end.
                        if (start.Left.Equals(fg.Start) && startNeighbor != null && (!useFulcrum || !chkCross))
                        {
                            // Wall1 ﾚｲﾔから壁を選択
                            Lines leftLines = dp.Lines.GetLeftLines(wallLayer, fg.LObject);
                            // The candidate supports are the Right ends of Wall1 walls to the left
                            // and the column points to the left; duplicate points are skipped.
                            for (int j = 0; j < leftLines.Count; ++j)
                                if (!coords2.Contains(leftLines[j].Right))
                                    coords2.Add(leftLines[j].Right);
                            // Column1 ﾚｲﾔから柱を選択
                            Points leftPoints = dp.Points.GetLeftOnLinePoints(pillarLayer, fg.LObject);
                            for (int j = 0; j < leftPoints.Count; ++j)
                                if (!coords2.Contains(leftPoints[j].Point))
                                    coords2.Add(leftPoints[j].Point);
                            PointFSortComparer coordsComp = new PointFSortComparer();
                            coords2.Sort(coordsComp);
                            if (coords2.Count > 0)
                            {
                                // The last point in PointFSortComparer order becomes the new end.
                                // The endpoint with the smaller coordinate along the piece is
                                // replaced: Start when Sx < Ex (or Sy < Ey if vertical), otherwise
                                // End. For example, a piece from (0,0) to (4,0) with the point
                                // (-3,0) becomes (-3,0) to (4,0).
                                PointF coord = coords2[coords2.Count - 1];
                                if (!start.IsVertical)
                                {
                                    if (start.Sx < start.Ex)
                                        start.Start = coord;
                                    else
                                        start.End = coord;
                                }
                                else
                                {
                                    if (start.Sy < start.Ey)
                                        start.Start = coord;
                                    else
                                        start.End = coord;
                                }
                            }
                        }
                        // The End side uses the mirrored rules: the Left ends of walls to the
                        // right and the columns to the right are candidates, the first point after
                        // sorting is used, and the endpoint with the larger coordinate is
                        // replaced. With a single piece, start and end are the same object, and
                        // both of its ends can move.
                        LineObject end = tmpLines[tmpLines.Count - 1];
                        LineObject endNeighbor = dp.Lines.SearchNeighbor(footLayer, fg.LObject, false);
                        Lines check2 = dp.Lines.SearchCrossLines(footLayer, fg.LObject, fg.End, true);
                        bool chkCross2 = false;
                        if (check2.Count > 0)
                            chkCross2 = check2.Count > 1 || check2[0].Contains(fg.End, false);
                        if (end.Right.Equals(fg.End) && endNeighbor != null && (!useFulcrum || !chkCross2))
                        {
                            // Wall1 ﾚｲﾔから壁を選択
                            Lines rightLines = dp.Lines.GetRightLines(wallLayer, fg.LObject);
                            for (int j = 0; j < rightLines.Count; ++j)
                                if (!coords3.Contains(rightLines[j].Left))
                                    coords3.Add(rightLines[j].Left);
                            // Column1 ﾚｲﾔから柱を選択
                            Points rightPoints = dp.Points.GetRightOnLinePoints(pillarLayer, fg.LObject);
                            for (int j = 0; j < rightPoints.Count; ++j)
                                if (!coords3.Contains(rightPoints[j].Point))
                                    coords3.Add(rightPoints[j].Point);
                            PointFSortComparer coordsComp = new PointFSortComparer();
                            coords3.Sort(coordsComp);
                            if (coords3.Count > 0)
                            {
                                PointF coord = coords3[0];
                                if (!end.IsVertical)
                                {
                                    if (end.Sx < end.Ex)
                                        end.End = coord;
                                    else
                                        end.Start = coord;
                                }
                                else
                                {
                                    if (end.Sy < end.Ey)
                                        end.End = coord;
                                    else
                                        end.Start = coord;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // In a frame structure only walls tagged FrameBearing and columns count as
                    // supports. Walls are not cut out; their ends on the footing just become
                    // division points.
                    Points coords = new Points();
                    // Wall1 ﾚｲﾔで基礎と重なる壁を選択
                    Lines targetLines = dp.Lines.SearchDuplicatedLines(wallLayer, fg.LObject);
                    for (int i = 0; i < targetLines.Count; ++i)
                    {
                        LineObject target = targetLines[i];
                        if (target.Tag == WallTypeEnum.FrameBearing.ToString())
                        {
                            // Both ends of an overlapping FrameBearing wall are added when they
                            // lie on the footing. This first pass does no duplicate check.
                            if (fg.LObject.Contains(target.Left, true))
                            {
                                PointObject point = new PointObject(target.Left);
                                coords.Add(point);
                            }
                            if (fg.LObject.Contains(target.Right, true))
                            {
                                PointObject point = new PointObject(target.Right);
                                coords.Add(point);
                            }
                        }
                    }
                    //基礎と交わっている壁の両端点を求める
                    Lines crosses = dp.Lines.SearchCrossLines(wallLayer, fg.LObject);
                    for (int i = 0; i < crosses.Count; ++i)
                    {
                        LineObject cross = crosses[i];
                        if (cross.Tag == WallTypeEnum.FrameBearing.ToString())
                        {
                            // For a crossing FrameBearing wall only one end is taken: its Start if
                            // that lies on the footing, otherwise its End. The point is added only
                            // if it is not already collected.
                            if (fg.LObject.Contains(cross.Start, true))
                            {
                                PointObject point = new PointObject(cross.Start);
                                if (!coords.ContainsPoint(point))
                                    coords.Add(point);
                            }
                            else if (fg.LObject.Contains(cross.End, true))
                            {
                                PointObject point = new PointObject(cross.End);
                                if (!coords.ContainsPoint(point))
                                    coords.Add(point);
                            }
                        }
                    }
                    // Column ﾚｲﾔで基礎の上にある柱を選択
                    coords.AddPoints(dp.Points.SearchOnLine(pillarLayer, fg.LObject));
                    // 支点があればそこで分割する
                    Lines targets = fg.LObject.Clone().GetDivided(coords);
                    for (int i = 0; i < targets.Count; ++i)
                        tmpLines.Add(targets[i]);
                    //基礎の端点を求める
                    LineSortComparer comp = new LineSortComparer();
                    tmpLines.Sort(comp);
                    if (tmpLines.Count > 0)
                    {
                        LineObject start = tmpLines[0];
                        // The start is stretched when the first piece begins at fg.Start and no
                        // collected support sits exactly at fg.Start. Unlike the non-frame branch,
                        // no neighbouring-footing test is made. coords1 is still empty in this
                        // branch when it is filled here.
                        if (start.Left.Equals(fg.Start) && coords.Search(fg.Start) == null)
                        {
                            // Column1 ﾚｲﾔから柱を選択
                            Points leftPoints = dp.Points.GetLeftOnLinePoints(pillarLayer, fg.LObject);
                            for (int j = 0; j < leftPoints.Count; ++j)
                                if (!coords1.Contains(leftPoints[j].Point))
                                    coords1.Add(leftPoints[j].Point);
                            // Wall1 ﾚｲﾔから壁を選択
                            Lines leftLines = dp.Lines.GetLeftLines(wallLayer, fg.LObject);
                            for (int j = 0; j < leftLines.Count; ++j)
                            {
                                // Only FrameBearing walls to the left contribute their Right ends.
                                // Columns to the left are taken regardless of any tag.
                                if (leftLines[j].Tag == WallTypeEnum.FrameBearing.ToString())
                                {
                                    if (!coords1.Contains(leftLines[j].Right))
                                        coords1.Add(leftLines[j].Right);
                                }
                            }
                            PointFSortComparer coordsComp = new PointFSortComparer();
                            coords1.Sort(coordsComp);
                            if (coords1.Count > 0)
                            {
                                // The last point after sorting replaces the endpoint with the
                                // smaller coordinate, as in the non-frame branch.
                                PointF coord = coords1[coords1.Count - 1];
                                if (!start.IsVertical)
                                {
                                    if (start.Sx < start.Ex)
                                        start.Start = coord;
                                    else
                                        start.End = coord;
                                }
                                else
                                {
                                    if (start.Sy < start.Ey)
                                        start.Start = coord;
                                    else
                                        start.End = coord;
                                }
                            }
                        }
                        LineObject end = tmpLines[tmpLines.Count - 1];
                        // Mirrors the start case at fg.End. Columns to the right and the Left ends
                        // of FrameBearing walls to the right are the candidates.
                        if (end.Right.Equals(fg.End) && coords.Search(fg.End) == null)
                        {
                            // Column1 ﾚｲﾔから柱を選択
                            Points rightPoints = dp.Points.GetRightOnLinePoints(pillarLayer, fg.LObject);
                            for (int j = 0; j < rightPoints.Count; ++j)
                                if (!coords2.Contains(rightPoints[j].Point))
                                    coords2.Add(rightPoints[j].Point);
                            // Wall1 ﾚｲﾔから壁を選択
                            Lines rightLines = dp.Lines.GetRightLines(wallLayer, fg.LObject);
                            for (int j = 0; j < rightLines.Count; ++j)
                            {
                                if (rightLines[j].Tag == WallTypeEnum.FrameBearing.ToString())
                                {
                                    if (!coords2.Contains(rightLines[j].Left))
                                        coords2.Add(rightLines[j].Left);
                                }
                            }
                            PointFSortComparer coordsComp = new PointFSortComparer();
                            coords2.Sort(coordsComp);
                            if (coords2.Count > 0)
                            {
                                // The first point after sorting replaces the endpoint with the
                                // larger coordinate along the piece.
                                PointF coord = coords2[0];
                                if (!end.IsVertical)
                                {
                                    if (end.Sx < end.Ex)
                                        end.End = coord;
                                    else
                                        end.Start = coord;
                                }
                                else
                                {
                                    if (end.Sy < end.Ey)
                                        end.End = coord;
                                    else
                                        end.Start = coord;
                                }
                            }
                        }
                    }
                }

                // ﾛｰﾀｽﾌﾛｰﾄ配置に伴う処理
                if (fg.Canti != null)
                {
                    // Walks backwards because pieces are removed and their remainders are
                    // appended. The appended remainders sit past the current index, so they are
                    // not tested against the cantilever again.
                    for (int i = tmpLines.Count - 1; i >= 0; --i)
                    {
                        LineObject fgLine = tmpLines[i];
                        // Pieces that overlap the cantilever part are replaced by what is left
                        // after removing it, so a piece wholly inside it is dropped. Pieces that do
                        // not overlap it return nothing and are kept unchanged.
                        Lines splitted = fgLine.GetSubtracted(fg.Canti);
                        if (splitted.Count > 0 || fgLine.IsDuplicate(fg.Canti))
                        {
                            tmpLines.Remove(fgLine);
                            tmpLines.AddRange(splitted.ToList());
                        }
                    }
                }

                List<Opening> ops = new List<Opening>();

                // A footing with vent holes gives a single Opening: the first piece, or the whole
                // footing line when cutting left no pieces, for example when walls covered all of
                // it. Any other pieces are dropped.
                if (fg.IsVentHole)
                {
                    if (tmpLines.Count == 0)
                    {
                        Opening op = new Opening(this, fg.LObject, fg);
                        ops.Add(op);
                    }
                    else
                    {
                        Opening op = new Opening(this, tmpLines[0], fg);
                        ops.Add(op);
                    }
                }
                else
                {
                    // Without vent holes, every remaining piece becomes an Opening in tmpLines
                    // order, with any cantilever remainders at the end.
                    for (int i = 0; i < tmpLines.Count; ++i)
                    {
                        LineObject ope = tmpLines[i];
                        Opening op = new Opening(this, ope, fg);
                        ops.Add(op);
                    }
                }
                // When Canti is set, the cantilever span is appended last as a separate Opening,
                // including for vent-hole footings. For a left cantilever, LeftEnd is Free and
                // RightEnd is Fixed; otherwise the two are reversed.
                if (fg.Canti != null)
                {
                    Opening op = new Opening(this, fg.Canti, fg);
                    op.IsCanti = true;
                    if (fg.IsLeftCanti)
                    {
                        op.LeftEnd = FootingEndStatusEnum.Free;
                        op.RightEnd = FootingEndStatusEnum.Fixed;
                    }
                    else
                    {
                        op.LeftEnd = FootingEndStatusEnum.Fixed;
                        op.RightEnd = FootingEndStatusEnum.Free;
                    }
                    ops.Add(op);
                }
                return ops;
            }
            catch (Exception e)
            {
                // Geometry failures from any step are rethrown as ApplicationException with the
                // message only.
                throw new ApplicationException(e.Message);
            }
            finally
            {
                tmpLines = null;
                coords1 = null;
                coords2 = null;
                coords3 = null;
            }
        }
        /// <summary>
        /// Returns a two-slot array of the bearing walls nearest the opening's ends. For a
        /// horizontal opening, walls[0] is the wall to the left closest to opening.Left and
        /// walls[1] is the wall to the right closest to opening.Right. For a vertical one, walls[0]
        /// comes from GetLeftLines ranked by distance to opening.Bottom, and walls[1] comes from
        /// GetRightLines ranked by distance to opening.Top.
        /// </summary>
        private Wall[] GetNeighborWalls(DrawingPanel dp, Opening op)
        {
            try
            {
                Wall[] walls = new Wall[2];
                LineObject opening = op.Object;
                string[] wallLayer = new string[] { LayerEnum.Wall1.ToString() };
                if (opening.IsHorizontal)
                {
                    // A Tag containing "Bearing" anywhere qualifies, so FrameBearing matches too.
                    List<LineObject> targets = dp.Lines.GetLeftLines(wallLayer, opening).ToList().FindAll(w => w.Tag.IndexOf("Bearing") != -1).ToList();
                    // OrderBy followed by FirstOrDefault picks the smallest GetDistanceFromPtoL
                    // value. Because OrderBy is stable, ties keep the order returned by
                    // GetLeftLines, and an empty candidate list gives null.
                    LineObject neighborL = targets.OrderBy(l => DrawingPanel.GetDistanceFromPtoL(opening.Left, l)).FirstOrDefault();
                    targets = dp.Lines.GetRightLines(wallLayer, opening).ToList().FindAll(w => w.Tag.IndexOf("Bearing") != -1).ToList();
                    LineObject neighborR = targets.OrderBy(l => DrawingPanel.GetDistanceFromPtoL(opening.Right, l)).FirstOrDefault();
                    // A side with no bearing wall is left null, so callers must check each slot
                    // before using it.
                    if (neighborL != null) walls[0] = new Wall(this, dp, neighborL); else walls[0] = null;
                    if (neighborR != null) walls[1] = new Wall(this, dp, neighborR); else walls[1] = null;
                }
                else
                {
                    List<LineObject> targets = dp.Lines.GetLeftLines(wallLayer, opening).ToList().FindAll(w => w.Tag.IndexOf("Bearing") != -1).ToList();
                    LineObject neighborT = targets.OrderBy(l => DrawingPanel.GetDistanceFromPtoL(opening.Bottom, l)).FirstOrDefault();
                    targets = dp.Lines.GetRightLines(wallLayer, opening).ToList().FindAll(w => w.Tag.IndexOf("Bearing") != -1).ToList();
                    LineObject neighborB = targets.OrderBy(l => DrawingPanel.GetDistanceFromPtoL(opening.Top, l)).FirstOrDefault();
                    if (neighborT != null) walls[0] = new Wall(this, dp, neighborT); else walls[0] = null;
                    if (neighborB != null) walls[1] = new Wall(this, dp, neighborB); else walls[1] = null;
                }
                return walls;
            }
            catch (Exception e)
            {
                // Any failure, including one raised inside a Wall constructor, is rethrown with
                // the message only.
                throw new ApplicationException(e.Message);
            }
        }
    }
}
