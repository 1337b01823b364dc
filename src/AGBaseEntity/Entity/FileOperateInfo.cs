/*
 * Holds per-type counters for a file operation: one set for fetched items plus a single error
 * count, and one set for ignored items, along with a free-text summary. Every counter starts at
 * zero and changes only through its setter, so totals are whatever callers accumulate. Nothing
 * here adds the counters up or builds the summary from them.
 */
namespace AGBaseEntity.Entity
{
    public class FileOperateInfo
    {
        //统计抓取、忽略、加载、添加、删除、修改、推广新建失败的[对象]个数
        private int fetchedPC = 0;
        private int fetchedUC = 0;
        private int fetchedKC = 0;
        private int fetchedIC = 0;
        private int fetchedSC = 0;
        private int fetchedMC = 0;
        private int fetchedTC = 0;
        private int fetchedErrC = 0;
        private int ignoredPC = 0;
        private int ignoredUC = 0;
        private int ignoredKC = 0;
        private int ignoredIC = 0;
        private int ignoredSC = 0;
        private int ignoredMC = 0;
        private int ignoredTC = 0;

        //统计信息
        private string resultInfo = null;


        public FileOperateInfo() { }
        #region FeteccedPodinfo
        /// <summary>
        /// Each All* property reads and writes the fetched* field with the same letter suffix, so
        /// AllPC maps to fetchedPC. AllErrC maps to fetchedErrC, the only error counter, which has
        /// no ignored counterpart.
        /// </summary>
        public int AllPC
        {
            get { return fetchedPC; }
            set { fetchedPC = value; }
        }
        public int AllUC
        {
            get { return fetchedUC; }
            set { fetchedUC = value; }
        }
        public int AllKC
        {
            get { return fetchedKC; }
            set { fetchedKC = value; }
        }
        public int AllIC
        {
            get { return fetchedIC; }
            set { fetchedIC = value; }
        }
        public int AllSC
        {
            get { return fetchedSC; }
            set { fetchedSC = value; }
        }
        public int AllMC
        {
            get { return fetchedMC; }
            set { fetchedMC = value; }
        }
        public int AllTC
        {
            get { return fetchedTC; }
            set { fetchedTC = value; }
        }
        public int AllErrC
        {
            get { return fetchedErrC; }
            set { fetchedErrC = value; }
        }
        #endregion


        #region Ignore
        /// <summary>
        /// Each Ignore* property pairs with the ignored* field of the same suffix. For example,
        /// IgnoreKC reads ignoredKC and lines up with AllKC on the fetched side.
        /// </summary>
        public int IgnorePC
        {
            get { return ignoredPC; }
            set { ignoredPC = value; }
        }
        public int IgnoreUC
        {
            get { return ignoredUC; }
            set { ignoredUC = value; }
        }
        public int IgnoreKC
        {
            get { return ignoredKC; }
            set { ignoredKC = value; }
        }
        public int IgnoreIC
        {
            get { return ignoredIC; }
            set { ignoredIC = value; }
        }
        public int IgnoreSC
        {
            get { return ignoredSC; }
            set { ignoredSC = value; }
        }
        public int IgnoreMC
        {
            get { return ignoredMC; }
            set { ignoredMC = value; }
        }
        public int IgnoreTC
        {
            get { return ignoredTC; }
            set { ignoredTC = value; }
        }
        #endregion


        /// <summary>
        /// 统计信息
        /// </summary>
        public string ResultInfo
        {
            // Null until a caller sets it; it is not derived from the counters above.
            get { return resultInfo; }
            set { resultInfo = value; }
        }
    }
}
