/*
 * Shows each finished measurement from dp as a balloon tooltip and clears it after three seconds.
 * dp_FinishMeasuring formats the value for the current mode and starts tm, and tm_Tick empties the
 * tip and stops tm, so each message appears once.
 */
using System;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        private void dp_FinishMeasuring(object sender, FinishMeasuringEventArgs e)
        {
            // tm_Tick undoes the balloon style and stops the timer.
            tip.IsBalloon = true;
            tm.Interval = 3000;
            tm.Start();
            float f = e.Result;
            if (dp.Mode == ModeEnum.面積計測)
            {
                // Divides mm² by 1,000,000 to get the m² shown, so 2,500,000 becomes 2.5.
                f /= 1000000;
            }
            string s = "0.000";
            // Drops decimals for near-whole values: 12.00003 prints "12", but 12.5 prints
            // "12.500".
            if ((f - (int)(f)) < 0.0001f)
            {
                s = "0";
            }
            switch (dp.Mode)
            {
                case ModeEnum.二線間距離計測:
                    // A negative result means the two lines were not parallel, so a prompt is
                    // shown instead.
                    if (e.Result >= 0)
                        tip.SetToolTip(dp, "2線間距離 = " + f.ToString(s) + " mm");
                    else
                        tip.SetToolTip(dp, "平行な2線を選択して下さい。");
                    break;
                case ModeEnum.二点間距離計測:
                    tip.SetToolTip(dp, "2点間距離 = " + f.ToString(s) + " mm");
                    break;
                case ModeEnum.二線間角度計測:
                    // y is the supplement, which equals the result only at 90°, so 60 shows as
                    // "60°(120°)".
                    float y = 180 - f;
                    if (y == e.Result)
                    {
                        tip.SetToolTip(dp, "2線間角度 = " + f.ToString(s) + "°");
                    }
                    else
                    {
                        tip.SetToolTip(dp, "2線間角度 = " + f.ToString(s) + "°" + "(" + y.ToString(s) + "°)");
                    }
                    break;
                case ModeEnum.面積計測:
                    tip.SetToolTip(dp, "面積 = " + f.ToString(s) + " m2");
                    break;
            }
        }
        private void tm_Tick(object sender, EventArgs e)
        {
            tip.SetToolTip(dp, string.Empty);
            tip.IsBalloon = false;
            tm.Stop();
        }
    }
}
