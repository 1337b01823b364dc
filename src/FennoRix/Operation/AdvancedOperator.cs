/*
 * Checks that a plan's Src1 or a unit's Des2 holds text; both share one check and return a
 * CHECK-type UnitOpResult whose MyUnit stays null.
 */
using FennoRix.Entity;

namespace FennoRix.Operation
{
    /// <summary>
    /// Format checks run before UnitOperator touches the database.
    /// </summary>
    public class AdvancedOperator
    {
        public UnitOpResult validatePlanSrc1(string src1)
        {
            return validateNotEmpty(src1);
        }

        public UnitOpResult validateUnit(string des2)
        {
            return validateNotEmpty(des2);
        }

        private UnitOpResult validateNotEmpty(string value)
        {
            UnitOpResult result = new UnitOpResult(OpResult.OPER_TYPE.CHECK);
            // Null, empty and whitespace-only values fail with FORMAT and its message, so " "
            // fails while " a " passes; the value is neither trimmed nor stored.
            if (string.IsNullOrEmpty(value) || value.Trim().Length == 0)
            {
                result.failType = OpResult.FAIL_TYPE.FORMAT;
                result.errorMsg = OpResult.GetErrorMsgByFailCode(result.failType);
            }
            else
            {
                result.code = OpResult.STATUS.SUCCESS;
            }
            return result;
        }
    }
}
