/*
 * Runs one keyword's bid adjustment as a state machine. BidContext holds the current BidState and
 * a BidOptionSet, and each Refresh calls the state's Handle once. Handle compares the current rank
 * with the target band via JudgeCurRankInTarget, replaces context.State with the next state and
 * appends itself to StateList. The path runs Virtual → Begin, then through StageOne,
 * Dichotomization, FirstSuccess or StageTwo, until a BidStateEnd carries the outcome and the price
 * to set in its BidPostProcPara. The price-searching states' GetAdjustPrice computes the next
 * price and records the step in LatestStepLen; the loop stops once that step falls below
 * MinBidStep or MaxPrice is reached. PreProcess must pick the target side before iterating. With
 * two targets, CanBeBreak and ReSet move through stages 0–2, each switching the side's action and
 * ceiling price.
 */
using NorraTor.Entity;
using NorraTor.Common;
using System;
using System.Collections.Generic;
using NorraTor.Function;
using AGBidHelper.Sogou;


namespace TeltaLix.Bid.Sogou.Util
{
    #region 需求描述
    /*
     * 也存着可以做双目标尝试的需求：即，不仅仅尝试单方向调价，也适时地向目标的另一个方向尝试。
     * 但目前力不能及，只手机降价时使用。 
     * 自身程序中会智能判断，所以测试时可以将左右目标区域的参数录入操作面板参数中，观察这个效果。
     * 这两个目标区域，可以理解为距离；目标区域1在前时， “降价”步骤使用目标区域1作为目标设置；目标1后时使用目标2作为设置。
     * 
     * 当双目标设置时，以左侧（或上侧）为第一目标，右侧（或下侧）为第二目标。
     */
    #endregion

    public class DoubleTargetParas
    {
        /// <summary>
        /// The double-target stage: doubleTargetPreprocess sets it to 0, 1 or 2, ReSet adds one,
        /// IsWholeBegining treats 0 as the start and CanBeBreak treats 2 as the last stage.
        /// </summary>
        public int Stage = 0;
        public int PreStage = -1; // -1代表未进入降低阶段。
    }

    /// <summary>
    /// 竞价方法类，其中主要逻辑就是实现竞价（BidState）0.9
    /// </summary>
    public class BidContext
    {
        /// <summary>
        /// 双目标参数
        /// </summary>
        private DoubleTargetParas doubleTarget = new DoubleTargetParas();

        /// <summary>
        /// 调价结果，提供一个调价函数使调价次数间交流竞价结果
        /// </summary>
        private Result bidResult = new Result();
        
        /// <summary>
        /// 竞价时选项设置
        /// </summary>
        private BidOptionSet bos;

        /// <summary>
        /// 竞价状态类
        /// </summary>
        private BidState state;

        /// <summary>
        /// 目标靠向，暂用来参考
        /// 0 
        /// 1
        /// 由prepocess()依据设置项而定，以初始化；
        /// 由“降低”状态设置，以在降价时使用相应的动作。
        /// </summary>
        private int bidAccordSide;

        /// <summary>
        /// 竞价步长
        /// </summary>
        private double latestStepLen;

        /// <summary>
        /// 最新出价
        /// </summary>
        private double latestSuccessBid;

        /// <summary>
        /// 最新出价但排名没有在前3位的出价
        /// </summary>
        private double latestIn1stPageBid; 

        /// <summary>
        /// 可允许的最低出价，如果
        /// 低于此最低出价，则会
        /// 认为搜词无效，将此搜
        /// 词设为无效关键词
        /// </summary>
        public double LowestValidPrice = 0.3;

        /// <summary>
        /// 仅仅记录竞价状态的历程链
        /// </summary>
        private List<BidState> stateList = new List<BidState>();

        /// <summary>
        /// 是否有过成功调价的历史；目前主要用于在最后失败时决定恢复什么order.
        /// </summary>
        private bool bHasSucceed = false;

        /// <summary>
        /// 同样目的的校验值。
        /// </summary>
        public double MinBidPrice = 0.3; // 电脑的最低竞价为0.3， 手机端为0.1

        /// <summary>
        /// Dichotomization and StageTwo end once LatestStepLen drops below this;
        /// SetMinStepAndLowestPriceByDevice rescales it together with the two price floors.
        /// </summary>
        public double MinBidStep = 0.3;

        public string Keyword
        {
            get { return keyword; }
            set { keyword = value; }
        }

        /// <summary>
        /// 关键词值
        /// </summary>
        private string keyword = "";

        /// <summary>
        /// 原始状态是否失效，即是否已被删除或暂停了
        /// 缘由是实际调价中，变成了手动调价。
        /// </summary>
        public bool IsOrigStatusInvalid = false;

        /// <summary>
        /// Written only by SetMinStepAndLowestPriceByDevice; per its doc, 0 is the computer and 1
        /// the phone.
        /// </summary>
        public int Device = 0;

        public double Ratio = 1.0;

        /// <summary>
        /// 是否成功调价过，用于在渐进调价时判断初始出价是否有渐变调整的必要；
        /// 比如初始出价高于目标出价时，就需要直接尝试调降，以降低出价；
        /// 已确认渐变异常。
        /// </summary>
        public bool BHasSucceed
        {
            get { return bHasSucceed; }
        }

        public double LastestSuccessBid
        {
            get { return latestSuccessBid; }
            // Any assignment, even of 0, also sets bHasSucceed, which Dichotomization reads to
            // choose between a SUCCESS and a FAILED end.
            set { latestSuccessBid = value; bHasSucceed = true; }
        }

        public double LatestIn1stPageBid
        {
            get { return latestIn1stPageBid; }
            set { latestIn1stPageBid = value; }
        }

        public Result BidResult
        {
            get { return bidResult; }
            set { bidResult = value; }
        }

        public double LatestStepLen
        {
            get { return latestStepLen; }
            set { latestStepLen = value; }
        }

        public BidOptionSet BidOption
        {
            get { return bos; }
            set { bos = value; }
        }

        public List<BidState> StateList
        {
            get { return stateList; }
            set { stateList = value; }
        }

        public BidState State
        {
            get { return state; }
            set { state = value; }
        }

        /// <summary>
        /// bidAccordSide keeps its default 0 until PreProcess or ReSet sets it, so rank checks made
        /// before then use the rank-1 band.
        /// </summary>
        public BidContext(BidState state, BidOptionSet bos)
        {
            this.state = state;
            this.bos = bos;
        }

        /// <summary>
        /// 由当前状态处理一次
        /// </summary>
        public void Refresh()
        {
            // Runs exactly one transition; the caller drives the loop and must adjust the price
            // and rank between calls.
            state.Handle(this);
        }

        /// <summary>
        /// 当BidContext创建时，一定要指定搜索的渠道和终端，
        /// 搜狗(0 100)，搜狗商业版(1 110)
        /// 0 代表电脑端，1代表手机端
        /// 设置完渠道和终端后，会自动设置起步出价和最低出价，以避免因错误边界引发的调价问题， 注意：对于手机端，单位为毫元，电脑的单位为厘（ （0.1元））
        /// WWW_PC 0
        /// WWW_FM 1
        /// PRE_FM 1
        /// Ratio：这只是生成的系数，搜狗的完全没有涉及到
        /// </summary>
        /// <param name="device"></param>
        /// <param name="ratio"></param>
        public void SetMinStepAndLowestPriceByDevice(int device, double ratio)
        {
            // A phone ratio under 0.05 is logged and rejected, leaving Device, Ratio and all three
            // limits as they were. Otherwise device 0 keeps 0.3 and any other device uses 0.3 /
            // ratio: ratio 0.5 gives 0.6 and ratio 1 gives 0.3.
            if (device == 1 && ratio < 0.05)
            {
                CLLog.Error(string.Format("Error Ration. device={0}, ratio={1}", device, ratio));
                return;
            }

            Device = device;
            Ratio = ratio;

            LowestValidPrice = device == 0 ? 0.3 : 0.3 / ratio;
            MinBidPrice = device == 0 ? 0.3 : 0.3 / ratio;
            MinBidStep = device == 0 ? 0.3 : 0.3 / ratio;
        }

        /// <summary>
        /// 判断当前排名与目标的关系：低于目标返回-1，
        /// 在目标范围内返回0，
        /// 高于目标返回1。
        /// </summary>
        /// <returns></returns>
        public int JudgeCurRankInTarget()
        {
            // Side 0 aims at rank 1 and side 1 at rank 4, using the raw difference target −
            // CurRst: for side 0, CurRst 3 gives −2 (below) and CurRst 0 gives 1 (above). Side 2
            // treats ranks 1–4 as on target, 0 as above and over 4 as below. Any other side, such
            // as −1 from NONE, always counts as on target.
            int r = 0;
            if (bidAccordSide == 0)
            {
                var x = bos.CurRst - 1;
                r = -x;
            }
            else if (bidAccordSide == 1)
            {
                var x = bos.CurRst - 4;
                r = -x;
            }
            else if (bidAccordSide == 2)
            {
                if (bos.CurRst == 0)
                {
                    r = 1;
                }
                else if (bos.CurRst > 4)
                {
                    r = -1;
                }
                else
                {
                    r = 0;
                }
            }
            else
            {
                r = 0;
            }

            // Clamps the raw side-0/side-1 difference to −1, 0 or 1, so callers can compare
            // against those three values only.
            if (r > 0)
            {
                r = 1;
            }
            else if (r < 0)
            {
                r = -1;
            }

            return r;
        }

        //Brief: 告诉实体不必继续进行了。
        public void SetResultInfo(ResultCode code, String des)
        {
            // BidResult is a single object kept across transitions, so the last call before the
            // End state decides its code and text.
            BidResult.Code = code;
            BidResult.Description = des;
        }

        public bool IsWholeBegining()
        {
            // 如果是单目标区域设置的，则第一需判断的位置，就是开始位置;
            // 如果是双目标区域设置的，但双目标第一阶段没有进行动作，即此次判断为第一阶段的返回。
            bool ret = false;
            // Single-sided settings always count as the start. BOTH counts only in stage 0, and
            // NONE never does; Begin uses this to allow the OMIT early exit.
            if (bos.WhichSideSetted == SideSetting.LEFT_OR_TOP
                || bos.WhichSideSetted == SideSetting.RIGHT_OR_BOTTOM)
            {
                ret = true;
            }
            else
            {
                if (bos.WhichSideSetted == SideSetting.BOTH && doubleTarget.Stage == 0)
                {
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 在双目标设置情况下，判断是否继续。
        /// </summary>
        /// <returns></returns>
        public bool CanBeBreak()
        {
            // Single-sided settings always allow stopping. BOTH allows it only once the state is a
            // BidStateEnd that either succeeded or finished stage 2; NONE never does.
            bool r = false;
            if (bos.WhichSideSetted == SideSetting.LEFT_OR_TOP
                || bos.WhichSideSetted == SideSetting.RIGHT_OR_BOTTOM)
            {
                CLLog.Error("设置的是单目标区域，canbreak=true。");
                r = true;
            }

            if (bos.WhichSideSetted == SideSetting.BOTH)
            {
                BidStateEnd end = state as BidStateEnd;
                if (end != null)
                {
                    if (end.PostPara.Code == ResultCode.SUCCESS)  // 若此次成功，则退出
                    {
                        CLLog.Error("code=success, canbreak=true");
                        r = true;
                    }
                    else
                    {
                        r = doubleTarget.Stage == 2;
                        CLLog.Error(string.Format("双目标区域,stage={0}", doubleTarget.Stage));
                    }
                }
            }
            return r;
        }

        public void ReSet()
        {
            CLLog.Error("Reset()...");
            // The stage is incremented before the switch. Stage 0 from doubleTargetPreprocess
            // becomes 1 (right-side action and ceiling), and 1 becomes 2 (the same right-side
            // values but the rank 1–4 band). Stage 3 or more leaves bos unchanged, and the
            // resulting bidAccordSide makes every rank count as on target.
            doubleTarget.Stage = doubleTarget.Stage + 1;

            switch (doubleTarget.Stage)
            {
                case 0:
                    {
                        bos.TargetRankTallerAct = bos.TargetRankTallerAct1;
                        bos.MaxPrice = bos.LeftCeilPrice;
                        // 意思是超标就用max
                    }
                    break;
                case 1:
                    {
                        bos.TargetRankTallerAct = bos.TargetRankTallerAct2;
                        bos.MaxPrice = bos.RightCeilPrice;
                    }
                    break;
                case 2:
                    {
                        bos.TargetRankTallerAct = bos.TargetRankTallerAct2;
                        bos.MaxPrice = bos.RightCeilPrice;
                    }
                    break;
                default:
                    break;
            }

            bidAccordSide = doubleTarget.Stage;
            // After an End state, this Refresh runs BidStateEnd.Handle, which moves back to
            // BidStateBegin; StateList is not cleared, so its history spans every stage.
            Refresh(); //变化了bidAccordSide , 用此刷新后才能开始
        }

        //0.8版将微调的目标排名设置加入到这个预处理过程中了，也就是下面根据stage选择对应目标区域时，
        //添加了ifelse判断，即根据初始出价是否比左/顶目标设置的最高出价值高来决定是否采用微调方式。
        public void PreProcess()
        {
            // An unrecognised enum value leaves bidAccordSide as it was.
            switch (bos.WhichSideSetted)
            {
                case SideSetting.BOTH:
                    {
                        bidAccordSide = doubleTargetPreprocess();
                        CLLog.Error(string.Format("双目标区域，stage={0}", doubleTarget.Stage));
                    }
                    break;
                case SideSetting.LEFT_OR_TOP:
                    {
                        bidAccordSide = 0;
                    }
                    break;
                case SideSetting.RIGHT_OR_BOTTOM:
                    {
                        bidAccordSide = 1;
                    }
                    break;
                case SideSetting.NONE:
                    {
                        bidAccordSide = -1;
                    }
                    break;
                default:
                    break;
            }

            // 对每种不同的设置选项，设置相应的动作常量
            if (bidAccordSide == 0)
            {
                bos.TargetRankTallerAct = bos.TargetRankTallerAct1;
                bos.MaxPrice = bos.LeftCeilPrice;
            }
            else if (bidAccordSide == 1)
            {
                bos.TargetRankTallerAct = bos.TargetRankTallerAct2;
                bos.MaxPrice = bos.RightCeilPrice;
            }
            else if (bidAccordSide == 2)
            {
                bos.TargetRankTallerAct = bos.TargetRankTallerAct2;
                bos.MaxPrice = bos.RightCeilPrice;
            }

            // Performs the first transition of whatever state the context was built with.
            Refresh();
        }

        public void PostProcess()
        {
            CLLog.Debug("PostProcess()");
            // An End state is final for PostProcess; only ReSet, by refreshing it, moves past it
            // to Begin.
            var end = state as BidStateEnd;
            if (end != null)
            {
            }
            else
            {
                Refresh();
            }
        }

        private int doubleTargetPreprocess()
        {
            int curSide1;
            // The first two branches together cover OrigPrice above LeftCeilPrice − 0.001, where
            // the stage follows the current rank: 0–1 → 0, 2–4 → 1, 5–6 → 2, anything else 0. For
            // example, with LeftCeilPrice 2.00, OrigPrice 1.9995 and CurRst 3, the stage is 1.
            if (bos.OrigPrice > bos.LeftCeilPrice)
            {
                switch (bos.CurRst)
                {
                    case 0:
                        curSide1 = 0;
                        break;
                    case 1:
                        curSide1 = 0;
                        break;
                    case 2:
                        curSide1 = 1;
                        break;
                    case 3:
                        curSide1 = 1;
                        break;
                    case 4:
                        curSide1 = 1;
                        break;
                    case 5:
                        curSide1 = 2;
                        break;
                    case 6:
                        curSide1 = 2;
                        break;
                    default:
                        curSide1 = 0;
                        break;
                }
            }
            else if (bos.LeftCeilPrice - bos.OrigPrice < 0.001)
            {
                switch (bos.CurRst)
                {
                    case 0:
                        curSide1 = 0;
                        break;
                    case 1:
                        curSide1 = 0;
                        break;
                    case 2:
                        curSide1 = 1;
                        break;
                    case 3:
                        curSide1 = 1;
                        break;
                    case 4:
                        curSide1 = 1;
                        break;
                    case 5:
                        curSide1 = 2;
                        break;
                    case 6:
                        curSide1 = 2;
                        break;
                    default:
                        curSide1 = 0;
                        break;
                }
            }
            else
            {
                // An original price clearly below the left ceiling, for example 1.50 against 2.00,
                // always starts at the left target whatever the rank.
                switch (bos.CurRst)
                {
                    case 0:
                        curSide1 = 0;
                        break;
                    case 1:
                        curSide1 = 0;
                        break;
                    case 2:
                        curSide1 = 0;
                        break;
                    case 3:
                        curSide1 = 0;
                        break;
                    case 4:
                        curSide1 = 0;
                        break;
                    case 5:
                        curSide1 = 0;
                        break;
                    case 6:
                        curSide1 = 0;
                        break;
                    default:
                        curSide1 = 0;
                        break;
                }
            }
            // Stored so that IsWholeBegining, CanBeBreak and ReSet continue from the chosen stage.
            doubleTarget.Stage = curSide1;
            return curSide1;
        }
    }

    /// <summary>
    /// 竞价过程中选项设置类，主要用于存储变量
    /// </summary>
    public class BidOptionSet
    {
        /// <summary>
        /// 起始排名
        /// </summary>
        private int curRst;

        /// <summary>
        /// 最高出价，不能超过这个出价
        /// Max： 意思是最高，这个出价是调整动作可以实施的上限值。
        /// 如果设置为左（上）侧位置，则此值会存储左（上）侧位置对应的出价。
        /// 如果出价超过此值，会使用此值作出价依据。
        /// </summary>
        private double mMaxPrice;

        /// <summary>
        /// 动作（出价）发生前的价格
        /// </summary>
        private double mCurPrice;

        /// <summary>
        /// 初始出价
        /// </summary>
        private double mOrigPrice;

        /// <summary>
        /// 一开始的出价
        /// </summary>
        private double mFirstOrigPrice;

        /// <summary>
        /// 设置的参与竞价的位置（左（上）、右（下）侧或都设置了）
        /// </summary>
        private SideSetting whichSideSetted;

        /// <summary>
        /// The ceiling PreProcess or ReSet copies into MaxPrice for side 0; doubleTargetPreprocess
        /// also compares OrigPrice with it.
        /// </summary>
        private double leftCeilPrice;

        /// <summary>
        /// The ceiling copied into MaxPrice for sides 1 and 2.
        /// </summary>
        private double rightCeilPrice;

        /// <summary>
        /// 目标区域两侧的设置位值：左侧或者左侧有高于左侧的排名；
        /// 即当目标区域的左右侧都设置时，判断此搜词的目前排名的高低取向不同。
        /// true：初始出价比左（上）边的出价低；未知是否会覆盖两侧原始值（false、issue）
        /// 在确定是进行“升高”的使用，即一轮调价判断完毕，之后问题没有解决；现两侧的设置置位都为false了，根据现值计算新值。
        /// false：初始出价比右（下）边的出价低
        /// </summary>
        private bool leftFirst;

        public SideSetting WhichSideSetted
        {
            get { return whichSideSetted; }
            set { whichSideSetted = value; }
        }

        //即当目标区域的左右侧都设置时，判断此搜词的目前排名的高低取向不同。

        //确定是进行“升高”的使用。

        //true  ：初始出价比左（上）边的出价低；
        //		     未知是否会覆盖两侧原始值
        //false：初始出价比右（下）边的出价低
        public bool LeftFirst
        {
            get { return leftFirst; }
            set { leftFirst = value; }
        }

        public ActionInitRankTaller InitRankTallerAct
        {
            get { return initRankTallerAct; }
            set { initRankTallerAct = value; }
        }

        public ActionTargetRankTaller TargetRankTallerAct
        {
            get { return targetRankTallerAct; }
            set { targetRankTallerAct = value; }
        }

        /// <summary>
        /// 变化的初始化比目标靠后动作常量
        /// </summary>
        private ActionInitRankTaller initRankTallerAct;

        /// <summary>
        ///  变化的起点比目标靠前动作常量
        /// </summary>
        private ActionTargetRankTaller targetRankTallerAct;

        /// <summary>
        /// Source values copied into TargetRankTallerAct: Act1 for the left side, Act2 for the
        /// right side and stage 2.
        /// </summary>
        public ActionTargetRankTaller TargetRankTallerAct1;

        public ActionTargetRankTaller TargetRankTallerAct2;

        /// <summary>
        /// 设置的起始排名
        /// </summary>
        public int CurRst
        {
            // Read by JudgeCurRankInTarget, by doubleTargetPreprocess, by PreHandle (ranks below 6
            // record the price) and by Dichotomization (rank 6 triggers a reset).
            get { return curRst; }
            set { curRst = value; }
        }

        /// <summary>
        /// 设置的最高出价
        /// </summary>
        public double MaxPrice
        {
            // Overwritten by PreProcess and ReSet for sides 0–2. Begin and StageOne end the search
            // once CurPrice is within 0.01 of it, and StageOne's step is half of MaxPrice −
            // OrigPrice.
            get { return mMaxPrice; }
            set { mMaxPrice = value; }
        }

        /// <summary>
        /// 动作发生前的价格
        /// </summary>
        public double CurPrice
        {
            // Begin and Dichotomization record this as the success bid when on target; PreHandle
            // records it as the first-page bid.
            get { return mCurPrice; }
            set { mCurPrice = value; }
        }

        /// <summary>
        /// 设置的初始出价
        /// </summary>
        public double OrigPrice
        {
            get { return mOrigPrice; }
            set { mOrigPrice = value; }
        }

        public double FirstOrigPrice
        {
            get { return mFirstOrigPrice; }
            set { mFirstOrigPrice = value; }
        }

        public double LeftCeilPrice
        {
            get { return leftCeilPrice; }
            set { leftCeilPrice = value; }
        }

        public double RightCeilPrice
        {
            get { return rightCeilPrice; }
            set { rightCeilPrice = value; }
        }
    } // end class bidOptionSetting

    /// <summary>
    /// 竞价结束后的处理参数
    /// </summary>
    public class BidPostProcPara
    {
        /// <summary>
        /// 是否限价内最优
        /// </summary>
        private bool bBestRank;

        /// <summary>
        /// 是否需要重新设置出价
        /// </summary>
        private bool bNeedResetPrice;

        /// <summary>
        /// 需要设置的出价
        /// </summary>
        private double price;

        private ResultCode code;

        private string msg;

        public bool BBestRank
        {
            get { return bBestRank; }
            set { bBestRank = value; }
        }

        public BidPostProcPara()
        {
            // The default marks the outcome as UNSET with nothing to reset.
            bBestRank = false;
            bNeedResetPrice = false;
            price = 0;
            code = ResultCode.UNSET;
            msg = "";
        }

        /// <summary>
        /// bBestRank always starts false; callers that need it set BBestRank after construction.
        /// </summary>
        public BidPostProcPara(ResultCode code, string msg, bool bNeedResetPrice, double price)
        {
            this.code = code;
            this.msg = msg;
            this.bNeedResetPrice = bNeedResetPrice;
            this.price = price;
            bBestRank = false;
        }

        public ResultCode Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Msg
        {
            get { return msg; }
            set { msg = value; }
        }

        /// <summary>
        /// When true, Price is the bid the caller should set afterwards, such as OrigPrice for
        /// BACKINIT or LastestSuccessBid in StageTwo.
        /// </summary>
        public bool BNeedResetPrice
        {
            get { return bNeedResetPrice; }
            set { bNeedResetPrice = value; }
        }

        public double Price
        {
            get { return price; }
            set { price = value; }
        }
    }

    /// <summary>
    /// 竞价抽象类，用于动作的划分
    /// </summary>
    public abstract class BidState
    {
        /// <summary>
        /// 每次处理后，将处于状态转移之前的处理结果，用Order存储；
        /// 这样对于所有其中的中间状态，都无需处理存储问题，可以做到各自独立，也为链表的提取提供了保证。
        /// </summary>
        /// <param name="context"></param>
        public abstract void Handle(BidContext context);

        /// <summary>
        /// 将获得调价后的出价。
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public abstract double GetAdjustPrice(double min, double max, BidContext context);

        /// <summary>
        /// 在各种状态Handle之前预处理，即第一步，将浏览及所有状态都需要的动作；
        /// 这是一个公共活动，所以放在状态类里；
        /// 若将来有需求，可以考虑单独放到BidContext类里，毕竟Handle类都已经被Context的函数引用，会导致
        /// 对象交叉引用。而若此等需求，则可将共用函数移动到更大的顶端类中，比如想放在BidContext中，
        /// 就将析构函数移动到BidContext中去，这样两个类就都可以使用了。
        /// </summary>
        public virtual void PreHandle(BidContext context)
        {
            // Ranks below 6, including 0, save CurPrice as the first-page bid. Dichotomization
            // falls back to it when it ends without any success. For example, rank 5 at 1.20 saves
            // 1.20, while rank 6 keeps the earlier value.
            if (context.BidOption.CurRst < 6)
            {
                context.LatestIn1stPageBid = context.BidOption.CurPrice;
            }
        }
    } // end abstract class BidState

    /// <summary>
    /// 竞价虚拟类，主要用于检测是否超出最低出价
    /// </summary>
    public class BidStateVirtual : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);
            // A fresh list starts each run, and this state adds itself to it, so the Virtual state
            // is always StateList's first entry.
            context.StateList = new List<BidState>(); // 起始状态重置一遍链表，之前的构造函数就可以省略了。
            context.State = new BidStateBegin();
            CLLog.Error("keyword:\t" + context.Keyword + "\tBidStateVirtual==>BidStateBegin");
            context.StateList.Add(this);
        }
        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            // Only FirstSuccess, StageOne, Dichotomization and StageTwo compute prices; Virtual,
            // Begin and End throw here.
            throw new NotSupportedException();
        }
    }//end of class BidStateVirtual

    /// <summary>
    /// 开始竞价类，用于初始化出价
    /// </summary>
    public class BidStateBegin : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);
            context.StateList.Add(this);

            // Rank above target ends with SUCCESS only at the whole start with OMIT set; otherwise
            // it moves to bisection. On target, the price counts as a success. Below target, the
            // run fails if there is no room under MaxPrice, and otherwise moves to StageOne.
            switch (context.JudgeCurRankInTarget())
            {
                //If cur pos is taller, WhichSideSettintg is LEFT/RIGHT, InitRankTaller is OMIT
                case 1:
                    {
                        // 自动调价增加进入加价阶段的控制
                        if (context.IsWholeBegining()
                            && context.BidOption.InitRankTallerAct == ActionInitRankTaller.OMIT)
                        {
                            context.SetResultInfo(ResultCode.SUCCESS, "初始出价高于目标排名，忽略不调。");
                            context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS, "初始出价高于目标排名，忽略不调。", false, 0));
                            CLLog.Error("keyword:\t" + context.Keyword + "\t初始出价高于目标排名，忽略不调。"
                                + "BidStateBegin==>BidStateEnd");
                        }
                        else
                        {
                            context.State = new BidStateDichotomization();
                            CLLog.Error("keyword:\t" + context.Keyword + "\t初始出价高于目标排名，继续执行。"
                                + "BidStateBegin==>BidStateDichotomization");

                        }
                    }
                    break;
                //If not success at first time, then into orindary process.
                case 0:
                    {
                        // Sets BHasSucceed as a side effect, so a later minimum-step exit in
                        // Dichotomization reports SUCCESS.
                        context.LastestSuccessBid = context.BidOption.CurPrice;
                        if (context.BidOption.TargetRankTallerAct == ActionTargetRankTaller.BESTRANK)
                        {
                            context.State = new BidStateFirstSuccess();
                            CLLog.Error("keyword:\t" + context.Keyword + "\t现出价达到目标位置；限价内最优。"
                                + "BidStateBegin==> BidStateFirstSuccess");
                        }
                        else
                        {
                            context.SetResultInfo(ResultCode.SUCCESS, "初始出价达到目标排名。");
                            context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS, "初始出价达到目标排名。", false, 0));
                            CLLog.Error("keyword:\t" + context.Keyword + "\t现出价达到目标位置；未选‘限价内最优’。"
                                + "BidStateBegin==> BidStateEnd");
                        }
                        break;
                    }
                //If at first time is low than target, then into beginning.
                case -1:
                    {
                        // A difference under 0.01, or a negative one when CurPrice exceeds
                        // MaxPrice, ends the run: MaxPrice 3.00 with CurPrice 2.995 stops, while
                        // CurPrice 2.50 moves to StageOne.
                        if (context.BidOption.MaxPrice - context.BidOption.CurPrice < 0.01)
                        {
                            // Despite its name, this flag records whether the action is BESTRANK
                            // and is stored in BBestRank, not in BNeedResetPrice.
                            bool bBackInit = (context.BidOption.TargetRankTallerAct 
                                == ActionTargetRankTaller.BESTRANK);
                            context.SetResultInfo(ResultCode.FAILED, "初始出价低于目标排名，且已达或超过最高限价。");
                            BidStateEnd end = new BidStateEnd(new BidPostProcPara(
                                ResultCode.FAILED, "初始出价低于目标排名，且已达或超过最高限价。", false, 0));
                            context.State = end;
                            end.PostPara.BBestRank = bBackInit;
                            CLLog.Error("keyword:\t" + context.Keyword + "\t初始出价低于目标排名，且已达或超过最高限价。"
                                + "BidStateBegin==>BidStateEnd");
                        }
                        else
                        {
                            context.State = new BidStateStageOne();
                            CLLog.Error("keyword:\t" + context.Keyword + "\t初始出价低于目标位置。"
                                + "BidStateBegin==> BidStateStageOne");

                        }
                        break;
                    }
            }
        }

        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            throw new NotSupportedException();
        }
    }//end of class BidStateBeginStage
    /// <summary>
    /// 第一次成功竞价类，用于判断是否到达目标，是下一步的起点
    /// </summary>
    public class BidStateFirstSuccess : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);

            // On or above target ends with SUCCESS; Price holds CurPrice, but BNeedResetPrice is
            // false. Below target moves to StageTwo, and this state is added to StateList after
            // that switch so StageTwo finds it as the last entry.
            if (context.JudgeCurRankInTarget() >= 0)
            {
                context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS, "下降20%高于或在目标范围内。", false, context.BidOption.CurPrice));
                CLLog.Error("keyword:\t" + context.Keyword + "\t BidStateFirstSuccess==>BidStateEnd");
            }
            else
            {
                context.State = new BidStateStageTwo();
                CLLog.Error("keyword:\t" + context.Keyword + "\t BidStateFirstSuccess==>BidStateStageTwo");
            }
            context.StateList.Add(this);
        }

        bool bHasAdjustPrice = false;
        /// <summary>
        /// 调整出价，用于还原
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            bHasAdjustPrice = true;

            // Steps down 20% of the range from the top: min 1.0 and max 2.0 give step 0.2 and
            // about 1.8.
            context.LatestStepLen = (max - min) * 0.2;
            CLLog.Error("keyword:\t" + context.Keyword + "\t step:\t" + context.LatestStepLen);
            return max - (max - min) * 0.2f;
        }
    }

    /// <summary>
    /// 阶段一竞价类，用于判断是否超出目标出价；超出用二分法；不足用 偏大的2倍出价填补降填。
    /// </summary>
    public class BidStateStageOne : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);

            // Above target moves to bisection and on target to FirstSuccess. Below target with
            // room left keeps this state, so the next Refresh checks again after the caller
            // applies GetAdjustPrice.
            if (context.JudgeCurRankInTarget() > 0)
            {
                context.State = new BidStateDichotomization();
                CLLog.Error("keyword:\t" + context.Keyword + "\t高于目标。"
                    + "BidStateStageOne==>BidStateDichotomization");
            }
            else if (context.JudgeCurRankInTarget() == 0)
            {
                context.State = new BidStateFirstSuccess();
                CLLog.Error("keyword:\t" + context.Keyword + "\t达到目标。"
                    + "BidStateStageOne==>BidStateFirstSuccess");
            }
            else
            {
                if (context.BidOption.MaxPrice - context.BidOption.CurPrice < 0.01)  // 已是最高出价，仍未达到目标
                {
                    double outValue = 0;
                    bool bBackInit = false;
                    bool bBestRank = false;
                    // At the ceiling, BACKINIT restores OrigPrice and USECEILPRICE sets MaxPrice;
                    // any other action resets nothing and sets BBestRank instead.
                    if (context.BidOption.TargetRankTallerAct == ActionTargetRankTaller.BACKINIT)
                    {
                        bBackInit = true;
                        outValue = context.BidOption.OrigPrice;
                    }
                    else if (context.BidOption.TargetRankTallerAct 
                        == ActionTargetRankTaller.USECEILPRICE)
                    {
                        bBackInit = true;
                        outValue = context.BidOption.MaxPrice;
                    }
                    else
                    {
                        bBackInit = false;
                        bBestRank = true;
                    }
                    context.SetResultInfo(ResultCode.FAILED, "已是最高出价，仍未达到目标。");
                    BidStateEnd end = new BidStateEnd(new BidPostProcPara(
                        ResultCode.FAILED, "已是最高出价，仍未达到目标。", bBackInit, outValue));
                    end.PostPara.BBestRank = bBestRank;
                    context.State = end;
                    CLLog.Error("keyword:\t" + context.Keyword + "\t已是最高出价，仍未达到目标。"
                        + "BidStateStageOne==>BidStateEnd");
                }
            }
            context.StateList.Add(this);
        }

        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            double step = 0;

            // Ignores the max argument: with OrigPrice 1.0, MaxPrice 3.0 and min 1.0, the step is
            // 1.0 and the result is 2.0. The step stays the same on later calls while those two
            // fields do not change.
            step = (context.BidOption.MaxPrice - context.BidOption.OrigPrice) / 2;
            context.LatestStepLen = step;
            CLLog.Error("keyword:\t" + context.Keyword + "\t step:\t" + context.LatestStepLen);
            return min + step;
        }
    }

    /// <summary>
    /// 二分法竞价类
    /// </summary>
    public class BidStateDichotomization : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);
            // Moving to FirstSuccess here can still be overridden by the minimum-step check below,
            // which replaces the state with an End.
            if (context.JudgeCurRankInTarget() == 0)
            {
                context.LastestSuccessBid = context.BidOption.CurPrice;
                context.State = new BidStateFirstSuccess();
                CLLog.Error("keyword:\t" + context.Keyword + "\tBidStateDichotomization==>BidStateFirstSuccess");
            }

            // LatestStepLen is 0 until some GetAdjustPrice sets it, so a Handle before any price
            // step ends at once. Otherwise, for example, a step of 0.25 against a MinBidStep of
            // 0.3 ends here.
            if (context.LatestStepLen < context.MinBidStep)
            {
                bool bBackInit = false;
                double outValue = 0;
                if (context.BHasSucceed)
                {
                    // After an earlier success, the price is reset to LastestSuccessBid only when
                    // the current rank is off target.
                    bBackInit = context.JudgeCurRankInTarget() != 0;
                    if (bBackInit)
                    {
                        outValue = context.LastestSuccessBid;
                    }

                    context.SetResultInfo(ResultCode.SUCCESS, "达到最小步长，退出。");
                    context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS,
                        "达到最小步长，退出。", bBackInit, outValue));
                    CLLog.Error("keyword:\t" + context.Keyword + "\t达到最小步长，退出。"
                        + "BidStateDichotomization==>BidStateEnd");
                }
                else
                {
                    // Without any success, the price is reset to LatestIn1stPageBid only at rank
                    // 6, the first rank PreHandle does not record.
                    int curRst = context.BidOption.CurRst;
                    // 不管当前什么排名位置，只要不是自然排名的 第7位即可
                    bBackInit = (curRst == 6);

                    context.SetResultInfo(ResultCode.FAILED, "达到最小步长，且未成功达到过目标。退出。");
                    context.State = new BidStateEnd(new BidPostProcPara(ResultCode.FAILED,
                        "达到最小步长，退出。", bBackInit, context.LatestIn1stPageBid));
                    CLLog.Error("keyword:\t" + context.Keyword + "\t达到最小步长，且未成功达到过目标；退出。"
                        + "BidStateDichotomization==>BidStateEnd");
                }
            }
            context.StateList.Add(this);
        }

        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            double step = 0;
            // Halves the interval: min 1.0 and max 2.0 give 1.5 with step 0.5; the next interval,
            // 1.5 to 2.0, gives 1.75 with step 0.25.
            step = (max - min) / 2;
            context.LatestStepLen = step;
            CLLog.Error("keyword:\t" + context.Keyword + "\t step:\t" + context.LatestStepLen);
            return (max + min) / 2;
        }
    }

    /// <summary>
    /// 阶段二竞价类，判断目标位置
    /// </summary>
    public class BidStateStageTwo : BidState
    {
        public override void Handle(BidContext context)
        {
            PreHandle(context);

            // The as/is pair is only a type test on the last entry. It holds on the first Handle
            // after FirstSuccess; from then on the last entry is this state, so only the step
            // check applies.
            if (context.StateList.Count > 0
                && ((context.StateList[context.StateList.Count - 1] as BidStateFirstSuccess) is BidStateFirstSuccess))
            {  // 这种情况是，第一次达到目标了，但如果降低20%仍然在目标区域，则结束。
                // Below target on that first Handle changes nothing, and the search continues in
                // this state.
                if (context.JudgeCurRankInTarget() >= 0)
                {
                    context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS, 
                        "降低20%仍在或高于目标范围，退出。", true, context.LastestSuccessBid));
                    CLLog.Error("keyword:\t" + context.Keyword + "\t降低20%仍在或高于目标范围，退出。"
                         + "BidStateStageTwo==>BidStateEnd");
                }
            }
            else if (context.LatestStepLen < context.MinBidStep)
            {
                bool bBackInit = false;
                double outValue = 0;
                bBackInit = false;  // 新点改动，right now.
                // Resets to the last successful bid only when the current rank is off target.
                bBackInit = context.JudgeCurRankInTarget() != 0;
                if (bBackInit)
                {
                    outValue = context.LastestSuccessBid;
                }
                context.SetResultInfo(ResultCode.SUCCESS, "达到最小步长，退出。");
                context.State = new BidStateEnd(new BidPostProcPara(ResultCode.SUCCESS, 
                    "达到最小步长，退出。", bBackInit, outValue));
                CLLog.Error("keyword:\t" + context.Keyword + "\t达到最小步长，退出。"
                        + "BidStateStageTwo==>BidStateEnd");
            }
            context.StateList.Add(this);
        }

        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            double step = 0;
            step = (max - min) / 2;
            context.LatestStepLen = step;
            CLLog.Error("keyword:\t" + context.Keyword + "\t step:\t" + context.LatestStepLen);
            return (max + min) / 2;
        }
    }//end of class BidStateStageTwo

    /// <summary>
    /// 竞价终结类，提供动作的结束状态，结束时可能为成功也可能为失败。
    /// </summary>
    public class BidStateEnd : BidState
    {
        private BidPostProcPara postPara = new BidPostProcPara();

        public BidStateEnd(BidPostProcPara para)
        {
            // The passed parameters replace the default instance, so PostPara is whatever the
            // creating state built.
            postPara = para;
        }

        public BidPostProcPara PostPara
        {
            get { return postPara; }
        }
        //在别的类里调用时，order可为空；在此调用时，需先判断null再使用。
        public override void Handle(BidContext context)
        {
            PreHandle(context);
            CLLog.Error("keyword:\t" + context.Keyword + "\tThis is BidStateEnd");
            // Refreshing an End restarts at Begin, which is how ReSet starts the next
            // double-target stage; StateList keeps the earlier entries.
            context.State = new BidStateBegin();
            context.StateList.Add(this);
        }
        public override double GetAdjustPrice(double min, double max, BidContext context)
        {
            throw new NotSupportedException();
        }
    }//end of class BidStateEnd

    /// <summary>
    /// 不同的错误信息集合
    /// </summary>
    class SogouErrorContainer
    {
        /// <summary>
        /// Constant texts for results; as const fields their values are copied into any code that
        /// references them.
        /// </summary>
        public const string UseOriginalPrice = "系统优选，根据设置使用原价";
        public const string UseMaxPrice = "已优化，根据设置使用最高限价";
        public const string SystemOption = "系统优选";
        public const string SearchInValid = "关键词搜索无效";
        public const string CanceledByUser = "用户取消";
    }
}
