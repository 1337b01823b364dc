/*
 * Failure codes with explicit numbers, so reordering members keeps their values; a
 * default-initialized FailureCode reads as UNKNOWN.
 */
namespace NorraTor.Entity
{
    public enum FailureCode
    {
        UNKNOWN = 0,
        DATABASE_REFUSED = 1,
        AUTHENTICATION_ERROR = 2,
        NO_AUTHORITY = 3,
        PARAMETER_ERROR = 4,
        OBJECT_NOT_EXIST = 5,
        OBJECT_EXIST = 6,
        /**生成cid失败*/
        GEN_CID_FAIL = 7,
        /**生成uid失败*/
        GEN_UID_FAIL = 8
    }
}
