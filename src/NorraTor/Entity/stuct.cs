/*
 * Groups four enums, each in its own region, for search engines, status codes, task types and
 * word-type tags, all with explicit numbers.
 */
namespace NorraTor.Entity
{
    #region SE_Type
    /// <summary>
    /// BAIDU is zero and so the default SE_TYPE.
    /// </summary>
    public enum SE_TYPE
    {
        BAIDU = 0,
        GOOGLE = 1,
        SOGOU = 2
    }
    #endregion SE_Type

    #region StatusCode
    /// <summary>
    /// SUCCESS is zero, so an unset StatusCode reads as success.
    /// </summary>
    public enum StatusCode
    {
        SUCCESS = 0,
        FAIL = 1,
        PART_SUCCESS = 2,
        UNKNOWN = 3,
        /// <summary>
        /// The user web service's "accepted" (LoginStatus.StatusCode).
        /// </summary>
        OK = 4
    }
    #endregion StatusCode

    #region Tasktype

    /// <summary>
    /// Numbering starts at 1, so a default TaskType of zero matches no member.
    /// </summary>
    public enum TaskType
    {
        KEYWORDREPORT = 1,
        COSTREPORT = 2,
        ADREPORT = 3,
        TRACKINGREPORT = 4,
        BAIDUSEARCHREPORT = 5,
        UNIONREPORT = 6,
        UNIONDAILYREPORT = 7,
        QIHOOSEARCHREPORT = 8
    }
    #endregion Tasktype

    #region WORD_TYPE
    public enum WORD_TYPE
    {
        /// <summary>
        /// Values run 0 to 30 with no gaps; POS_UNK is zero and so the default.
        /// </summary>
        POS_UNK = 0,
        POS_D_K = 1,
        POS_D_H = 2,
        POS_A_NZ = 3,
        POS_A_NX = 4,
        POS_A_NT = 5,
        POS_A_NS = 6,
        POS_A_NR = 7,
        POS_D_Z = 8,
        POS_D_Y = 9,
        POS_D_X = 10,
        POS_D_W = 11,
        POS_D_V = 12,
        POS_D_U = 13,
        POS_D_T = 14,
        POS_D_S = 15,
        POS_D_R = 16,
        POS_A_Q = 17,
        POS_D_P = 18,
        POS_D_O = 19,
        POS_D_N = 20,
        POS_D_MQ = 21,
        POS_A_M = 22,
        POS_D_L = 23,
        POS_D_I = 24,
        POS_D_F = 25,
        POS_D_E = 26,
        POS_D_D = 27,
        POS_D_C = 28,
        POS_D_B = 29,
        POS_D_A = 30
    }
    #endregion WORD_TYPE
}
