/*
 * Pairs a name with an untyped value and a second untyped value. Each property reads and writes
 * its own backing field with nothing else in between.
 */
namespace NorraTor.Entity
{
    /// <summary>
    /// 名称-值对，附带一个附加值（如新建单元所属计划的ID、同步消息）
    /// </summary>
    public class NameValuePair
    {
        private string name = string.Empty;
        /// <summary>
        /// Both object fields start null, so a reader must check for null and cast to whatever type
        /// the writer stored.
        /// </summary>
        private object value = null;
        private object addtionalValue = null;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public object Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        public object AddtionalValue
        {
            get { return addtionalValue; }
            set { addtionalValue = value; }
        }
    }
}
