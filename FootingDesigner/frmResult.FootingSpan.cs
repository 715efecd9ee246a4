#nullable disable
namespace FootingDesigner
{
    public partial class frmResult : System.Windows.Forms.Form
    {
        private void OutputCheck4GoFooting(System.Drawing.Graphics g)
        {
            System.Data.DataTable spanDt = null;
            System.Data.DataTable dataTable = null;
            System.Data.DataTable rgkDt = null;
            try
            {
                float x1 = 10, y1 = 15, line_height = 6.0f;
                System.Drawing.Font f = new System.Drawing.Font("ＭＳ ゴシック", 9);
                System.Drawing.SolidBrush blackBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
                System.Drawing.SolidBrush redBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red);
                System.Drawing.Pen p = new System.Drawing.Pen(System.Drawing.Color.Black, 0.2f);

                string str = string.Empty;

                if (!m_Break)
                {
                    str = m_OutputItems[m_CurrentIndex].Trim();
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(x1, y1));
                    y1 += line_height;

                    str = "ｽﾊﾟﾝ表を使用して基礎梁配筋の検討を行う。";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(x1, y1));
                    y1 += line_height;

                    str = "  建設地域:" + m_Fd.BuildRegion + "  積雪仕様:" + m_Fd.SnowSpec + "  基準寸法:" + (m_Fd.GridPitch * 2).ToString()
                        + "  建物仕様:" + m_Fd.BuildSpec;
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(x1, y1));
                }

                if (m_FootingList.Count == 0)
                {
                    m_Break = false;
                    return;
                }

                float baseY = 4;
                for (int i = m_ProcIndex; i < m_FootingList.Count; i++)
                {
                    f = new System.Drawing.Font("ＭＳ ゴシック", 8);

                    Footing ft = m_FootingList[i];

                    string[] outputCollection = m_Fd.Check4GoFooting(m_St, ft).Split('\r');
                    for (int j = 0; j < outputCollection.Length; j++)
                    {
                        y1 = y1 + line_height;
                        str = outputCollection[j];
                        str = str.Replace("\n", "");
                        if (str.IndexOf("NG") != -1)
                        {
                            g.DrawString(str, f, redBrush, new System.Drawing.PointF(x1, y1));
                            string errMsg = "・基礎梁の検討でNGが出ています。\r\n";
                            if (m_Sb.ToString().IndexOf(errMsg) == -1) m_Sb.Append(errMsg);
                        }
                        else g.DrawString(str, f, blackBrush, new System.Drawing.PointF(x1, y1));
                    }

                    //縦の表の作成
                    //************************************ 長期 *****************************************
                    f = new System.Drawing.Font("ＭＳ ゴシック", 7);
                    str = "長期荷重時の主筋量" + "\u3000\u3000" + "\u203B①1-D13" + "\u3000\u3000" + "\u3000②2-D13" + "\u3000\u3000"
                        + "\u3000③1-D13,1-D16" + "\u3000\u3000" + "\u3000④2-D16" + "\u3000\u3000" + "\u3000⑤1-D16,1-D19" + "\u3000\u3000" + "\u3000⑥2-D19";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(15, y1));
                    y1 = y1 + line_height / 2;
                    float pointY = y1 + baseY * 2;
                    g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(180, y1));
                    g.DrawLine(p, new System.Drawing.PointF(45, y1 + baseY * 1), new System.Drawing.PointF(180, y1 + baseY * 1));
                    g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY * 2), new System.Drawing.PointF(180, y1 + baseY * 2));

                    g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(30, y1), new System.Drawing.PointF(30, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(45, y1), new System.Drawing.PointF(45, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(60, y1 + baseY * 1), new System.Drawing.PointF(60, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(75, y1 + baseY * 1), new System.Drawing.PointF(75, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(90, y1 + baseY * 1), new System.Drawing.PointF(90, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(105, y1 + baseY * 1), new System.Drawing.PointF(105, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(120, y1 + baseY * 1), new System.Drawing.PointF(120, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(135, y1 + baseY * 1), new System.Drawing.PointF(135, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(150, y1 + baseY * 1), new System.Drawing.PointF(150, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(165, y1 + baseY * 1), new System.Drawing.PointF(165, y1 + baseY * 2));
                    g.DrawLine(p, new System.Drawing.PointF(180, y1), new System.Drawing.PointF(180, y1 + baseY * 2));

                    str = "部" + "\u3000" + "\u3000" + "位";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(19, y1 + baseY / 4));
                    str = "ｽﾊﾟﾝ";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(35, y1 + baseY / 4));
                    str = "単位負担面積λ(m2/m)";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(100, y1 + baseY / 4));

                    y1 = y1 + baseY;
                    str = "Lg(mm)";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(34.0f, y1 + baseY / 4));
                    str = "1.0";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(50.0f, y1 + baseY / 4));
                    str = "1.2";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(65.0f, y1 + baseY / 4));
                    str = "1.4";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(80.0f, y1 + baseY / 4));
                    str = "1.6";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(95.0f, y1 + baseY / 4));
                    str = "1.8";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(110.0f, y1 + baseY / 4));
                    str = "2.0";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(125.0f, y1 + baseY / 4));
                    str = "2.2";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(140.0f, y1 + baseY / 4));
                    str = "2.4";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(155.0f, y1 + baseY / 4));
                    str = "2.6";
                    g.DrawString(str, f, blackBrush, new System.Drawing.PointF(170.0f, y1 + baseY / 4));

                    string Location0 = string.Empty;
                    spanDt = m_St.GetBeamLongTable(ft.h1, ft.h2, ft.SpanTableLocation, true);
                    System.Data.DataRow[] rows = spanDt.Select(string.Empty, "F_Location, F_Span", System.Data.DataViewRowState.CurrentRows);

                    for (int j = 0; j < rows.Length; j++)
                    {
                        y1 = y1 + baseY;
                        System.Data.DataRow row = rows[j];
                        string Location = row["F_Location"].ToString();
                        string Span = row["F_Span"].ToString();
                        string S10 = row["F_10"].ToString();
                        string S12 = row["F_12"].ToString();
                        string S14 = row["F_14"].ToString();
                        string S16 = row["F_16"].ToString();
                        string S18 = row["F_18"].ToString();
                        string S20 = row["F_20"].ToString();
                        string S22 = row["F_22"].ToString();
                        string S24 = row["F_24"].ToString();
                        string S26 = row["F_26"].ToString();
                        if (j == 5 || j == rows.Length - 1) g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY), new System.Drawing.PointF(180, y1 + baseY));
                        else g.DrawLine(p, new System.Drawing.PointF(30, y1 + baseY), new System.Drawing.PointF(180, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(30, y1), new System.Drawing.PointF(30, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(45, y1), new System.Drawing.PointF(45, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(60, y1), new System.Drawing.PointF(60, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(75, y1), new System.Drawing.PointF(75, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(90, y1), new System.Drawing.PointF(90, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(105, y1), new System.Drawing.PointF(105, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(120, y1), new System.Drawing.PointF(120, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(135, y1), new System.Drawing.PointF(135, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(150, y1), new System.Drawing.PointF(150, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(165, y1), new System.Drawing.PointF(165, y1 + baseY));
                        g.DrawLine(p, new System.Drawing.PointF(180, y1), new System.Drawing.PointF(180, y1 + baseY));
                        if (Location != Location0)
                        {
                            str = Location;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(19, y1 + baseY / 4));
                        }
                        str = Span;
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(35, y1 + baseY / 4));
                        str = S10;
                        var size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(52.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S12;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(67.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S14;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(82.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S16;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(97.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S18;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(112.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S20;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(127.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S22;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(142.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S24;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(157.5f - (size.Width / 2), y1 + baseY / 4));
                        str = S26;
                        size = g.MeasureString(str, f);
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(172.5f - (size.Width / 2), y1 + baseY / 4));
                        Location0 = Location;
                    }

                    string span = ft.BeamParameter[2];
                    string lambda = ft.BeamParameter[3];
                    if (span == "1820" || span == "2000") pointY = pointY + 0;
                    else if (span == "2730" || span == "3000") pointY = pointY + 1f * baseY;
                    else if (span == "3640" || span == "4000") pointY = pointY + 2f * baseY;
                    else if (span == "4550" || span == "5000") pointY = pointY + 3f * baseY;
                    else if (span == "5460" || span == "6000") pointY = pointY + 4f * baseY;
                    else if (span == "6370" || span == "7000") pointY = pointY + 5f * baseY;

                    if (lambda == "1" || lambda == "1.0") g.DrawRectangle(p, 46, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "1.2") g.DrawRectangle(p, 61, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "1.4") g.DrawRectangle(p, 76, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "1.6") g.DrawRectangle(p, 91, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "1.8") g.DrawRectangle(p, 106, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "2" || lambda == "2.0") g.DrawRectangle(p, 121, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "2.2") g.DrawRectangle(p, 136, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "2.4") g.DrawRectangle(p, 151, pointY + 0.5f, 13, baseY - 1f);
                    else if (lambda == "2.6") g.DrawRectangle(p, 166, pointY + 0.5f, 13, baseY - 1f);

                    //************************************ 短期 *****************************************
                    if (ft.MainBarShort != string.Empty)
                    {
                        //縦の表の作成
                        y1 = y1 + line_height * 1.5f;
                        str = "短期水平荷重時の主筋量" + "\u3000\u3000" + "\u203B①1-D13" + "\u3000\u3000" + "\u3000②2-D13" + "\u3000\u3000"
                            + "\u3000③1-D13,1-D16" + "\u3000\u3000" + "\u3000④2-D16" + "\u3000\u3000" + "\u3000⑤1-D16,1-D19" + "\u3000\u3000" + "\u3000⑥2-D19";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(15, y1));
                        y1 = y1 + line_height / 2;
                        pointY = y1 + baseY * 2;

                        g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(135, y1));
                        g.DrawLine(p, new System.Drawing.PointF(75, y1 + baseY * 1), new System.Drawing.PointF(135, y1 + baseY * 1));
                        g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY * 2), new System.Drawing.PointF(135, y1 + baseY * 2));

                        g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(35, y1), new System.Drawing.PointF(35, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(55, y1), new System.Drawing.PointF(55, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(75, y1), new System.Drawing.PointF(75, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(95, y1 + baseY * 1), new System.Drawing.PointF(95, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(115, y1 + baseY * 1), new System.Drawing.PointF(115, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(135, y1), new System.Drawing.PointF(135, y1 + baseY * 2));

                        str = "告示表三";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(20, y1 + baseY / 4));
                        str = "接合部倍率";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(39, y1 + baseY / 4));
                        str = "引抜力";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(61, y1 + baseY / 4));
                        str = "耐力壁長さLw(mm)";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(95, y1 + baseY / 4));

                        y1 = y1 + baseY;
                        str = "Nc(kN)";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(61, y1 + baseY / 4));
                        str = "910";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(83, y1 + baseY / 4));
                        str = "1365";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(102, y1 + baseY / 4));
                        str = "1820";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(122, y1 + baseY / 4));

                        dataTable = m_St.GetBeamShortTable(ft.h1, ft.h2, true);
                        rows = dataTable.Select(string.Empty, "F_N", System.Data.DataViewRowState.CurrentRows);
                        for (int j = 0; j < rows.Length; j++)
                        {
                            y1 = y1 + baseY;
                            System.Data.DataRow row = rows[j];
                            string Kokuji = row["F_Kokuji"].ToString();
                            string N = System.Convert.ToSingle(row["F_N"]).ToString("0.00");
                            string Nc = System.Convert.ToSingle(row["F_Nc"]).ToString("0.0");
                            string v0910 = row["F_0910"].ToString();
                            string v1365 = row["F_1365"].ToString();
                            string v1820 = row["F_1820"].ToString();
                            g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY), new System.Drawing.PointF(135, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(35, y1), new System.Drawing.PointF(35, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(55, y1), new System.Drawing.PointF(55, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(75, y1), new System.Drawing.PointF(75, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(95, y1), new System.Drawing.PointF(95, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(115, y1), new System.Drawing.PointF(115, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(135, y1), new System.Drawing.PointF(135, y1 + baseY));

                            str = Kokuji;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(24, y1 + baseY / 4));
                            str = N;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(43, y1 + baseY / 4));
                            str = Nc;
                            var size = g.MeasureString(str, f);
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(68 - size.Width, y1 + baseY / 4));
                            str = v0910;
                            size = g.MeasureString(str, f);
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(85 - size.Width / 2, y1 + baseY / 4));
                            str = v1365;
                            size = g.MeasureString(str, f);
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(105 - size.Width / 2, y1 + baseY / 4));
                            str = v1820;
                            size = g.MeasureString(str, f);
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(125 - size.Width / 2, y1 + baseY / 4));
                        }
                        string Fh = ft.BeamParameter[4];
                        string Lw = ft.BeamParameter[5];
                        if (Fh == "3.4") pointY = pointY + 0;
                        else if (Fh == "5.1") pointY = pointY + 1f * baseY;
                        else if (Fh == "7.5") pointY = pointY + 2f * baseY;
                        else if (Fh == "8.5") pointY = pointY + 3f * baseY;
                        else if (Fh == "10" || Fh == "10.0") pointY = pointY + 4f * baseY;
                        else if (Fh == "15" || Fh == "15.0") pointY = pointY + 5f * baseY;
                        else if (Fh == "20" || Fh == "20.0") pointY = pointY + 6f * baseY;
                        else if (Fh == "25" || Fh == "25.0") pointY = pointY + 7f * baseY;
                        else if (Fh == "30" || Fh == "30.0") pointY = pointY + 8f * baseY;
                        if (Lw == "910" || Lw == "1000") g.DrawRectangle(p, 76, pointY + 0.5f, 18, baseY - 1f);
                        else if (Lw == "1365" || Lw == "1500") g.DrawRectangle(p, 96, pointY + 0.5f, 18, baseY - 1f);
                        else if (Lw == "1820" || Lw == "2000") g.DrawRectangle(p, 116, pointY + 0.5f, 18, baseY - 1f);
                    }

                    //************************************ Rgk *********************************
                    if (ft.BeamType.IndexOf("中間") != -1)
                    {
                        //縦の表の作成
                        y1 = y1 + line_height * 1.5f;

                        str = "Rgkの値";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(15, y1));
                        y1 = y1 + line_height / 2;
                        pointY = y1 + baseY * 2;

                        g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(135, y1));
                        g.DrawLine(p, new System.Drawing.PointF(35, y1 + baseY * 1), new System.Drawing.PointF(135, y1 + baseY * 1));
                        g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY * 2), new System.Drawing.PointF(135, y1 + baseY * 2));

                        g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(35, y1), new System.Drawing.PointF(35, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(55, y1 + baseY * 1), new System.Drawing.PointF(55, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(75, y1 + baseY * 1), new System.Drawing.PointF(75, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(95, y1 + baseY * 1), new System.Drawing.PointF(95, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(115, y1 + baseY * 1), new System.Drawing.PointF(115, y1 + baseY * 2));
                        g.DrawLine(p, new System.Drawing.PointF(135, y1), new System.Drawing.PointF(135, y1 + baseY * 2));

                        str = "基礎梁ｽﾊﾟﾝ";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(19, y1 + baseY / 4));
                        str = "荷重位置 L-Lw(P)";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(75, y1 + baseY / 4));

                        y1 = y1 + baseY;
                        str = "L(P)";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(23, y1 + baseY / 4));
                        str = "0.5";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(43, y1 + baseY / 4));
                        str = "1.0";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(63, y1 + baseY / 4));
                        str = "1.5";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(83, y1 + baseY / 4));
                        str = "2.0";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(103, y1 + baseY / 4));
                        str = "2.5";
                        g.DrawString(str, f, blackBrush, new System.Drawing.PointF(123, y1 + baseY / 4));

                        rgkDt = m_St.GetRgkTable();
                        rows = rgkDt.Select(string.Empty, "F_Span DESC", System.Data.DataViewRowState.CurrentRows);
                        for (int j = 0; j < rows.Length; j++)
                        {
                            string Span = rows[j]["F_Span"].ToString();
                            string S05 = rows[j]["F_05"].ToString();
                            string S10 = rows[j]["F_10"].ToString();
                            string S15 = rows[j]["F_15"].ToString();
                            string S20 = rows[j]["F_20"].ToString();
                            string S25 = rows[j]["F_25"].ToString();
                            if (S15 == "1.00") S15 = " -- ";
                            if (S20 == "1.00") S20 = " -- ";
                            if (S25 == "1.00") S25 = " -- ";

                            y1 = y1 + baseY;
                            g.DrawLine(p, new System.Drawing.PointF(15, y1 + baseY), new System.Drawing.PointF(135, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(15, y1), new System.Drawing.PointF(15, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(35, y1), new System.Drawing.PointF(35, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(55, y1), new System.Drawing.PointF(55, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(75, y1), new System.Drawing.PointF(75, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(95, y1), new System.Drawing.PointF(95, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(115, y1), new System.Drawing.PointF(115, y1 + baseY));
                            g.DrawLine(p, new System.Drawing.PointF(135, y1), new System.Drawing.PointF(135, y1 + baseY));

                            str = Span;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(23, y1 + baseY / 4));
                            str = S05;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(43, y1 + baseY / 4));
                            str = S10;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(63, y1 + baseY / 4));
                            str = S15;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(83, y1 + baseY / 4));
                            str = S20;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(103, y1 + baseY / 4));
                            str = S25;
                            g.DrawString(str, f, blackBrush, new System.Drawing.PointF(123, y1 + baseY / 4));
                        }
                        string rgkSpan = ft.BeamParameter[7];
                        string fr = ft.BeamParameter[8];
                        if (rgkSpan == "5.0P") pointY = pointY + 0;
                        else if (rgkSpan == "4.5P") pointY = pointY + 1f * baseY;
                        else if (rgkSpan == "4.0P") pointY = pointY + 2f * baseY;
                        else if (rgkSpan == "3.5P") pointY = pointY + 3f * baseY;
                        else if (rgkSpan == "3.0P") pointY = pointY + 4f * baseY;
                        else if (rgkSpan == "2.5P") pointY = pointY + 5f * baseY;
                        else if (rgkSpan == "2.0P") pointY = pointY + 6f * baseY;
                        if (fr == "0.5P") g.DrawRectangle(p, 36, pointY + 0.5f, 18, baseY - 1f);
                        else if (fr == "1.0P") g.DrawRectangle(p, 56, pointY + 0.5f, 18, baseY - 1f);
                        else if (fr == "1.5P") g.DrawRectangle(p, 76, pointY + 0.5f, 18, baseY - 1f);
                        else if (fr == "2.0P") g.DrawRectangle(p, 96, pointY + 0.5f, 18, baseY - 1f);
                        else if (fr == "2.5P") g.DrawRectangle(p, 116, pointY + 0.5f, 18, baseY - 1f);
                    }
                    if (i < m_FootingList.Count - 1)
                    {
                        m_ProcIndex = i + 1;
                        m_Break = true;
                        return;
                    }
                }
                m_Break = false;
            }
            catch (System.Exception e)
            {
                throw new System.ApplicationException(e.Message + "(" + this.Name + ".OutputCheck4GoFooting)");
            }
            finally
            {
                if (spanDt != null) spanDt.Dispose();
                if (dataTable != null) dataTable.Dispose();
                if (rgkDt != null) rgkDt.Dispose();
            }
        }
    }
}
