using System;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// Mutable holder for a point and a value, plus four length components, an S value and a
    /// formula string. The constructor sets only the point and the value. The other fields stay at
    /// zero or empty until they are assigned through their setters.
    /// </summary>
    public class Lambda
    {
        private PointF m_Point = PointF.Empty;
        private Single m_Value = 0f;
        private Single m_Lx1 = 0f;
        private Single m_Lx2 = 0f;
        private Single m_Ly1 = 0f;
        private Single m_Ly2 = 0f;
        private Single m_S = 0f;
        private string m_Formula = string.Empty;

        public Lambda(PointF point, Single value)
        {
            m_Point = point;
            m_Value = value;
        }

        // Properties
        public PointF Point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        public Single Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public Single Lx1
        {
            get { return m_Lx1; }
            set { m_Lx1 = value; }
        }
        public Single Lx2
        {
            get { return m_Lx2; }
            set { m_Lx2 = value; }
        }
        public Single Ly1
        {
            get { return m_Ly1; }
            set { m_Ly1 = value; }
        }
        public Single Ly2
        {
            get { return m_Ly2; }
            set { m_Ly2 = value; }
        }
        /// <summary>
        /// L is recomputed on every read as the sum of the four components, so it has no setter and
        /// reflects later changes; e.g. Lx1=1, Lx2=2, Ly1=0.5, Ly2=0.5 gives L=4.
        /// </summary>
        public Single L
        {
            get { return m_Lx1 + m_Lx2 + m_Ly1 + m_Ly2; }
        }

        public Single S
        {
            get { return m_S; }
            set { m_S = value; }
        }

        public string Formula
        {
            get { return m_Formula; }
            set { m_Formula = value; }
        }
    }

    /// <summary>
    /// Code, Position and Value have only getters, so they are fixed by the constructor. Length,
    /// Trace1 and Trace2 can still be changed afterwards.
    /// </summary>
    public class Load
    {
        private string m_Code = string.Empty;
        private Single m_Position = 0f;
        private Single m_Length = 0f;
        private Single m_Value = 0f;
        /// <summary>
        /// Both trace strings start empty. They can only be filled through their setters after
        /// construction.
        /// </summary>
        private string m_Trace1 = string.Empty;
        private string m_Trace2 = string.Empty;

        /// <summary>
        /// This overload leaves Code empty and Length zero, so such a load carries only a position
        /// and a value until Length is set.
        /// </summary>
        public Load(Single position, Single value)
        {
            m_Position = position;
            m_Value = value;
        }

        public Load(string code, Single position, Single length, Single value)
        {
            m_Code = code;
            m_Position = position;
            m_Length = length;
            m_Value = value;
        }

        // Properties
        public string Code
        {
            get { return m_Code; }
        }
        public Single Position
        {
            get { return m_Position; }
        }

        public Single Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public Single Value
        {
            get { return m_Value; }
        }

        public string Trace1
        {
            get { return m_Trace1; }
            set { m_Trace1 = value; }
        }
        public string Trace2
        {
            get { return m_Trace2; }
            set { m_Trace2 = value; }
        }

    }
}
