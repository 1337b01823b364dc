/*
 * Describes one operation's outcome and maps failure types to the message shown for them;
 * AdvancedOperator sets failType and then fills errorMsg through GetErrorMsgByFailCode.
 */
namespace FennoRix.Entity
{
    /// <summary>
    /// Result of one data operation: its type, status, failure type and message.
    /// </summary>
    public class OpResult
    {
        public enum OPER_TYPE { ADD, UPDATE, DELETE, CHECK, GET }

        public enum STATUS { SUCCESS, FAIL }

        public enum FAIL_TYPE
        {
            NONE, DB, PLANNOEXIST, UNITEXIST, UNITNOEXIST, DELETEKEYWORDDB, DELETEIDEADB,
            UPDATEKEYWORDDB, UPDATEIDEADB, GETDELETEDUNITDB, FORMAT
        }

        public OPER_TYPE operType;
        /// <summary>
        /// Starts as FAIL, so a result reports success only once its producer sets SUCCESS
        /// explicitly.
        /// </summary>
        public STATUS code = STATUS.FAIL;
        public FAIL_TYPE failType = FAIL_TYPE.NONE;
        public string errorMsg = string.Empty;
        public string returnMsg = string.Empty;

        /// <summary>
        /// Leaves operType at its default, ADD, the first member of OPER_TYPE.
        /// </summary>
        public OpResult() { }

        public OpResult(OPER_TYPE operType)
        {
            this.operType = operType;
        }

        /// <summary>
        /// Each listed failure type has its own message; NONE and any unlisted value give an empty
        /// string, so errorMsg stays empty for a result with no failure.
        /// </summary>
        public static string GetErrorMsgByFailCode(FAIL_TYPE failType)
        {
            switch (failType)
            {
                case FAIL_TYPE.DB: return "数据库操作失败";
                case FAIL_TYPE.PLANNOEXIST: return "推广计划不存在";
                case FAIL_TYPE.UNITEXIST: return "推广单元已存在";
                case FAIL_TYPE.UNITNOEXIST: return "推广单元不存在";
                case FAIL_TYPE.DELETEKEYWORDDB: return "删除单元下关键词失败";
                case FAIL_TYPE.DELETEIDEADB: return "删除单元下创意失败";
                case FAIL_TYPE.UPDATEKEYWORDDB: return "更新单元下关键词失败";
                case FAIL_TYPE.UPDATEIDEADB: return "更新单元下创意失败";
                case FAIL_TYPE.GETDELETEDUNITDB: return "查询已删除单元失败";
                case FAIL_TYPE.FORMAT: return "名称格式不正确";
                default: return string.Empty;
            }
        }
    }
}
