/*
 * Pairs a folder id with a folder name. Both are supplied to the only constructor and can be
 * changed later through plain properties that do no checks.
 */
namespace AGBaseEntity
{
    public class MonitorFolderInfo
    {
        /// <summary>
        /// 文件夹Id
        /// </summary>
        private long folderId;
          /// <summary>
        /// 文件夹名称
        /// </summary>
        private string folderName;

        /// <summary>
        /// 文件夹Id
        /// </summary>
        public long FolderId
        {
            get
            {
                return folderId;
            }
            set
            {
                this.folderId = value;
            }
        }
         /// <summary>
        /// 文件夹名称
        /// </summary>
        public string FolderName
        {
            get
            {
                return folderName;
            }
            set
            {
                this.folderName = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MonitorFolderInfo(long folderId,string folderName) {
            // The id goes straight into the field while the name goes through FolderName. That
            // setter only assigns, so both paths store the argument as given, null included.
            this.folderId = folderId;
            this.FolderName = folderName;
        }
    }
}
