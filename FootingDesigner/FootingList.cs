/*
 * Lays out one page of a grid of footings on an A3 drawing sheet. The output has a title block, a
 * ruled frame carrying each footing's code and bar labels, dashed reference lines through each
 * footing's origin, and each footing's own section drawing. A caller builds it with the shared
 * drawing, whose scale and text settings it copies, then sets Footings, Page and the title fields,
 * then calls Draw. Draw first gives every non-null footing on the chosen page an Origin from
 * GetOrigin, and the later steps read those origins, so that pass must come first. Coordinates are
 * sheet positions multiplied by the scale, with the sheet centred on (0,0) and ruled from x -200
 * to 200. Only 3 or 4 columns and 2 or 3 rows get positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public class FootingList
    {
        /// <summary>
        /// Appended to the messages rethrown by the private drawing steps, so a caught message
        /// names the failing method, for example "...(FootingList.DrawFrame_A3)".
        /// </summary>
        private string m_ClassName = "FootingList";
        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        private SYRALIO.Drawing m_Drawing = null;
        private string m_DrawingTitle = string.Empty;
        private string m_DrawingNumber = string.Empty;
        /// <summary>
        /// Multiplier from sheet units to drawing units; every layout coordinate in this class is a
        /// sheet position times this value. The constructor copies it from the drawing, and the
        /// Scale setter can replace it, which only affects output if done before Draw.
        /// </summary>
        private float m_Scale = 1f;
        /// <summary>
        /// Draw compares this against "A3" and draws nothing for any other value; DrawInfo_A3 also
        /// holds A1 and A2 positions, but Draw reaches that method only on A3.
        /// </summary>
        private string m_Paper = "A3";
        /// <summary>
        /// Height and style for the GL labels written in DrawBaseLine_A3; the constructor
        /// overwrites both defaults with the drawing's values.
        /// </summary>
        private float m_TextHeight = 2.5f;
        private string m_TextStyle = "2.5x2.5";
        private float m_DimensionTextHeight = 2.5f;
        private float m_DimensionPitch = 6f;
        private float m_ExtRatio = 20f;
        
        /// <summary>
        /// Indexed [page, column, row]: dimension 0 selects the page through m_Page, dimension 1
        /// has m_Nx columns and dimension 2 has m_Ny rows. A null cell leaves that grid slot empty,
        /// because every loop below skips nulls.
        /// </summary>
        private Footing[ , , ] m_Footings = null;
        /// <summary>
        /// One-based page number: every access uses m_Page - 1, so it must lie between 1 and the
        /// first dimension's length before Draw. With the default 0 the index is -1, the access
        /// throws, and Draw reports it as an ApplicationException.
        /// </summary>
        private int m_Page = 0;
        /// <summary>
        /// Column and row counts, filled only by the Footings setter; the layout tables in this
        /// class only cover 3 or 4 columns and 2 or 3 rows, and other counts leave coordinates at
        /// 0.
        /// </summary>
        private int m_Nx = 0;
        private int m_Ny = 0;
 
        /// <summary>
        /// Copies the drawing's scale and text settings into fields, so the Scale setter can change
        /// this list's layout afterwards without changing the drawing's own Scale property; fd
        /// supplies the title-block strings.
        /// </summary>
        public FootingList(Fd fd, DrawingPanel dp, SYRALIO.Drawing dwg)
        {
            m_Fd = fd;
            m_Dp = dp;
            m_Drawing = dwg;
            
            m_Scale = m_Drawing.Scale;
            m_TextStyle = m_Drawing.TextStyle;
            m_TextHeight = m_Drawing.TextHeight;
            m_DimensionTextHeight = m_Drawing.DimensionTextHeight;
            // The int cast truncates: a dimension text height of 2.5 gives 2.5 * 2.5 = 6.25,
            // stored as 6.
            m_DimensionPitch = (int)(2.5f * m_DimensionTextHeight);
            // Also truncated: a text height of 2.5 gives 9 * 2.5 = 22.5, stored as 22.
            m_ExtRatio = (int)(9f * m_TextHeight);
        }

        public string DrawingTitle
        {
            set {m_DrawingTitle = value;}
        }

        public string DrawingNumber
        {
            set {m_DrawingNumber = value;}
        }

        public float Scale
        {
            set {m_Scale = value;}
        }

        public string Paper
        {
            set {m_Paper = value;}
        }

        /// <summary>
        /// Assigning the array also records its column and row counts from dimensions 1 and 2;
        /// assigning null throws here, since GetLength is called on it.
        /// </summary>
        public Footing[,,] Footings
        {
            set
            {
                m_Footings = value;
                m_Nx = m_Footings.GetLength(1);
                m_Ny = m_Footings.GetLength(2);
            }
        }

        public int Page
        {
            set {m_Page = value;}
        }

        /// <summary>
        /// Entry point: positions the chosen page's footings, then, for A3 only, draws title text,
        /// frame and labels, baselines, and finally the sections. DrawBaseLine_A3 reads Origin from
        /// each footing, so the origin pass has to run before it.
        /// </summary>
        public void Draw()
        {
            try
            {
                // Walks every grid slot of the current page and stores its layout position on the
                // footing, leaving null slots untouched.
                for (int xi = 0; xi < m_Nx; xi++)
                {
                    for (int yi = 0; yi < m_Ny; yi++)
                    {
                        if (m_Footings[m_Page - 1 , xi , yi] != null)
                            m_Footings[m_Page - 1 , xi , yi].Origin = GetOrigin(xi , yi);
                    }
                }
                // Any paper other than "A3" skips all drawing, though origins have still been
                // assigned above.
                if (m_Paper == "A3")
                {
                    DrawInfo_A3();
                    DrawFrame_A3();
                    DrawBaseLine_A3();
                    DrawFooting();
                }
            }
            catch(Exception ex)
            {
                // Only the message is carried into the new exception; the original exception type
                // and stack trace are not attached.
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Writes the title-block strings on the BORDER layer at fixed sheet positions for A1, A2
        /// or A3. Each field is drawn only when it is not exactly string.Empty; null is not equal
        /// to string.Empty, so a null field is still passed to AddText. The scale and date entries
        /// are written on every call. TextStyle, TextHeight and StPt persist from block to block,
        /// so each block sets all three per paper.
        /// </summary>
        private void DrawInfo_A3()
        {
            try
            {
                string LyrName = DxfLayerEnum.BORDER.ToString();
                string TextStyle = "5x5";
                int len = 0;
                float TextHeight = 5f;
                float TextOffset = 0f;
                PointF StPt = PointF.Empty;
                
                // The A3 positions are exactly half the A1 ones (-192 / 2 = -96, -260 / 2 = -130),
                // as A-series sheet sides halve every two sizes; A2 sits between them.
                if (m_Fd.Company != string.Empty)
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "5x5";
                        TextHeight = 5f;
                        StPt = new PointF(-192f * m_Scale , -260f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3.5x3.5";
                        TextHeight = 3.5f;
                        StPt = new PointF(-135f * m_Scale, -183f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2.5x2.5";
                        TextHeight = 2.5f;
                        StPt = new PointF(-96f * m_Scale , -130f * m_Scale);
                    }
                    // The start point is scaled while TextHeight is passed as the sheet value; any
                    // scaling of the height is left to AddText.
                    m_Drawing.AddText(LyrName , m_Fd.Company , TextHeight , StPt , TextStyle , 0f);
                }
                if (m_Fd.Office != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        StPt = new PointF(-188f * m_Scale , -268f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(-133f * m_Scale, -189f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(-94f * m_Scale , -134f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.Office , TextHeight , StPt , TextStyle , 0f);
                }

                if (m_Fd.Architect != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        StPt = new PointF(-188f * m_Scale , -274f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(-133f * m_Scale , -193f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(-94f * m_Scale , -137f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.Architect , TextHeight , StPt , TextStyle , 0f);
                }

                if (m_Fd.CompanyAddress != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(-80f * m_Scale , -266f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(-56f * m_Scale , -187f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "1.5x1.5";
                        TextHeight = 1.5f;
                        StPt = new PointF(-40f * m_Scale , -133f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.CompanyAddress , TextHeight , StPt , TextStyle , 0f);
                }

                if (m_Fd.CompanyPhone != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(-80f * m_Scale , -270f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(-56f * m_Scale , -190f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "1.5x1.5";
                        TextHeight = 1.5f;
                        StPt = new PointF(-40f * m_Scale , -135f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.CompanyPhone , TextHeight , StPt , TextStyle , 0f);
                }

                if (m_Fd.CompanyUrl != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(-80f * m_Scale , -274f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(-56f * m_Scale , -193f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "1.5x1.5";
                        TextHeight = 1.5f;
                        StPt = new PointF(-40f * m_Scale , -137f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.CompanyUrl , TextHeight , StPt , TextStyle , 0f);
                }

                if (m_Fd.Staff != string.Empty )
                {
                    // Shift_JIS stores ASCII in one byte and full-width characters in two, so the
                    // byte count serves as a width in half-width character units for centring this
                    // text.
                    len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_Fd.Staff);
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        // Each byte is taken as half a text height wide, scaled to drawing units;
                        // for example 6 bytes on A1 at scale 1 give 0.5 * 4 * 6 * 1 = 12.
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        // Subtracting half the width centres the text on x = 33 * scale instead of
                        // starting it there.
                        StPt = new PointF(33f * m_Scale - 0.5f * TextOffset , -274f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(23f * m_Scale - 0.5f * TextOffset , -194f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(16.5f * m_Scale - 0.5f * TextOffset , -137f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.Staff , TextHeight , StPt , TextStyle , 0f);
                }

                // Left-anchored like the company fields, so its length is not measured.
                if (m_Fd.JobTitle != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        StPt = new PointF(92f * m_Scale , -266f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(65f * m_Scale , -188f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(46f * m_Scale , -133f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_Fd.JobTitle , TextHeight , StPt , TextStyle , 0f);
                }

                // Centred the same way as Staff; on A3 at scale 1 a 5-byte number gives TextOffset
                // 0.5 * 2 * 5 = 5, so x = 192.5 - 2.5 = 190.
                if (m_DrawingNumber != string.Empty)
                {
                    len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(m_DrawingNumber);
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(385f * m_Scale - 0.5f * TextOffset , -266f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(272f * m_Scale - 0.5f * TextOffset, -188f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(192.5f * m_Scale - 0.5f * TextOffset , -133f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_DrawingNumber , TextHeight , StPt , TextStyle , 0f);
                }

                // The title is left-anchored at a fixed point, with no width measurement.
                if (m_DrawingTitle != string.Empty )
                {
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        StPt = new PointF( 234f * m_Scale , -266f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        StPt = new PointF(165f * m_Scale , -188f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        StPt = new PointF(117f * m_Scale , -133f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , m_DrawingTitle , TextHeight , StPt , TextStyle, 0f);
                }

                    // The scale entry is always written, with no empty check; a scale of 50 gives
                    // "1/50", and a fractional scale appears with its decimals.
                    string scale = "1/" + m_Scale.ToString();
                    len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(scale);
                    
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        // Worked on A3 at scale 50: "1/50" is 4 bytes, TextOffset = 0.5 * 2 * 4 *
                        // 50 = 200, and x = 33 * 50 - 100 = 1550.
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(66f * m_Scale - 0.5f * TextOffset , -266f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(46f * m_Scale - 0.5f * TextOffset , -188f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(33f * m_Scale - 0.5f * TextOffset , -133f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , scale , TextHeight , StPt , TextStyle , 0f);
                
                    // Today's date is always written; in a .NET custom format "/" is the current
                    // culture's date separator, so the characters may differ from a slash.
                    string date = DateTime.Today.ToString("yyyy/MM/dd");
                    // Width for centring as above; a ten-character date with one-byte separators
                    // is 10 bytes.
                    len = System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(date);
                    
                    if (m_Paper == PaperEnum.A1.ToString())
                    {
                        TextStyle = "4x4";
                        TextHeight = 4f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(22f * m_Scale - 0.5f * TextOffset , -259f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A2.ToString())
                    {
                        TextStyle = "3x3";
                        TextHeight = 3f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        StPt = new PointF(15f * m_Scale - 0.5f * TextOffset , -183.5f * m_Scale);
                    }
                    else if (m_Paper == PaperEnum.A3.ToString())
                    {
                        TextStyle = "2x2";
                        TextHeight = 2f;
                        TextOffset = 0.5f * TextHeight * len * m_Scale;
                        // With 10 bytes on A3 at scale 1, TextOffset = 0.5 * 2 * 10 * 1 = 10, so x
                        // = 11 - 5 = 6.
                        StPt = new PointF(11f * m_Scale - 0.5f * TextOffset , -129.5f * m_Scale);
                    }
                    m_Drawing.AddText(LyrName , date , TextHeight , StPt , TextStyle ,  0f);
                
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawInfo)");
            }
        }

        /// <summary>
        /// Rules the A3 sheet into one cell per grid slot and writes each non-null footing's code
        /// and reinforcement labels into its cell. Vertical dividers depend on m_Nx and horizontal
        /// rules on m_Ny; the anchor arrays filled alongside them are indexed by column and row in
        /// the label loop.
        /// </summary>
        private void DrawFrame_A3()
        {
            try
            {
                //柱割線
                string LyrName = DxfLayerEnum.BORDER.ToString();
                string LtName = LineTypeEnum.Continuous.ToString();
                string TxtLyrName = DxfLayerEnum.TEXT.ToString();
                PointF StPt = PointF.Empty;
                PointF EdPt = PointF.Empty;
                // x holds each column's left text anchor, y each row's code line, and y1_footing
                // to y3_footing the three label lines beneath it.
                float[] x = new float[m_Nx];
                float[] y = new float[m_Ny];
                float[] y1_footing = new float[m_Ny];
                float[] y2_footing = new float[m_Ny];
                float[] y3_footing = new float[m_Ny];
                float[] y4_footing = new float[m_Ny];
                
                // Dividers at -66.67 and 66.67 split the -200..200 ruled width into three bands of
                // about 133.33 each, running from the bottom rule at -105.5 to 138.5.
                if (m_Nx == 3)
                {
                    StPt = new PointF(-66.666664f * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(-66.666664f * m_Scale , 138.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    StPt = new PointF(66.666664f * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(66.666664f * m_Scale , 138.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    // Text anchors sit just right of each band's left edge: -198 is 2 units inside
                    // -200.
                    x[0] = -198f * m_Scale;
                    x[1] = -64.666664f * m_Scale + 2;
                    x[2] = 68.666664f * m_Scale + 2;
                        
                }
                else if (m_Nx == 4)
                {
                    // Dividers at -100, 0 and 100 split the width into four bands of 100.
                    StPt = new PointF(-100f * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(-100 * m_Scale , 138.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    StPt = new PointF(0f , -105.5f * m_Scale);
                    EdPt = new PointF(0f , 138.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    StPt = new PointF(100f * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(100 * m_Scale , 138.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    // Each anchor is 2 sheet units right of its band's left edge.
                    x[0] = -198f * m_Scale;
                    x[1] = -98f * m_Scale;
                    x[2] = 2f * m_Scale;
                    x[3] = 102f * m_Scale;
                    
                }
                //梁割線

                if (m_Ny == 2)
                {
                    // The rules at 17.5 and 15.5 form a double line between the two rows; the
                    // others are the top rule at 132.5, the rule under the lower row's code at
                    // 9.5, and two sets of label lines, 32.5 to 17.5 and -90.5 to -105.5, spaced 5
                    // apart.
                    StPt = new PointF(-200f * m_Scale , 17.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 17.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 15.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 15.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    StPt = new PointF(-200f * m_Scale , 132.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 132.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 9.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 9.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , 32.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 32.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 27.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 27.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 22.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 22.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -90.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -90.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -95.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -95.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -100.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -100.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -105.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    // Every text baseline sits 1 unit above a ruled line: 133.5 above 132.5 and
                    // 10.5 above 9.5.
                    y[0] = 133.5f * m_Scale;
                    y[1] = 10.5f * m_Scale;
                    
                    // Label lines are 5 apart, each 1 above its rule; for row 0, 28.5, 23.5 and
                    // 18.5 sit on 27.5, 22.5 and 17.5.
                    y1_footing[0] = 28.5f * m_Scale;
                    y2_footing[0] = 23.5f * m_Scale;
                    y3_footing[0] = 18.5f * m_Scale;
                    
                    y1_footing[1] = -94.5f * m_Scale;
                    y2_footing[1] = -99.5f * m_Scale;
                    y3_footing[1] = -104.5f * m_Scale;
                }
                else if (m_Ny == 3)
                {
                    // For three rows the double lines at 58.5/56.5 and -23.5/-25.5 separate the
                    // rows, and each row gets its own code rule and set of label rules spaced 5
                    // apart.
                    StPt = new PointF(-200f * m_Scale , 58.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 58.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 56.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 56.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    StPt = new PointF(-200f * m_Scale , -23.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -23.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -25.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -25.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    StPt = new PointF(-200f * m_Scale , 132.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 132.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 50.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , 50.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , -31.5f * m_Scale);
                    EdPt = new PointF(200f * m_Scale , -31.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , 73.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , 73.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , 68.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , 68.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , 63.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , 63.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -8.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -8.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -13.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -13.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200f * m_Scale , -18.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -18.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , -90.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -90.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , -95.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -95.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , -100.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -100.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                    StPt = new PointF(-200 * m_Scale , -105.5f * m_Scale);
                    EdPt = new PointF(200 * m_Scale , -105.5f * m_Scale);
                    m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                    
                    // Same rule as for two rows: code baselines 133.5, 51.5 and -30.5 are each 1
                    // above the rules at 132.5, 50.5 and -31.5.
                    y[0] = 133.5f * m_Scale;
                    y[1] = 51.5f * m_Scale;
                    y[2] = -30.5f * m_Scale;
                    
                    y1_footing[0] = 69.5f * m_Scale;
                    y2_footing[0] = 64.5f * m_Scale;
                    y3_footing[0] = 59.5f * m_Scale;
                    
                    y1_footing[1] = -12.5f * m_Scale;
                    y2_footing[1] = -17.5f * m_Scale;
                    y3_footing[1] = -22.5f * m_Scale;
                    
                    y1_footing[2] = -94.5f * m_Scale;
                    y2_footing[2] = -99.5f * m_Scale;
                    y3_footing[2] = -104.5f * m_Scale;

                }

                // y3_footing gets a line only when the third label text is not empty.
                for (int xi = 0; xi < m_Nx; xi++)
                {
                    for (int yi = 0; yi < m_Ny; yi++)
                    {
                        Footing footing = m_Footings[m_Page - 1 ,xi , yi];
                        if (footing != null)
                        {
                            // The footing code is written larger (height 4) at the row's top line;
                            // the labels below use height 3.
                            string txt = footing.Code;
                            PointF pt = new PointF(x[xi] , y[yi]);
                            m_Drawing.AddText(TxtLyrName , txt , 4f , pt , "4x4" , 0f);

                            // First label line: upper and lower main bars, each after its fixed
                            // label.
                            txt = "上端筋：" + footing.UpperMainBar + "  下端筋：" + footing.LowerMainBar;
                            pt = new PointF(x[xi] , y1_footing[yi]);
                            m_Drawing.AddText(TxtLyrName , txt , 3f , pt , "3x3" , 0f);

                            // Second label line: middle bar and stirrup.
                            txt = "腹筋：" + footing.MidBar + "  あばら筋：" + footing.Stirrup;
                            pt = new PointF(x[xi] , y2_footing[yi]);
                            m_Drawing.AddText(TxtLyrName , txt , 3f , pt , "3x3" , 0f);

                            // The third line depends on Type: for the type named in this literal
                            // only TransmitBar is shown, and only when it is non-empty; for any
                            // other type BaseBar and TransmitBar are shown together, and only when
                            // BaseBar is non-empty.
                            if (footing.Type == "べた基礎")
                            {
                                if (footing.TransmitBar != string.Empty)
                                    txt =  "配力筋：" + footing.TransmitBar;
                                else
                                    txt = string.Empty;
                            }
                            else
                            {
                                if (footing.BaseBar != string.Empty)
                                    txt = "ベース筋：" + footing.BaseBar + "  配力筋：" + footing.TransmitBar;
                                else
                                    txt = string.Empty;
                            }

                            // An empty result writes nothing, leaving the third label line blank
                            // for that footing.
                            if (txt != string.Empty)
                            {
                                pt = new PointF(x[xi] , y3_footing[yi]);
                                m_Drawing.AddText(TxtLyrName , txt , 3f , pt , "3x3" , 0f);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawFrame_A3)");
            }
        }

        /// <summary>
        /// Draws dashed BASELINE-layer cross lines through each non-null footing's Origin, one
        /// horizontal and one vertical, each clipped to its grid cell, and puts a GL label at the
        /// horizontal line's left end. It relies on Draw having set every Origin first.
        /// </summary>
        private void DrawBaseLine_A3()
        {
            try
            {
                string LyrName = DxfLayerEnum.BASELINE.ToString();
                string LtName = LineTypeEnum.Dash3.ToString();
                string TxtLyrName = DxfLayerEnum.TEXT.ToString();

                PointF StPt = PointF.Empty;
                PointF EdPt = PointF.Empty;

                // x1/x2 bound each column's horizontal line, and y1/y2 bound each row's vertical
                // line.
                float[] x1 = new float[m_Nx];
                float[] x2 = new float[m_Nx];
                float[] y1 = new float[m_Ny];
                float[] y2 = new float[m_Ny];

                // Three columns inset 10 from each band edge: the first band -200..-66.67 gives
                // -190 to -76.67.
                if (m_Nx == 3)
                {
                    x1[0] = -190f * m_Scale;
                    x2[0] = -76.666664f * m_Scale;
                    x1[1] = -56.666664f * m_Scale;
                    x2[1] = 56.666664f * m_Scale;
                    x1[2] = 76.666664f * m_Scale;
                    x2[2] = 190f * m_Scale;
                }
                else if (m_Nx == 4)
                {
                    // Four columns inset 5: the first band -200..-100 gives -195 to -105.
                    x1[0] = -195f * m_Scale;
                    x2[0] = -105f * m_Scale;
                    x1[1] = -95f * m_Scale;
                    x2[1] = -5f * m_Scale;
                    x1[2] = 5f * m_Scale;
                    x2[2] = 95f * m_Scale;
                    x1[3] = 105f * m_Scale;
                    x2[3] = 195f * m_Scale;
                }

                // Vertical spans stay clear of the frame text: for two rows row 0 runs 35..130,
                // above the label rule at 32.5 and below the top rule at 132.5; the midpoint 82.5
                // is the origin y from GetOrigin.
                if (m_Ny == 2)
                {
                    y1[0] = 35f * m_Scale;
                    y2[0] = 130f * m_Scale;
                    y1[1] = -89f * m_Scale;
                    y2[1] = 8f * m_Scale;
                }
                else if (m_Ny == 3)
                {
                    // For three rows, rows 1 and 2 have midpoints 21 and -61, matching GetOrigin;
                    // row 0 spans 75..130, whose midpoint is 102.5 against an origin of 103.
                    y1[0] = 75f * m_Scale;
                    y2[0] = 130f * m_Scale;
                    y1[1] = -7f * m_Scale;
                    y2[1] = 49f * m_Scale;
                    y1[2] = -89f * m_Scale;
                    y2[2] = -33f * m_Scale;
                }

                // One pair of lines and one label per non-null footing, with empty slots skipped.
                for (int xi = 0; xi < m_Nx; xi++)
                {
                    for (int yi = 0; yi < m_Ny; yi++)
                    {
                        Footing footing = m_Footings[m_Page - 1 , xi , yi];
                        if (footing != null)
                        {
                            // Horizontal line at the footing's origin height across its column's
                            // x1..x2 range.
                            StPt = new PointF(x1[xi] , footing.Origin.Y);
                            EdPt = new PointF(x2[xi] , footing.Origin.Y);
                            m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);
                            
                            // Vertical line at the footing's origin x across its row's y1..y2
                            // range.
                            StPt = new PointF(footing.Origin.X , y1[yi]);
                            EdPt = new PointF(footing.Origin.X , y2[yi]);
                            m_Drawing.AddLine(LyrName , LtName , StPt , EdPt);

                            // Uses the drawing's text height and style, copied in the constructor,
                            // unlike the fixed 3x3 and 4x4 frame labels.
                            string text = "▽GL";
                            PointF pt = new PointF(x1[xi] , footing.Origin.Y);

                            m_Drawing.AddText(TxtLyrName , text , m_TextHeight , pt , m_TextStyle , 0f);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawBaseLine_A3)");
            }
        }

        /// <summary>
        /// Has each non-null footing on the page draw its own section into this list's drawing,
        /// after the frame and baselines are in place.
        /// </summary>
        private void DrawFooting()
        {
            try
            {
                for (int xi = 0; xi < m_Nx; xi++)
                {
                    for (int yi = 0; yi < m_Ny; yi++)
                    {
                        Footing footing = m_Footings[m_Page - 1 , xi , yi];
                        if (footing != null)
                        {
                            // Each footing is pointed at the shared drawing before it draws, so
                            // its section lands in the same output as the frame.
                            footing.Drawing = m_Drawing;
                            footing.DrawSection(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawFooting)");
            }
        }

        /// <summary>
        /// Maps a grid slot to the sheet position of its footing, scaled, near the middle of its
        /// frame cell. Columns index x and rows index y, with row 0 at the top (largest y).
        /// </summary>
        private PointF GetOrigin(int xi , int yi)
        {
            float x = 0f , y = 0f;
            // Three columns: -133, 0 and 133, close to the band centres -133.33, 0 and 133.33.
            if (m_Nx == 3)
            {
                if (xi == 0)
                    x = -133f * m_Scale;
                else if (xi == 1)
                    x = 0f;
                else
                    x = 133f * m_Scale;
            }
            else if (m_Nx == 4)
            {
                // Four columns: -150, -50, 50 and 150, the exact centres of the 100-wide bands.
                if (xi == 0)
                    x = -150f * m_Scale;
                else if (xi == 1)
                    x = -50f * m_Scale;
                else if (xi == 2)
                    x = 50f * m_Scale;
                else
                    x = 150f * m_Scale;
            }

            // Two rows: 82.5 for row 0 and -40.5 for any other index.
            if (m_Ny == 2)
            {
                if (yi == 0)
                    y = 82.5f * m_Scale;
                else
                    y = -40.5f * m_Scale;
            }
            else if (m_Ny == 3)
            {
                // Three rows: 103, 21, and -61 for index 2 or higher.
                if (yi == 0)
                    y = 103f * m_Scale;
                else if (yi == 1)
                    y = 21f * m_Scale;
                else    
                    y = -61f * m_Scale;
            }

            // For column or row counts outside the handled ones, the matching coordinate stays 0,
            // so such footings are placed on the sheet centre line.
            return new PointF(x,y);
        }
    }
}
