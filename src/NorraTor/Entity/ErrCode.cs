/*
 * Three error codes with fixed numbers; zero, the default value, is USER_NOT_EXIST.
 */
namespace NorraTor.Entity 
{
    public enum ErrCode {
        USER_NOT_EXIST = 0,
        INCORRECT_PWD = 1,
        UNKNOWN = 2
    }
}
