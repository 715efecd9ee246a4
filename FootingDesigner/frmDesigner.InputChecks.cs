/*
 * Builds the input-check reports that are run before calculation and drawing. Each problem found
 * adds one line ending in CRLF, and an empty result means the plan passed. Both methods only read
 * the plan objects in dp and the job data in m_Fd, and they change nothing. Check1st looks at the
 * plan's framework: outline, named grid lines in both directions, and straight footing beams.
 * Check2nd looks at the loads on those beams, the slab areas and the per-storey job data.
 */
using System;
using System.Text;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// 入力チェック(1st)：伏図の骨組み（外形線・通り芯・基礎梁）を調べる。
        /// 計算と出図の前に呼ばれ、問題があれば1行1件(CRLF区切り)の文字列を、なければ空文字列を返す。
        /// </summary>
        private string Check1st()
        {
            StringBuilder sb = new StringBuilder();

            // 外形線
            bool hasOutline = false;
            for (int i = 0; i < dp.Polygons.Count; i++)
                if (dp.Polygons[i].Layer == LayerEnum.Outline.ToString()) hasOutline = true;
            if (!hasOutline) sb.Append("・外形線が入力されていません。\r\n");

            // 通り芯：作図範囲と立面の両端は名称のある通り芯で決まるので、縦横とも必要
            bool hasHorizontal = false;
            bool hasVertical = false;
            // Only named lines on the BaseLine layer count; for example, three named horizontal
            // lines and no named vertical one still add the message.
            for (int i = 0; i < dp.BaseLines.Count; i++)
            {
                LineObject bl = dp.BaseLines[i];
                if (bl.Layer != LayerEnum.BaseLine.ToString() || bl.Name == string.Empty) continue;
                if (bl.IsHorizontal) hasHorizontal = true;
                if (bl.IsVertical) hasVertical = true;
            }
            if (!hasHorizontal || !hasVertical) sb.Append("・通り芯が縦横とも入力されていません。\r\n");

            // 基礎梁：計算も作図も水平・垂直の線だけを扱う
            int nofFootings = 0;
            // Each diagonal footing line is reported on its own line, with its position from
            // Fd.GetLineInfo, so one plan can yield several messages here.
            for (int i = 0; i < dp.Lines.Count; i++)
            {
                LineObject lo = dp.Lines[i];
                if (lo.Layer != LayerEnum.LineFooting.ToString()) continue;
                nofFootings++;
                if (!lo.IsHorizontal && !lo.IsVertical)
                    sb.Append("・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の基礎梁が斜めに入力されています。\r\n");
            }
            // Diagonal lines still count toward nofFootings, so a plan with only diagonal beams
            // gets the diagonal messages but not this one.
            if (nofFootings == 0) sb.Append("・基礎梁が入力されていません。\r\n");

            return sb.ToString();
        }

        /// <summary>
        /// 入力チェック(2nd)：計算に要る荷重の入力（壁・柱・人通口の位置、ｽﾗﾌﾞｴﾘｱ、物件情報）を調べる。
        /// Check1st を通った伏図に対して呼ばれ、結果の形は Check1st と同じ。
        /// </summary>
        private string Check2nd()
        {
            StringBuilder sb = new StringBuilder();
            // A one-element layer filter, so the searches below match only footing-beam lines.
            string[] footingLayer = { LayerEnum.LineFooting.ToString() };

            // 壁・柱：荷重は基礎梁の上にあるものだけが拾われる
            int nofLoads = 0;
            for (int i = 0; i < dp.Lines.Count; i++)
            {
                LineObject lo = dp.Lines[i];
                if (lo.Layer != LayerEnum.Wall1.ToString()) continue;
                nofLoads++;
                // A wall passes when the search returns at least one footing line for it; an empty
                // result reports that wall.
                if (dp.Lines.SearchDuplicatedLines(footingLayer, lo).Count == 0)
                    sb.Append("・" + Fd.GetLineInfo(dp, lo, m_Fd.IsReverse) + " の壁の下に基礎梁がありません。\r\n");
            }
            for (int i = 0; i < dp.Points.Count; i++)
            {
                PointObject po = dp.Points[i];
                if (po.Layer == LayerEnum.Column1.ToString())
                {
                    nofLoads++;
                    if (dp.Lines.SearchByPoint(footingLayer, po.Point, true).Count == 0)
                        sb.Append("・" + Fd.GetPointInfo(dp, po, m_Fd.IsReverse) + " の柱の下に基礎梁がありません。\r\n");
                }
                else if (po.Layer == LayerEnum.VentHole.ToString())
                {
                    // Vent holes are checked for position but do not count toward nofLoads.
                    if (dp.Lines.SearchByPoint(footingLayer, po.Point, true).Count == 0)
                        sb.Append("・" + Fd.GetPointLocation(dp, po, m_Fd.IsReverse) + " の人通口が基礎梁の上にありません。\r\n");
                }
            }
            // Only Wall1 lines and Column1 points count, so a plan with vent holes alone still
            // gets this message.
            if (nofLoads == 0) sb.Append("・1階の壁・柱が入力されていません。\r\n");

            // べた基礎の床版はｽﾗﾌﾞｴﾘｱごとに計算される
            if (Footing.FootingType == "べた基礎")
            {
                bool hasSlab = false;
                for (int i = 0; i < dp.Polygons.Count; i++)
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString()) hasSlab = true;
                if (!hasSlab) sb.Append("・ｽﾗﾌﾞｴﾘｱが入力されていません。\r\n");
            }

            // 物件情報：階高と地震力・風圧力は階ごと(ﾍﾟﾝﾄﾊｳｽは1階分)に読まれる
            int stories = m_Fd.NofStories;
            // Example: NofStories 2 with a penthouse gives stories = 3, and a FloorHeight of
            // length 2 is then reported.
            if (m_Fd.HasPentHouse) stories++;
            if (m_Fd.FloorHeight == null || m_Fd.FloorHeight.Length < stories)
                sb.Append("・物件情報の階高が入力されていません。\r\n");
            // Any of the four arrays being null or too short gives one shared message; the null
            // test comes first in each pair, so Length is never read on null.
            if (m_Fd.QuakeX == null || m_Fd.QuakeX.Length < stories || m_Fd.QuakeY == null || m_Fd.QuakeY.Length < stories
                || m_Fd.WindX == null || m_Fd.WindX.Length < stories || m_Fd.WindY == null || m_Fd.WindY.Length < stories)
                sb.Append("・物件情報の地震力・風圧力が入力されていません。\r\n");

            return sb.ToString();
        }
    }
}
