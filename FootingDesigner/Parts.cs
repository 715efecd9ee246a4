/*
 * Holds one row of the quantity takeoff, either a concrete item with a volume or a reinforcing bar
 * with its diameter, length per bar and bar count. Every value is fixed by one of the two
 * constructors and then only read.
 */
namespace FootingDesigner
{
    /// <summary>
    /// 積算の部材（1行分）
    /// コンクリートは数量（m³）、鉄筋は径・1本の長さ(m)・本数で持つ。Footing.GetParts が作る。
    /// </summary>
    public class Parts
    {
        private string m_Category = string.Empty;
        private string m_Name = string.Empty;
        private float m_Length = 0;
        private int m_Count = 1;
        private float m_Quantity = 0;

        /// <param name="category">分類（"ｺﾝｸﾘｰﾄ" など）</param>
        /// <param name="name">名称（"基礎" など）</param>
        /// <param name="quantity">数量</param>
        public Parts(string category, string name, float quantity)
        {
            // Length stays 0 and Count stays 1 for a concrete item, so Quantity holds the volume
            // by itself.
            m_Category = category;
            m_Name = name;
            m_Quantity = quantity;
        }

        /// <param name="category">分類（"基礎梁筋", "継手筋" など）</param>
        /// <param name="bar">鉄筋径（"D13" など）</param>
        /// <param name="length">1本の長さ(m)</param>
        /// <param name="count">本数</param>
        public Parts(string category, string bar, float length, int count)
        {
            m_Category = category;
            m_Name = bar;
            m_Length = length;
            m_Count = count;
            // Quantity is the total bar length, for example 3.5 m per bar times 4 bars gives 14 m.
            m_Quantity = length * count;
        }

        public string Category { get { return m_Category; } }
        /// <summary>名称または鉄筋径</summary>
        public string Name { get { return m_Name; } }
        /// <summary>鉄筋1本の長さ(m)</summary>
        public float Length { get { return m_Length; } }
        /// <summary>本数</summary>
        public int Count { get { return m_Count; } }
        /// <summary>数量（コンクリートは体積、鉄筋は総延長(m)）</summary>
        public float Quantity { get { return m_Quantity; } }
    }
}
