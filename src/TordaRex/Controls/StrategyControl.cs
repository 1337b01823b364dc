/*
 * Shows a row of clickable strategy labels above a headerless tab control whose pages hold one
 * parameter editor per bidding strategy, and converts between a set of keywords and a single
 * BaseStrategy. Assigning KeywordList wraps each keyword's strategy, or a NullStrategy, and passes
 * the list to SelectedStrategyList. That setter groups the strategies by kind, summarises the
 * keywords into keywordListStaticsInfo, copies the summary into every unit's cache and, when
 * exactly one kind is present, loads and highlights it through ProcessStrategyAction. Clicking a
 * label first saves the current editor values into that strategy's cache, then loads the new one.
 * GetStrategy builds a strategy from the selected page and reports whether it is modified and
 * valid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AGBaseEntity.Entity;
using System.Drawing;
using AGBidHelper.Entity;
using TeltaLix;

namespace TordaRex.Controls
{
    public partial class StrategyControl : UserControl
    {
        /// <summary>
        /// Tag text of the highlighted label, in the Tag's own case (for example "PosSpec"), or
        /// empty when no label is highlighted; it is set and cleared only through
        /// SetLabelStrategyChecked.
        /// </summary>
        private string curStrategyName = string.Empty;

        /// <summary>
        /// Ties one strategy's lower-case name to its label, tab page, editor and cached values;
        /// since it is a struct held in an array, fields must be written through straUnits[i]
        /// directly, because a local copy would not change the array.
        /// </summary>
        private struct StrategyUnit
        {
            public string straName;
            public System.Windows.Forms.Label btn;
            public DevExpress.XtraTab.XtraTabPage tabPage;
            /// <summary>
            /// Null for the "non" and "keepposition" units, which have no editor to read or fill.
            /// </summary>
            public UserControl straControl;
            public int index;
            /// <summary>
            /// Values last loaded into or saved from this strategy's editor; every unit's cache is
            /// overwritten with the keyword summary each time SelectedStrategyList gets a non-empty
            /// list.
            /// </summary>
            public StaticsInfo cacheParms;
        }

        /// <summary>
        /// Summary of the selected keywords and of one strategy's parameters; in the multi-keyword
        /// case a numeric field holds -1 when the keywords disagree on that value.
        /// </summary>
        private struct StaticsInfo
        {
            public int strategyKindNum;
            public bool isOnlyOneKindStrategy;
            public string straName;
            /// <summary>
            /// Highest bid for ranking strategies, or -1 when several keywords have different max
            /// bids.
            /// </summary>
            public double maxBid;
            public double percent;
            public double specPrice;
            public int specPos;
            /// <summary>
            /// Keyword price used as the base for the percentage strategy; -1 when several keywords
            /// have different prices.
            /// </summary>
            public double price;
            public double mobilePrice;
            public bool atLeastOneStrategy;
            /// <summary>
            /// Keyword PriceRatio, used in device type 1 to scale a PC price to a mobile price; -1
            /// when several keywords differ.
            /// </summary>
            public double priceRatio;

            /// <summary>
            /// Restores the starting state: no strategy, position 1, ratio 1, percent 0, with max
            /// bid and specified price taken from the application's default max bid and minimum
            /// price.
            /// </summary>
            public void Reset()
            {
                strategyKindNum = 0;
                isOnlyOneKindStrategy = false;
                straName = "";
                maxBid = TeltaLix.BaseAppSetting.GetInstance().DefaultMaxBid;
                percent = 0;
                specPrice = TeltaLix.BaseAppSetting.GetInstance().MinPrice;
                specPos = 1;
                price = 0;
                atLeastOneStrategy = false;
                priceRatio = 1;
            }

            /// <summary>
            /// Copies each field from si; because StaticsInfo is a value type, the target gets its
            /// own values and later edits to it leave si unchanged.
            /// </summary>
            public void Set(StaticsInfo si)
            {
                this.strategyKindNum = si.strategyKindNum;
                this.isOnlyOneKindStrategy = si.isOnlyOneKindStrategy;
                this.straName = si.straName;
                this.maxBid = si.maxBid;
                this.percent = si.percent;
                this.specPrice = si.specPrice;
                this.specPos = si.specPos;
                this.price = si.price;
                this.atLeastOneStrategy = si.atLeastOneStrategy;
                this.priceRatio = si.priceRatio;
            }
        }

        /// <summary>
        /// Ten units indexed 0 to 9 in the same order as the tab pages; the loops over them use the
        /// literal bound 10.
        /// </summary>
        private StrategyUnit[] straUnits = new StrategyUnit[10];
        /// <summary>
        /// Baseline summary of the current keywords; the IsModified checks compare a unit's cache
        /// against it to tell whether the user changed anything.
        /// </summary>
        private StaticsInfo keywordListStaticsInfo = new StaticsInfo();

        private Color KindOfWhite = Color.White;
        private Color KindOfBlue = Color.FromArgb(43, 87, 154);
        /// <summary>
        /// Background given to a label when it is un-highlighted; set in the constructor and
        /// replaceable through LabelBackColor.
        /// </summary>
        private Color labelBackColor;
        private Color xtraTabPageControlBackColor;

        /// <summary>
        /// Raised whenever an editor's value changes, because the designer routes every editor's
        /// ValueChangedEvent to posBidControlPosSpec_ValueChangedEvent, and again after a label
        /// click.
        /// </summary>
        public event ValueChanged ValueChangedEvent;

        /// <summary>
        /// InitializeComponent must run before InitParams, because InitParams stores references to
        /// the labels, pages and editors it creates.
        /// </summary>
        public StrategyControl()
        {
            InitializeComponent();
            labelBackColor = Color.FromArgb(244, 244, 244);
            // A second subscriber on the percentage editor, next to the designer's forwarding
            // handler, so each change also recomputes the objective bid from the keyword price.
            specifyBidPercentageControlMultiplyPercent.ValueChangedEvent += new ValueChangedEventHandler(specifyBidPercentageControlMultiplyPercent_ValueChangedEvent);

            // Gives the summary its defaults before any keywords are assigned.
            keywordListStaticsInfo.Reset();
            InitParams();
        }

        /// <summary>
        /// Strategies of the current keywords, one per keyword, as last assigned through
        /// SelectedStrategyList.
        /// </summary>
        private List<BaseStrategy> selectedStrategyList = new List<BaseStrategy>();
        /// <summary>
        /// Set by ProcessStrategyAction and GetStrategy, cleared when KeywordList is assigned, and
        /// returned to callers through GetStrategy's ref parameter.
        /// </summary>
        private bool IsModified = false;
        private List<AGEnterpriseKeywordInfo> keywordList = null;

        /// <summary>
        /// 0 for the default layout and prices, 1 for the mobile layout with prices scaled by
        /// PriceRatio; starting at 0 makes a first SetDefaultType call do nothing.
        /// </summary>
        private int deviceType = 0;
        /// <summary>
        /// When false, the empty-keyword prompt changes and a percentage of -1 or less still counts
        /// as valid in GetStrategy.
        /// </summary>
        private bool isUsedInMain = true;

        public bool IsUsedInMain
        {
            get { return isUsedInMain; }
            set { isUsedInMain = value; }
        }

        /// <summary>
        /// Fills straUnits; each straName is the lower-case form of the matching label Tag, so the
        /// ToLower comparisons elsewhere find the right unit.
        /// </summary>
        private void InitParams()
        {
            //0
            straUnits[0] = new StrategyUnit();
            straUnits[0].index = 0;
            straUnits[0].straName = "non";
            straUnits[0].btn = null;
            straUnits[0].tabPage = xtraTabPageNon;
            straUnits[0].straControl = null;
            straUnits[0].cacheParms = new StaticsInfo();
            straUnits[0].cacheParms.Reset();
            //1
            straUnits[1] = new StrategyUnit();
            straUnits[1].index = 1;
            straUnits[1].straName = "posspec";
            straUnits[1].btn = this.labelPosSpec;
            straUnits[1].tabPage = xtraTabPagePosSpec;
            straUnits[1].straControl = posBidControlPosSpec;
            straUnits[1].cacheParms = new StaticsInfo();
            straUnits[1].cacheParms.Reset();
            //2
            straUnits[2] = new StrategyUnit();
            straUnits[2].index = 2;
            straUnits[2].straName = "leftfwd";
            straUnits[2].btn = this.labelLeftFwd;
            straUnits[2].tabPage = xtraTabPageLeftFwd;
            straUnits[2].straControl = promoteRankingControlLeftFwd;
            straUnits[2].cacheParms = new StaticsInfo();
            straUnits[2].cacheParms.Reset();
            //3
            straUnits[3] = new StrategyUnit();
            straUnits[3].index = 3;
            straUnits[3].straName = "in1stpage";
            straUnits[3].btn = this.labelIn1stPage;
            straUnits[3].tabPage = xtraTabPageIn1stPage;
            straUnits[3].straControl = promoteRankingControlIn1stPage;
            straUnits[3].cacheParms = new StaticsInfo();
            straUnits[3].cacheParms.Reset();
            //4
            straUnits[4] = new StrategyUnit();
            straUnits[4].index = 4;
            straUnits[4].straName = "searchvalid";
            straUnits[4].btn = this.labelSearchValid;
            straUnits[4].tabPage = xtraTabPageSearchValid;
            straUnits[4].straControl = promoteRankingControlSearchValid;
            straUnits[4].cacheParms = new StaticsInfo();
            straUnits[4].cacheParms.Reset();
            //5
            straUnits[5] = new StrategyUnit();
            straUnits[5].index = 5;
            straUnits[5].straName = "surpass";
            straUnits[5].btn = this.labelSurpass;
            straUnits[5].tabPage = xtraTabPageSurPass;
            straUnits[5].straControl = promoteRankingControlSurPass;
            straUnits[5].cacheParms = new StaticsInfo();
            straUnits[5].cacheParms.Reset();
            //6
            straUnits[6] = new StrategyUnit();
            straUnits[6].index = 6;
            straUnits[6].straName = "follow";
            straUnits[6].btn = this.labelFollow;
            straUnits[6].tabPage = xtraTabPageFollow;
            straUnits[6].straControl = promoteRankingControlFollow;
            straUnits[6].cacheParms = new StaticsInfo();
            straUnits[6].cacheParms.Reset();
            //7
            straUnits[7] = new StrategyUnit();
            straUnits[7].index = 7;
            straUnits[7].straName = "specprice";
            straUnits[7].btn = this.labelSpecPrice;
            straUnits[7].tabPage = xtraTabPageSpecPrice;
            straUnits[7].straControl = specifyBidControlSpecprice;
            straUnits[7].cacheParms = new StaticsInfo();
            straUnits[7].cacheParms.Reset();
            //8
            straUnits[8] = new StrategyUnit();
            straUnits[8].index = 8;
            straUnits[8].straName = "multiplypercent";
            straUnits[8].btn = this.labelMultiplyPercent;
            straUnits[8].tabPage = xtraTabPageMultiplyPercent;
            straUnits[8].straControl = specifyBidPercentageControlMultiplyPercent;
            straUnits[8].cacheParms = new StaticsInfo();
            straUnits[8].cacheParms.Reset();
            //9
            straUnits[9] = new StrategyUnit();
            straUnits[9].index = 9;
            straUnits[9].straName = "keepposition";
            straUnits[9].btn = this.labelKeepPosition;
            straUnits[9].tabPage = xtraTabPageKeepPosition;
            straUnits[9].straControl = null;
            straUnits[9].cacheParms = new StaticsInfo();
            straUnits[9].cacheParms.Reset();
        }

        /// <summary>
        /// Returns at once when the default layout is already active; otherwise restores the
        /// designer positions of the two shifted labels, shows the left-forward label again and
        /// switches every editor to its default mode.
        /// </summary>
        public void SetDefaultType()
        {
            if (deviceType == 0) return;
            deviceType = 0;
            this.labelSearchValid.Location = new Point(448, 2);
            this.labelIn1stPage.Location = new Point(369, 2);
            this.labelLeftFwd.Visible = true;
            posBidControlPosSpec.SetDefaultType();
            promoteRankingControlIn1stPage.SetDefaultType();
            promoteRankingControlLeftFwd.SetDefaultType();
            promoteRankingControlSearchValid.SetDefaultType();
            promoteRankingControlSurPass.SetDefaultType();
            promoteRankingControlFollow.SetDefaultType();
            specifyBidControlSpecprice.SetDefaultType();
            specifyBidPercentageControlMultiplyPercent.SetDefaultType();
        }

        /// <summary>
        /// Returns at once when already in mobile mode; otherwise hides the left-forward label and
        /// moves the next two labels into the freed space before switching every editor to mobile
        /// mode.
        /// </summary>
        public void SetMobileType()
        {
            if (deviceType == 1) return;
            deviceType = 1;
            // The order matters: SearchValid must take In1stPage's position before In1stPage
            // moves, so with the designer positions SearchValid goes to (369, 2) and In1stPage to
            // (273, 2).
            this.labelSearchValid.Location = this.labelIn1stPage.Location;
            this.labelIn1stPage.Location = this.labelLeftFwd.Location;
            this.labelLeftFwd.Visible = false;
            posBidControlPosSpec.SetMobileType();
            promoteRankingControlIn1stPage.SetMobileType();
            promoteRankingControlLeftFwd.SetMobileType();
            promoteRankingControlSearchValid.SetMobileType();
            promoteRankingControlSurPass.SetMobileType();
            promoteRankingControlFollow.SetMobileType();
            specifyBidControlSpecprice.SetMobileType();
            specifyBidPercentageControlMultiplyPercent.SetMobileType();
        }

        /// <summary>
        /// Only the two rival-based editors have this link; ProcessStrategyAction later sets it
        /// again from the rival list whenever one of them is shown.
        /// </summary>
        public void SetRivalLinkLableVisible(bool isVisible)
        {
            this.promoteRankingControlSurPass.SetLinkLabelVisible(isVisible);
            this.promoteRankingControlFollow.SetLinkLabelVisible(isVisible);
        }

        /// <summary>
        /// Applies one background colour to every editor and to the two pages without an editor,
        /// the none page label and the keep-position page.
        /// </summary>
        public void SetTabPageBackColor(Color bColor)
        {
            promoteRankingControlSearchValid.Appearance.BackColor = bColor;
            promoteRankingControlFollow.Appearance.BackColor = bColor;
            promoteRankingControlIn1stPage.Appearance.BackColor = bColor;
            promoteRankingControlLeftFwd.Appearance.BackColor = bColor;
            promoteRankingControlSurPass.Appearance.BackColor = bColor;
            posBidControlPosSpec.BackColor = bColor;
            specifyBidControlSpecprice.Appearance.BackColor = bColor;
            specifyBidPercentageControlMultiplyPercent.Appearance.BackColor = bColor;
            xtraTabPageKeepPosition.Appearance.PageClient.BackColor = bColor;
            labNon.BackColor = bColor;
        }

        /// <summary>
        /// Linear search over the ten units by exact name, so callers pass lower-case names;
        /// returns null for "non", whose btn is null, and for unknown names, and
        /// SetLabelStrategyChecked ignores null.
        /// </summary>
        private System.Windows.Forms.Label GetStrategyBtnByName(string name)
        {
            System.Windows.Forms.Label btn = null;
            for (int i = 0; i < 10; i++)
            {
                if (straUnits[i].straName == name)
                {
                    btn = straUnits[i].btn;
                    break;
                }
            }
            return btn;
        }

        /// <summary>
        /// Fills the price-related fields of keywordListStaticsInfo in one of three ways: defaults
        /// for no keywords, direct values for one keyword, and for several keywords either the
        /// shared value or -1 for each field.
        /// </summary>
        private void GetStaticsInfoFromKeywordList(List<AGEnterpriseKeywordInfo> keywordList)
        {
            if (keywordList == null || keywordList.Count == 0)
            {
                // With no keywords, price, mobile price and max bid all fall back to the
                // application's default max bid; the other fields keep what Reset gave them.
                keywordListStaticsInfo.price = TeltaLix.BaseAppSetting.GetInstance().DefaultMaxBid;
                keywordListStaticsInfo.mobilePrice = TeltaLix.BaseAppSetting.GetInstance().DefaultMaxBid;
                keywordListStaticsInfo.maxBid = TeltaLix.BaseAppSetting.GetInstance().DefaultMaxBid;
            }
            else if (keywordList.Count == 1)
            {
                // One keyword without a strategy: its own price, mobile price and max bid are
                // used, and the specified price is its price, scaled by the ratio on mobile.
                keywordListStaticsInfo.priceRatio = keywordList[0].PriceRatio;
                if (keywordList[0].BidStrategy == null)
                {
                    keywordListStaticsInfo.price = keywordList[0].Price;
                    keywordListStaticsInfo.mobilePrice = keywordList[0].MobilePrice;
                    keywordListStaticsInfo.maxBid = GetMaxBidFromKeywordInfo(keywordList[0]);
                    // For example price 2.00 with ratio 1.5 gives a specified price of 3.00 in
                    // mobile mode, and 2.00 otherwise.
                    if (deviceType == 1)
                        keywordListStaticsInfo.specPrice = keywordList[0].Price * keywordListStaticsInfo.priceRatio;
                    else
                        keywordListStaticsInfo.specPrice = keywordList[0].Price;
                }
                else
                {
                    // One keyword with a strategy: price, ratio and max bid come from the keyword,
                    // and the position only from a rank-position strategy, else 1.
                    keywordListStaticsInfo.priceRatio = keywordList[0].PriceRatio;
                    keywordListStaticsInfo.price = GetPriceFromKeywordInfo(keywordList[0]);
                    keywordListStaticsInfo.maxBid = GetMaxBidFromKeywordInfo(keywordList[0]);
                    keywordListStaticsInfo.specPos = keywordList[0].BidStrategy.SpecificType == SpecificStrategyType.RankPos ? (keywordList[0].BidStrategy as PosSpecStrategy).Position : 1;
                    // A specify-price strategy supplies its own stored price unscaled; any other
                    // strategy falls back to the keyword price, which is then scaled by the ratio
                    // on mobile.
                    if (keywordList[0].BidStrategy.SpecificType == SpecificStrategyType.SpecifyPrice)
                        keywordListStaticsInfo.specPrice = (keywordList[0].BidStrategy as OptimizePriceStrategy).Price;
                    else
                        keywordListStaticsInfo.specPrice = keywordList[0].Price;
                    if (deviceType == 1 && keywordList[0].BidStrategy.SpecificType != SpecificStrategyType.SpecifyPrice)
                        keywordListStaticsInfo.specPrice = keywordListStaticsInfo.specPrice * keywordListStaticsInfo.priceRatio;
                    // Percent is read only from a multiply-percent strategy; otherwise it keeps
                    // the 0 set by the Reset that runs before this method.
                    if (keywordList[0].BidStrategy.SpecificType == SpecificStrategyType.MultiplyPercent)
                        keywordListStaticsInfo.percent = (keywordList[0].BidStrategy as OptimizePriceStrategy).Percent;
                }
            }
            else
            {
                // Several keywords: each field is compared with the first keyword's value and
                // becomes -1 at the first difference, so prices 1.2, 1.2 and 1.5 give -1 while
                // 1.2, 1.2 and 1.2 give 1.2.
                double tmpPrice = GetPriceFromKeywordInfo(keywordList[0]);
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpPrice != GetPriceFromKeywordInfo(keywordList[i]))
                    {
                        tmpPrice = -1;
                        break;
                    }
                }
                keywordListStaticsInfo.price = tmpPrice;

                // Max bids go through GetMaxBidFromKeywordInfo, so keywords without a strategy
                // count as the device's default max bid when compared.
                double tmpMaxBid = GetMaxBidFromKeywordInfo(keywordList[0]);
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpMaxBid != GetMaxBidFromKeywordInfo(keywordList[i]))
                    {
                        tmpMaxBid = -1;
                        break;
                    }
                }
                keywordListStaticsInfo.maxBid = tmpMaxBid;

                // Specified prices use the same rules as the single-keyword case: a specify-price
                // strategy's stored price, else the keyword price, scaled by the ratio on mobile.
                double tmpSpecPrice = GetSpecPriceFromKeywordInfo(keywordList[0]);
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpSpecPrice != GetSpecPriceFromKeywordInfo(keywordList[i]))
                    {
                        tmpSpecPrice = -1;
                        break;
                    }
                }
                keywordListStaticsInfo.specPrice = tmpSpecPrice;

                // Keywords without a rank-position strategy count as position 1, so they agree
                // with a rank-position strategy set to 1.
                int tmpSpecPos = GetSpecPosFromKeywordInfo(keywordList[0]);
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpSpecPos != GetSpecPosFromKeywordInfo(keywordList[i]))
                    {
                        tmpSpecPos = -1;
                        break;
                    }
                }
                keywordListStaticsInfo.specPos = tmpSpecPos;

                // Keywords without a multiply-percent strategy count as percent 0.
                double tmpPercent = GetPercentFromKeywordInfo(keywordList[0]);
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpPercent != GetPercentFromKeywordInfo(keywordList[i]))
                    {
                        tmpPercent = -1;
                        break;
                    }
                }
                keywordListStaticsInfo.percent = tmpPercent;

                // This loop does not break, but once a ratio differs the running value is -1, so
                // the result is -1 whenever any ratio differs from the first.
                double tmpPriceRatio = keywordList[0].PriceRatio;
                for (int i = 1; i < keywordList.Count; i++)
                {
                    if (tmpPriceRatio != keywordList[i].PriceRatio)
                        tmpPriceRatio = -1;
                }
                keywordListStaticsInfo.priceRatio = tmpPriceRatio;
            }
        }

        public Color LabelBackColor
        {
            get { return labelBackColor; }
            set { labelBackColor = value; }
        }

        /// <summary>
        /// Assigning clears IsModified and un-highlights the current label, then either shows the
        /// none page with a prompt or builds one strategy per keyword and passes the list to
        /// SelectedStrategyList.
        /// </summary>
        public List<AGEnterpriseKeywordInfo> KeywordList
        {
            get { return keywordList; }
            set
            {
                IsModified = false;

                keywordList = value;

                // Finds the label whose Tag equals curStrategyName; un-highlighting it also clears
                // curStrategyName, so no label stays selected for the new keywords.
                foreach (System.Windows.Forms.Control lc in this.pnlControls.Controls)
                {
                    if (lc.Tag == null) continue;

                    if (lc.Tag.ToString() == curStrategyName)
                    {
                        SetLabelStrategyChecked(lc, false);
                        break;
                    }
                }

                // With no keywords the none page is shown; when called from another thread the
                // text and page change go through Invoke so they run on the control's thread.
                if (keywordList == null || keywordList.Count == 0)
                {
                    if (this.InvokeRequired)
                    {
                        MethodInvoker mi = new MethodInvoker(() =>
                        {

                            this.labNon.Text = "请选择关键词。";
                            // The prompt depends on where the control is used: a keyword prompt in
                            // the main view, a strategy prompt elsewhere.
                            if (!isUsedInMain)
                            {
                                this.labNon.Text = "请选择策略";
                            }
                            this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                        });
                        this.Invoke(mi);
                    }
                    else
                    {
                        this.labNon.Text = "请选择关键词。";
                        if (!isUsedInMain)
                            this.labNon.Text = "请选择策略";
                        this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                    }
                }
                else
                {
                    // One entry per keyword: a NullStrategy when the keyword has none, otherwise
                    // the keyword's own strategy object, whose KeywordPrice is overwritten with
                    // the keyword price.
                    List<BaseStrategy> tmpList = new List<BaseStrategy>();
                    foreach (AGEnterpriseKeywordInfo tmpKw in keywordList)
                    {
                        if (tmpKw.BidStrategy == null)
                        {
                            NullStrategy tmpStrategy = new NullStrategy();
                            tmpStrategy.KeywordPrice = tmpKw.Price;
                            tmpList.Add(tmpStrategy);
                        }
                        else
                        {
                            tmpKw.BidStrategy.KeywordPrice = tmpKw.Price;
                            tmpList.Add(tmpKw.BidStrategy);
                        }
                    }
                    // Going through the property setter runs the grouping, the summary and the
                    // page selection for the new keywords.
                    SelectedStrategyList = tmpList;
                }
            }
        }

        /// <summary>
        /// Highlighting paints the label white on blue and records its Tag as curStrategyName;
        /// un-highlighting paints it blue on labelBackColor and clears the name; a null control is
        /// ignored.
        /// </summary>
        private void SetLabelStrategyChecked(System.Windows.Forms.Control c, bool check)
        {
            if (c == null) return;

            if (check)
            {
                (c as Label).ForeColor = KindOfWhite;
                (c as Label).BackColor = KindOfBlue;
                // A label without a Tag leaves curStrategyName empty, so no label counts as
                // current.
                if (c.Tag == null) curStrategyName = "";
                else
                    curStrategyName = (c as Label).Tag.ToString();
            }
            else
            {
                (c as Label).ForeColor = KindOfBlue;
                (c as Label).BackColor = labelBackColor;
                curStrategyName = "";
            }
        }

        /// <summary>
        /// Write-only; reading back the list is done through the private field.
        /// </summary>
        public List<BaseStrategy> SelectedStrategyList
        {
            set
            {
                selectedStrategyList = value;

                // For no strategies the none page is shown; keywordListStaticsInfo is not reset
                // here, only its isOnlyOneKindStrategy flag.
                if (selectedStrategyList == null || selectedStrategyList.Count == 0)
                {
                    keywordListStaticsInfo.isOnlyOneKindStrategy = false;

                    this.labNon.Text = "还未设定竞价目标，请选择策略。";
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                }
                else
                {
                    // posspec, leftfwd, in1stpage, searchvalid, surpass, follow, specprice, multiplypercent, keepposition
                    Dictionary<string, List<BaseStrategy>> strategyKind = new Dictionary<string, List<BaseStrategy>>();

                    // Groups strategies under keys that match the label Tags; any type not listed,
                    // such as a strategy without a specific kind, lands under "Non".
                    foreach (BaseStrategy bs in selectedStrategyList)
                    {
                        switch (bs.SpecificType)
                        {
                            case SpecificStrategyType.RankPos:
                                AddElementToStrategyDic(strategyKind, bs, "PosSpec");
                                break;
                            case SpecificStrategyType.FwdLeft:
                                AddElementToStrategyDic(strategyKind, bs, "LeftFwd");
                                break;
                            case SpecificStrategyType.Fwd1stPage:
                                AddElementToStrategyDic(strategyKind, bs, "In1stPage");
                                break;
                            case SpecificStrategyType.SearchValid:
                                AddElementToStrategyDic(strategyKind, bs, "SearchValid");
                                break;
                            case SpecificStrategyType.SurpassRivals:
                                AddElementToStrategyDic(strategyKind, bs, "Surpass");
                                break;
                            case SpecificStrategyType.FollowRivals:
                                AddElementToStrategyDic(strategyKind, bs, "Follow");
                                break;
                            case SpecificStrategyType.SpecifyPrice:
                                AddElementToStrategyDic(strategyKind, bs, "SpecPrice");
                                break;
                            case SpecificStrategyType.MultiplyPercent:
                                AddElementToStrategyDic(strategyKind, bs, "MultiplyPercent");
                                break;
                            case SpecificStrategyType.KeepPosition:
                                AddElementToStrategyDic(strategyKind, bs, "KeepPosition");
                                break;
                            default:
                                AddElementToStrategyDic(strategyKind, bs, "Non");
                                break;
                        }
                    }
                    // Reset before summarising so values from the previous keyword selection do
                    // not carry over.
                    keywordListStaticsInfo.Reset();
                    if (strategyKind == null || strategyKind.Count == 0)
                    {
                        keywordListStaticsInfo.atLeastOneStrategy = false;
                        keywordListStaticsInfo.isOnlyOneKindStrategy = false;
                    }
                    else if (strategyKind.Count > 1)
                    {
                        keywordListStaticsInfo.atLeastOneStrategy = true;
                        keywordListStaticsInfo.isOnlyOneKindStrategy = false;

                    }
                    else if (strategyKind.Count == 1)
                    {
                        foreach (string tmpStr in strategyKind.Keys)
                        {
                            string tmpStraName = tmpStr;
                            if (tmpStraName.ToLower() == "non") keywordListStaticsInfo.atLeastOneStrategy = false;
                            else
                                keywordListStaticsInfo.atLeastOneStrategy = true;
                            keywordListStaticsInfo.isOnlyOneKindStrategy = true;
                            keywordListStaticsInfo.straName = tmpStraName.ToLower();
                        }
                    }

                    // Reads the keywordList field rather than the strategy list, so the numbers
                    // describe the keywords last assigned through KeywordList.
                    GetStaticsInfoFromKeywordList(keywordList);

                    // Every unit's cache starts from the same baseline, which drops unsaved edits
                    // made to any strategy before this assignment.
                    for (int i = 0; i < 10; i++)
                    {
                        straUnits[i].cacheParms.Set(keywordListStaticsInfo);
                    }

                    //处理在xtraTabStrategyControl中实际显示的哪一种策略的面板以及确定要在界面上用颜色选中哪一种策略
                    if (strategyKind == null || strategyKind.Count == 0)
                    {
                        this.labNon.Text = "还未设定竞价目标，请选择策略。";
                        this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                    }
                    else if (strategyKind.Count > 1)
                    {
                        // Mixed kinds show the none page with a message inviting one strategy for
                        // all keywords, and no label is highlighted.
                        this.labNon.Text = "多个关键词竞价目标各不相同，可统一指定策略。";
                        this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                    }
                    else
                    {
                        if (strategyKind.Count == 1)
                        {
                            // A single kind loads its cached values into its editor, selects its
                            // page and highlights its label; for "Non" no label exists, so only
                            // the none page is shown.
                            foreach (string tmpStr in strategyKind.Keys)
                            {
                                string tmpStraName = tmpStr;
                                ProcessStrategyAction(tmpStraName);
                                SetLabelStrategyChecked(GetStrategyBtnByName(tmpStraName.ToLower()), true);
                            }
                        }
                        strategyKind = null;
                    }
                }
            }
        }

        public void SetMultiplyPercentObjectPriceVisible(bool isVisible)
        {
            specifyBidPercentageControlMultiplyPercent.SetObjectPriceVisible(isVisible);
        }

        /// <summary>
        /// Loads the cached values of the named strategy into its editor, sets IsModified and
        /// selects its page; the name is matched case-insensitively. A negative cached value means
        /// the keywords disagree, so the editor is put into its "differing values" state instead of
        /// being given the value.
        /// </summary>
        private void ProcessStrategyAction(string straName)
        {
            if (straName == null) return;

            switch (straName.ToLower())
            {
                // No editor to fill and IsModified is left unchanged.
                case "non":
                    this.labNon.Text = "还未设定竞价目标，请选择策略。";
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                    break;
                case "posspec":
                    // The position is passed as cached, even when it is -1 for differing keywords.
                    posBidControlPosSpec.Ranking = straUnits[1].cacheParms.specPos;
                    if (straUnits[1].cacheParms.maxBid >= 0)
                    {
                        posBidControlPosSpec.Bid = straUnits[1].cacheParms.maxBid;
                    }
                    else
                    {
                        posBidControlPosSpec.ParamBidDiff();
                    }
                    // IsModified is false only when the keywords all had this strategy and the
                    // cache still equals the baseline; for example, all keywords at position 3,
                    // max bid 2.0, with the cache unchanged gives false, while a cached position
                    // of 5 gives true.
                    if (straUnits[1].cacheParms.isOnlyOneKindStrategy && straUnits[1].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[1].cacheParms.specPos != keywordListStaticsInfo.specPos || straUnits[1].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPagePosSpec;
                    break;
                case "leftfwd":
                    if (straUnits[2].cacheParms.maxBid >= 0)
                    {
                        promoteRankingControlLeftFwd.Bid = straUnits[2].cacheParms.maxBid;
                    }
                    else
                    {
                        promoteRankingControlLeftFwd.ParamsDiff();
                    }
                    if (straUnits[2].cacheParms.isOnlyOneKindStrategy && straUnits[2].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[2].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageLeftFwd;
                    break;
                case "in1stpage":
                    if (straUnits[3].cacheParms.maxBid >= 0)
                    {
                        promoteRankingControlIn1stPage.Bid = straUnits[3].cacheParms.maxBid;
                    }
                    else
                    {
                        promoteRankingControlIn1stPage.ParamsDiff();
                    }
                    if (straUnits[3].cacheParms.isOnlyOneKindStrategy && straUnits[3].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[3].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageIn1stPage;
                    break;
                case "searchvalid":
                    if (straUnits[4].cacheParms.maxBid >= 0)
                    {
                        promoteRankingControlSearchValid.Bid = straUnits[4].cacheParms.maxBid;
                    }
                    else
                    {
                        promoteRankingControlSearchValid.ParamsDiff();
                    }
                    if (straUnits[4].cacheParms.isOnlyOneKindStrategy && straUnits[4].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[4].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageSearchValid;
                    break;
                case "surpass":
                    if (straUnits[5].cacheParms.maxBid >= 0)
                    {
                        promoteRankingControlSurPass.Bid = straUnits[5].cacheParms.maxBid;
                    }
                    else
                    {
                        promoteRankingControlSurPass.ParamsDiff();
                    }
                    if (straUnits[5].cacheParms.isOnlyOneKindStrategy && straUnits[5].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[5].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    // The rival link is shown when the application has no rivals; GetStrategy
                    // treats a visible link as an invalid surpass strategy.
                    if (TeltaLix.BaseAppSetting.GetInstance().RivalList.Count == 0)
                    {
                        promoteRankingControlSurPass.SetLinkLabelVisible(true);
                    }
                    else
                    {
                        promoteRankingControlSurPass.SetLinkLabelVisible(false);
                    }
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageSurPass;
                    break;
                case "follow":
                    if (straUnits[6].cacheParms.maxBid >= 0)
                    {
                        promoteRankingControlFollow.Bid = straUnits[6].cacheParms.maxBid;
                    }
                    else
                    {
                        promoteRankingControlFollow.ParamsDiff();
                    }
                    // Same rule as surpass: the link shows when no rivals exist, and GetStrategy
                    // then marks follow invalid.
                    if (TeltaLix.BaseAppSetting.GetInstance().RivalList.Count == 0)
                    {
                        promoteRankingControlFollow.SetLinkLabelVisible(true);
                    }
                    else
                    {
                        promoteRankingControlFollow.SetLinkLabelVisible(false);
                    }
                    if (straUnits[6].cacheParms.isOnlyOneKindStrategy && straUnits[6].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[6].cacheParms.maxBid != keywordListStaticsInfo.maxBid)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageFollow;
                    break;
                case "specprice":
                    // The ratio is passed as cached, including -1 when keywords differ.
                    specifyBidControlSpecprice.PriceRatio = (float)straUnits[7].cacheParms.priceRatio;
                    if (straUnits[7].cacheParms.specPrice >= 0)
                    {
                        specifyBidControlSpecprice.Bid = (float)straUnits[7].cacheParms.specPrice;
                    }
                    else
                    {
                        specifyBidControlSpecprice.ParamsDiff();
                    }
                    // On mobile the objective price is hidden when the specified price is zero or
                    // negative, including the -1 of differing keywords.
                    if (deviceType == 1)
                    {
                        if (straUnits[7].cacheParms.specPrice <= 0)
                        {
                            specifyBidControlSpecprice.SetObjectPriceVisible(false);
                        }
                        else
                        {
                            specifyBidControlSpecprice.SetObjectPriceVisible(true);

                        }
                        // Starting from the minimum price, the loop stops at the first keyword
                        // whose Bid times ratio is below it; for example, minimum 0.3, Bid 0.5 and
                        // ratios 1.0 and 0.5 give 0.25, and the tip is shown.
                        if (keywordList != null && keywordList.Count > 1)
                        {
                            float tmpMinPrice = (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice;
                            foreach (AGEnterpriseKeywordInfo ki in keywordList)
                            {
                                if (tmpMinPrice > specifyBidControlSpecprice.Bid * ki.PriceRatio)
                                {
                                    tmpMinPrice = specifyBidControlSpecprice.Bid * (float)ki.PriceRatio;
                                    break;
                                }
                            }
                            if (tmpMinPrice < (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice)
                            {
                                specifyBidControlSpecprice.SetLittleThanMinPriceErrorTipVisible(true);
                            }
                        }
                        else
                        {
                            // With a single keyword or none, the minimum-price tip is hidden.
                            specifyBidControlSpecprice.SetLittleThanMinPriceErrorTipVisible(false);
                        }
                    }


                    if (straUnits[7].cacheParms.isOnlyOneKindStrategy && straUnits[7].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[7].cacheParms.specPrice != keywordListStaticsInfo.specPrice)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;

                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageSpecPrice;
                    break;
                case "multiplypercent":
                    // Percent is -1 only when keywords differ; 0 and above go into the editor's
                    // PriceRange.
                    if (straUnits[8].cacheParms.percent > -1)
                    {
                        specifyBidPercentageControlMultiplyPercent.PriceRange = straUnits[8].cacheParms.percent;
                    }
                    else
                    {
                        specifyBidPercentageControlMultiplyPercent.ParamsDiff();
                    }
                    
                    // The objective bid is shown only when the base price is positive: price times
                    // (1 + percent), times the ratio on mobile, so price 2.0, percent 0.2 and
                    // ratio 1.5 give 2.0 × 1.2 × 1.5 = 3.6, and a percent of -1 falls back to the
                    // plain price. A price of zero or -1 hides it.
                    if (straUnits[8].cacheParms.price > 0)
                    {
                        if (straUnits[8].cacheParms.percent > -1)
                        {
                            if (deviceType == 1 && straUnits[8].cacheParms.priceRatio > 0)
                            {
                                specifyBidPercentageControlMultiplyPercent.ObjectiveBid = straUnits[8].cacheParms.price * (1 + straUnits[8].cacheParms.percent) * (float)straUnits[8].cacheParms.priceRatio;
                            }
                            else
                            {
                                specifyBidPercentageControlMultiplyPercent.ObjectiveBid = straUnits[8].cacheParms.price * (1 + straUnits[8].cacheParms.percent);
                            }                             
                        }
                        else
                        {
                            specifyBidPercentageControlMultiplyPercent.ObjectiveBid = straUnits[8].cacheParms.price;                         
                        }
                        if(deviceType == 1)
                        {
                            // Converts the mobile objective back to a PC price, using ratio 1 when
                            // it is not positive: 3.6 / 1.5 = 2.4.
                            specifyBidPercentageControlMultiplyPercent.PCPriceNum = (float)specifyBidPercentageControlMultiplyPercent.ObjectiveBid / (float)(straUnits[8].cacheParms.priceRatio > 0 ? straUnits[8].cacheParms.priceRatio : 1);
                        }
                        specifyBidPercentageControlMultiplyPercent.PriceRatio = (float)(straUnits[8].cacheParms.priceRatio > 0 ? straUnits[8].cacheParms.priceRatio : 1);
                        specifyBidPercentageControlMultiplyPercent.SetObjectPriceVisible(true);
                    }
                    else
                        specifyBidPercentageControlMultiplyPercent.SetObjectPriceVisible(false);

                    if (straUnits[8].cacheParms.isOnlyOneKindStrategy && straUnits[8].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[8].cacheParms.percent != keywordListStaticsInfo.percent)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageMultiplyPercent;
                    // Reapplies the device mode to the editor after its values were set.
                    if (deviceType == 0)
                        specifyBidPercentageControlMultiplyPercent.SetDefaultType();
                    else if (deviceType == 1)
                        specifyBidPercentageControlMultiplyPercent.SetMobileType();
                    break;
                // No parameters to load; IsModified is false only when every keyword already keeps
                // its position.
                case "keepposition":
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageKeepPosition;
                    if (straUnits[9].cacheParms.isOnlyOneKindStrategy && straUnits[9].cacheParms.straName == straName.ToLower())
                    {
                        if (straUnits[9].cacheParms.straName != straName.ToLower())
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                        IsModified = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Appends to the list for keyName, creating the list on first use.
        /// </summary>
        private void AddElementToStrategyDic(Dictionary<string, List<BaseStrategy>> strategyDic, BaseStrategy bs, string keyName)
        {
            if (strategyDic.ContainsKey(keyName))
            {
                strategyDic[keyName].Add(bs);
            }
            else
            {
                List<BaseStrategy> tmpList = new List<BaseStrategy>();
                tmpList.Add(bs);
                strategyDic.Add(keyName, tmpList);
            }
        }

        /// <summary>
        /// Recomputes the objective bid after the percentage editor changes: (PriceRange + 1) ×
        /// price, times the keyword ratio on mobile; with a negative price, meaning keywords
        /// differ, the text is cleared instead.
        /// </summary>
        private void specifyBidPercentageControlMultiplyPercent_ValueChangedEvent()
        {
            if (keywordListStaticsInfo.price < 0)
                specifyBidPercentageControlMultiplyPercent.ObjectiveBidText = "";
            else
            {
                if (deviceType == 1 && keywordListStaticsInfo.priceRatio > 0)
                { specifyBidPercentageControlMultiplyPercent.ObjectiveBid = (specifyBidPercentageControlMultiplyPercent.PriceRange + 1) * keywordListStaticsInfo.price * (float)keywordListStaticsInfo.priceRatio; }
                else
                {
                    specifyBidPercentageControlMultiplyPercent.ObjectiveBid = (specifyBidPercentageControlMultiplyPercent.PriceRange + 1) * keywordListStaticsInfo.price;
                }
                // Divides by the ratio the editor currently holds, which ProcessStrategyAction set
                // when the page was loaded.
                specifyBidPercentageControlMultiplyPercent.PCPriceNum = specifyBidPercentageControlMultiplyPercent.ObjectiveBid / specifyBidPercentageControlMultiplyPercent.PriceRatio;
            }
        }

        /// <summary>
        /// Rechecks the minimum price after the specified price is edited, using the same
        /// first-keyword-below-minimum search as ProcessStrategyAction; it runs in any device mode
        /// and hides the tip when no keyword falls below.
        /// </summary>
        private void strategyControl_SpecifyBidValueChangedEvent()
        {
            bool isLittleThanMinPrice = false;
            if (keywordList != null && keywordList.Count > 1)
            {
                float tmpMinPrice = (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice;
                foreach (AGEnterpriseKeywordInfo ki in keywordList)
                {
                    if (tmpMinPrice > specifyBidControlSpecprice.Bid * ki.PriceRatio)
                    {
                        tmpMinPrice = specifyBidControlSpecprice.Bid * (float)ki.PriceRatio;
                        break;
                    }
                }
                if (tmpMinPrice < (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice)
                {
                    isLittleThanMinPrice = true;
                }
            }
            specifyBidControlSpecprice.SetLittleThanMinPriceErrorTipVisible(isLittleThanMinPrice);
        }

        /// <summary>
        /// Builds a strategy from the selected page and reports, through the ref parameters,
        /// whether it differs from what the keywords had and whether its values are acceptable;
        /// returns null for the none page or an unknown tag.
        /// </summary>
        public BaseStrategy GetStrategy(ref bool isModified, ref bool isValid)
        {
            BaseStrategy bs = null;
            // Page Tags differ in case from the unit names ("SurPass", "keepposition"), so they
            // are lowered before matching; the editor values are then saved into the cache so the
            // checks below see the user's edits.
            string tmpCurName = this.xtraTabStrategyControl.SelectedTabPage.Tag.ToString().ToLower();
            // 解决在指定出价进行修改时未保存待会切换策略回原状的问题
            GetStrategyCacheParam(tmpCurName);
            switch (this.xtraTabStrategyControl.SelectedTabPage.Tag.ToString().ToLower())
            {
                case "non":
                    // The none page is valid only if the keywords already had at least one real
                    // strategy; IsModified keeps its current value.
                    isValid = keywordListStaticsInfo.atLeastOneStrategy;
                    bs = null;
                    break;
                case "posspec":
                    bs = new PosSpecStrategy();

                    ((PosSpecStrategy)bs).Option = PosSpecStrategy.SpecOption.PosSpec;
                    ((PosSpecStrategy)bs).Position = posBidControlPosSpec.Ranking;
                    bs.MaxBid = posBidControlPosSpec.Bid;
                    if (straUnits[1].cacheParms.isOnlyOneKindStrategy && straUnits[1].cacheParms.straName == tmpCurName.ToLower())
                    {
                        // Modified when the position differs, or when the max bid differs while
                        // both cached values are non-negative, so a -1 for differing keywords does
                        // not count as a change by itself.
                        if (straUnits[1].cacheParms.specPos != keywordListStaticsInfo.specPos || (straUnits[1].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[1].cacheParms.specPos >= 0 && straUnits[1].cacheParms.maxBid >= 0))
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    // A position rank needs a positive max bid and a non-negative position.
                    if (bs.MaxBid <= 0 || ((PosSpecStrategy)bs).Position < 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    break;
                case "leftfwd":
                    bs = new PosSpecStrategy();

                    ((PosSpecStrategy)bs).Option = PosSpecStrategy.SpecOption.LeftFwd;
                    bs.MaxBid = promoteRankingControlLeftFwd.Bid;
                    if (straUnits[2].cacheParms.isOnlyOneKindStrategy && straUnits[2].cacheParms.straName == tmpCurName.ToLower())
                    {
                        // Modified only when the cached max bid is non-negative and differs from
                        // the baseline.
                        if (straUnits[2].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[2].cacheParms.maxBid >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    // A zero or negative max bid makes a ranking strategy invalid.
                    if (bs.MaxBid <= 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    break;
                case "in1stpage":
                    bs = new PosSpecStrategy();

                    ((PosSpecStrategy)bs).Option = PosSpecStrategy.SpecOption.In1stPage;
                    bs.MaxBid = promoteRankingControlIn1stPage.Bid;
                    if (straUnits[3].cacheParms.isOnlyOneKindStrategy && straUnits[3].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[3].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[3].cacheParms.maxBid >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    if (bs.MaxBid <= 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    break;
                case "searchvalid":
                    bs = new PosSpecStrategy();

                    ((PosSpecStrategy)bs).Option = PosSpecStrategy.SpecOption.SearchValid;
                    bs.MaxBid = promoteRankingControlSearchValid.Bid;
                    if (straUnits[4].cacheParms.isOnlyOneKindStrategy && straUnits[4].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[4].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[4].cacheParms.maxBid >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    if (bs.MaxBid <= 0)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    break;
                case "surpass":
                    bs = new LocRivalStrategy();

                    ((LocRivalStrategy)bs).Option = LocRivalStrategy.LocOption.Surpass;
                    bs.MaxBid = promoteRankingControlSurPass.Bid;
                    // Valid only while the rival link is hidden, which ProcessStrategyAction sets
                    // when rivals exist.
                    if (promoteRankingControlSurPass.GetLinkLabelVisible())
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    if (straUnits[5].cacheParms.isOnlyOneKindStrategy && straUnits[5].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[5].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[5].cacheParms.maxBid >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    break;
                case "follow":
                    bs = new LocRivalStrategy();
                    ((LocRivalStrategy)bs).Option = LocRivalStrategy.LocOption.Follow;
                    bs.MaxBid = promoteRankingControlFollow.Bid;
                    if (
                       straUnits[6].cacheParms.isOnlyOneKindStrategy && straUnits[6].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[6].cacheParms.maxBid != keywordListStaticsInfo.maxBid && straUnits[6].cacheParms.maxBid
                            >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    // Same rival check as surpass.
                    if (promoteRankingControlFollow.GetLinkLabelVisible())
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    break;
                case "specprice":
                    bs = new OptimizePriceStrategy();

                    ((OptimizePriceStrategy)bs).Option = OptimizePriceStrategy.OptPriceOption.SpecPrice;
                    ((OptimizePriceStrategy)bs).Price = specifyBidControlSpecprice.Bid;

                    if (straUnits[7].cacheParms.isOnlyOneKindStrategy && straUnits[7].cacheParms.straName == tmpCurName.ToLower())
                    {
                        // Both sides are rounded to two decimals because the editor's float
                        // becomes a slightly different double: 1.23f converts to about
                        // 1.2300000190734863, which would not equal 1.23.
                        if (Math.Round(straUnits[7].cacheParms.specPrice, 2) != Math.Round(keywordListStaticsInfo.specPrice, 2) && straUnits[7].cacheParms.specPrice >= 0)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    // A specified price below the application's minimum price is invalid.
                    if (((OptimizePriceStrategy)bs).Price < (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }                   
                    break;
                case "multiplypercent":
                    bs = new OptimizePriceStrategy();

                    ((OptimizePriceStrategy)bs).Option = OptimizePriceStrategy.OptPriceOption.MultiplyPercent;
                    ((OptimizePriceStrategy)bs).Percent = specifyBidPercentageControlMultiplyPercent.PriceRange;

                    if (straUnits[8].cacheParms.isOnlyOneKindStrategy && straUnits[8].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[8].cacheParms.percent != keywordListStaticsInfo.percent && straUnits[8].cacheParms.percent > -1)
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }
                    // In the main view a percentage of -1 or less is invalid; elsewhere any
                    // percentage passes this check.
                    if (isUsedInMain && ((OptimizePriceStrategy)bs).Percent <= -1)
                    {
                        isValid = false;
                    }
                    else
                    {
                        isValid = true;
                    }
                    // On mobile both the PC-equivalent price and the mobile objective must reach
                    // the minimum price.
                    if (deviceType == 1)
                    {
                        if (specifyBidPercentageControlMultiplyPercent.PCPriceNum < (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice
                            || specifyBidPercentageControlMultiplyPercent.ObjectiveBid < (float)TeltaLix.BaseAppSetting.GetInstance().MinPrice)
                        {
                            isValid = false;
                        }
                    }
                    break;
                case "keepposition":
                    bs = new OptimizePriceStrategy();

                    ((OptimizePriceStrategy)bs).Option = OptimizePriceStrategy.OptPriceOption.KeepPosition;

                    if (straUnits[9].cacheParms.isOnlyOneKindStrategy && straUnits[9].cacheParms.straName == tmpCurName.ToLower())
                    {
                        if (straUnits[9].cacheParms.straName != tmpCurName.ToLower())
                            IsModified = true;
                        else
                            IsModified = false;
                    }
                    else
                    {
                        IsModified = true;
                    }

                    // Keep-position has no parameters and is always valid.
                    isValid = true;
                    break;
                default:
                    // An unrecognised tag switches to the none page and returns null.
                    this.xtraTabStrategyControl.SelectedTabPage = xtraTabPageNon;
                    break;
            }
            isModified = IsModified;
            if (bs != null)
                bs.Device = deviceType;
            return bs;
        }

        /// <summary>
        /// A missing strategy or a max bid below 0.001 counts as unset, so the device's default
        /// applies; the mobile default is rounded to two decimals.
        /// </summary>
        private double GetMaxBidFromKeywordInfo(AGEnterpriseKeywordInfo keyword)
        {
            if (keyword.BidStrategy == null || keyword.BidStrategy.MaxBid < 0.001f)
                return deviceType == 0 ? TeltaLix.BaseAppSetting.GetInstance().DefaultMaxBid : Math.Round((double)TeltaLix.BaseAppSetting.GetInstance().DefaultMaxMobileBid, 2);
            else
                return keyword.BidStrategy.MaxBid;
        }

        private double GetPriceFromKeywordInfo(AGEnterpriseKeywordInfo keyword)
        {
            // A null keyword yields -404.0 instead of a price.
            if (keyword == null) return -404.0;
            return keyword.Price;
        }

        /// <summary>
        /// Uses the same rules as the single-keyword case, so values from both paths can be
        /// compared: a specify-price strategy's stored price, else the keyword price times the
        /// ratio on mobile.
        /// </summary>
        private double GetSpecPriceFromKeywordInfo(AGEnterpriseKeywordInfo keyword)
        {
            if (keyword.BidStrategy != null && keyword.BidStrategy.SpecificType == SpecificStrategyType.SpecifyPrice)
                return (keyword.BidStrategy as OptimizePriceStrategy).Price;
            else
            {
                double tmpSpecPrice = keyword.Price;
                if (deviceType == 1)
                    tmpSpecPrice = keyword.Price * keyword.PriceRatio;
                return tmpSpecPrice;
            }
        }

        /// <summary>
        /// Keywords without a rank-position strategy count as position 1.
        /// </summary>
        private int GetSpecPosFromKeywordInfo(AGEnterpriseKeywordInfo keyword)
        {
            if (keyword.BidStrategy != null && keyword.BidStrategy.SpecificType == SpecificStrategyType.RankPos)
                return (keyword.BidStrategy as PosSpecStrategy).Position;
            else
                return 1;
        }

        /// <summary>
        /// Keywords without a multiply-percent strategy count as 0 percent.
        /// </summary>
        private double GetPercentFromKeywordInfo(AGEnterpriseKeywordInfo keyword)
        {
            if (keyword.BidStrategy != null && keyword.BidStrategy.SpecificType == SpecificStrategyType.MultiplyPercent)
                return (keyword.BidStrategy as OptimizePriceStrategy).Percent;
            else
                return 0;
        }

        /// <summary>
        /// Clicking the label already highlighted does nothing; otherwise the current strategy's
        /// editor values are saved to its cache before its label is cleared, so switching back
        /// later restores them; the new label is highlighted, its values loaded and
        /// ValueChangedEvent raised.
        /// </summary>
        private void StrategyTextControll_Click(object sender, EventArgs e)
        {
            Label l = sender as Label;
            if (l == null || l.Tag.ToString() == curStrategyName)
                return;

            foreach (System.Windows.Forms.Control lc in this.pnlControls.Controls)
            {
                if (lc.Tag == null) continue;

                if (lc.Tag.ToString() == curStrategyName)
                {
                    GetStrategyCacheParam(lc.Tag.ToString());
                    SetLabelStrategyChecked(lc, false);
                    break;
                }
            }
            SetLabelStrategyChecked(l, true);
            ProcessStrategyAction(l.Tag.ToString());
            posBidControlPosSpec_ValueChangedEvent();
        }
        /// <summary>
        /// Copies the named strategy's editor values back into its cache, the reverse of
        /// ProcessStrategyAction; "non" and "keepposition" have nothing to save.
        /// </summary>
        private void GetStrategyCacheParam(string straName)
        {
            if (straName == null) return;

            switch (straName.ToLower())
            {
                case "non":
                    break;
                case "posspec":
                    // Ranking is converted to the int field that holds positions.
                    straUnits[1].cacheParms.specPos = Convert.ToInt32(posBidControlPosSpec.Ranking);
                    straUnits[1].cacheParms.maxBid = posBidControlPosSpec.Bid;
                    break;
                case "leftfwd":
                    straUnits[2].cacheParms.maxBid = promoteRankingControlLeftFwd.Bid;
                    break;
                case "in1stpage":
                    straUnits[3].cacheParms.maxBid = promoteRankingControlIn1stPage.Bid;
                    break;
                case "searchvalid":
                    straUnits[4].cacheParms.maxBid = promoteRankingControlSearchValid.Bid;
                    break;
                case "surpass":
                    straUnits[5].cacheParms.maxBid = promoteRankingControlSurPass.Bid;
                    break;
                case "follow":
                    straUnits[6].cacheParms.maxBid = promoteRankingControlFollow.Bid;
                    break;
                case "specprice":
                    straUnits[7].cacheParms.specPrice = specifyBidControlSpecprice.Bid;
                    break;
                case "multiplypercent":
                    straUnits[8].cacheParms.percent = specifyBidPercentageControlMultiplyPercent.PriceRange;
                    break;
                case "keepposition":
                    break;
                default:
                   break;
            }
        }
        

        /// <summary>
        /// Forwards an editor's change to this control's subscribers; it does nothing when none are
        /// attached.
        /// </summary>
        private void posBidControlPosSpec_ValueChangedEvent()
        {
            if (ValueChangedEvent != null)
            {
                ValueChangedEvent();
            }
        }

    }
}
