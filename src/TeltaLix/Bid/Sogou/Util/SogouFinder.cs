/*
 * Enumerations for Sogou rank work: side settings, a three-way result code, side and stage names,
 * and actions for a taller initial or target rank.
 */
using AGBaseEntity.Entity;
using ISogouRankCrawler;

namespace TeltaLix.Bid.Sogou.Util
{
    #region Enums
    public enum SideSetting
    {
        NONE,
        LEFT_OR_TOP,
        RIGHT_OR_BOTTOM,
        BOTH,
        EXPANSION
    }
    public enum ResultCode
    {
        /// <summary>
        /// UNSET is -1, so a result not yet assigned stays apart from SUCCESS and FAILED.
        /// </summary>
        UNSET = -1, SUCCESS = 0, FAILED = 1
    }
    public enum Side_Context
    {
        LeftTopSide,
        RightBottomSide,
        ExpandSide
    }
    public enum DoubleTargetStage
    {
        LEFT, RIGHT, EXPAND
    } 
    public enum ActionInitRankTaller
    {
        OMIT, CONTINUE
    }
    public enum ActionTargetRankTaller
    {
        BESTRANK, USECEILPRICE, BACKINIT
    }
    #endregion
}
