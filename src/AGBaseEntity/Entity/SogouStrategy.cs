/*
 * Holds a Sogou keyword ranking strategy as two rank groups, r1 and r2, each with a from-to rank
 * range, a price limit and an option, plus region and device. GetXml writes these as an XML
 * string, and StrategyInfo and TargetInfo1/2 turn them into display text. IsValid, CompleteValid,
 * RegionValid and DateValid check the values at different strictness. A group counts as present
 * when its from value is above 0.
 */
using System;
using System.Xml;
using NorraTor.Function;

namespace AGBaseEntity.Entity
{
	/// <summary>
	/// SogouStrategy is the object to store/parse xml document in
	/// the table of [Strategy] for sogou keywords on optimization.
	/// r1、r2分别指定搜狗关键词位于左右侧
    /// from、to分别指定要求的关键词位置
    /// max指定不能超过的限价
    /// option代表不能超过限价后的处理方式
    /// regionCode
	/// </summary>
    public class SogouStrategy : BaseStrategy, ICloneable
	{
		//Xml element name
        private readonly string nodeCaption_r1 = "r1";
        /// <summary>
        /// Element names that GetXml uses for each group and its entries; the root, region and
        /// device names come from the base class.
        /// </summary>
        private readonly string nodeCaption_r2 = "r2";
        private readonly string nodeCaption_from = "from";
        private readonly string nodeCaption_to = "to";
        private readonly string nodeCaption_max = "max";
        private readonly string nodeCaption_option = "option";

        /// <summary>
        /// Group 1 is written as r1 and shown as left (device 0) or top; group 2 is written as r2
        /// and shown as right or bottom.
        /// </summary>
        public int from1 = 0;
        public int to1 = 0;
        public double max1 = 0;
        public int option1 = 0;

        public int from2 = 0;
        public int to2 = 0;
        public double max2 = 0;
        public int option2 = 0;

		/// <summary>
		/// Region 0 counts as unset in every validity check, so a new instance fails IsValid,
		/// CompleteValid and RegionValid until a region is assigned.
		/// </summary>
		public SogouStrategy() { RegionCode = 0; }

        /// <summary>
        /// 获取策略类型
        /// </summary>
        public override SpecificStrategyType SpecificType
        {
            get { return SpecificStrategyType.Non; }
        }

        public override string SubBidStrategyName
        {
            get { return null; }
        }

		/// <summary>
		/// Gets XML document in string format.
		/// </summary>
		public override string GetXml
		{
			get
			{
				XmlDocument doc = new XmlDocument();
				string result = null;

				try
				{
					// The root element is appended as the document element. It is then looked up
					// by name, which returns that same element, so the groups, region and device
					// all go under it.
					XmlElement elem = doc.CreateElement(nodeCaption_root);
					
                    doc.AppendChild(elem);
					XmlNode root = doc.SelectSingleNode(nodeCaption_root);

                    // A group is written only when its from value is above 0. For example,
                    // from1=1, to1=3, max1=2.5, option1=1 and from2=0 give one r1 holding from 1,
                    // to 3, max 2.5 and option 1, and no r2.
                    if (from1 > 0)
                    {
                        elem = doc.CreateElement(nodeCaption_r1);
                        XmlElement entryElem = doc.CreateElement(nodeCaption_from);
                        entryElem.InnerText = from1.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_to);
                        entryElem.InnerText = to1.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_max);
                        entryElem.InnerText = max1.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_option);
                        entryElem.InnerText = option1.ToString();
                        elem.AppendChild(entryElem);

                        root.AppendChild(elem);
                    }

                    if (from2 > 0)
                    {
                        elem = doc.CreateElement(nodeCaption_r2);
                        XmlElement entryElem = doc.CreateElement(nodeCaption_from);
                        entryElem.InnerText = from2.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_to);
                        entryElem.InnerText = to2.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_max);
                        entryElem.InnerText = max2.ToString();
                        elem.AppendChild(entryElem);

                        entryElem = doc.CreateElement(nodeCaption_option);
                        entryElem.InnerText = option2.ToString();
                        elem.AppendChild(entryElem);

                        root.AppendChild(elem);
                    }

                    // Region and device are always written, after any groups.
                    elem = doc.CreateElement(ElemRegionName);
					elem.InnerText = RegionCode.ToString();
					root.AppendChild(elem);

                    elem = doc.CreateElement(ElemDeviceName);
					elem.InnerText = Device.ToString();
					root.AppendChild(elem);

					result = doc.InnerXml;
				}
				catch (Exception ex)
				{
					// On any XML error the message is logged and the property returns null.
					CLLog.Error(ex.Message, ex);
				}

				return result;
			}
		}

        /// <summary>
        /// Maps option 1, 2 and 3 to their labels; any other value, including 0, gets the default
        /// prompt label.
        /// </summary>
        private string GetOptionName(int option)
        {
            string name = "请选择";
            switch (option)
            {
                case 1: name = "限价内最优排名"; break;
                case 2: name = "使用最高限价"; break;
                case 3: name = "调回关键词原价"; break;
            }
            return name;
        }

        /// <summary>
		/// 返回策略的关键属性
		/// </summary>
		public override string StrategyInfo
		{
			get
			{
                string pattern1 = "左侧：{0}\t限价：{1}\t高于限价：{2}";
                string pattern2 = "右侧：{0}\t限价：{1}\t高于限价：{2}";
                string pattern3 = "顶部：{0}\t限价：{1}\t高于限价：{2}";
                string pattern4 = "底部：{0}\t限价：{1}\t高于限价：{2}";

                // Device 0 labels the groups left and right; any other device labels them top and
                // bottom. The two lines are joined by a newline. An unset group's TargetInfo is
                // null, and string.Format writes it as empty text.
                if (this.Device == 0)
                    return string.Format("{0}\n{1}",
                        string.Format(pattern1, TargetInfo1, max1, GetOptionName(option1)),
                        string.Format(pattern2, TargetInfo2, max2, GetOptionName(option2)));
                else
                    return string.Format("{0}\n{1}",
                        string.Format(pattern3, TargetInfo1, max1, GetOptionName(option1)),
                        string.Format(pattern4, TargetInfo2, max2, GetOptionName(option2)));
			}
		}

        /// <summary>
        /// 获取当地一组要求排名的关键信息
        /// </summary>
        public string TargetInfo1
        {
            get
            {
                // Only from1 decides whether there is text: from1=2 and to1=5 give the range text
                // for ranks 2-5. When from1 is 0 or less the result is null, whatever to1 holds.
                if (from1 > 0)
                {
                    return string.Format("第{0}-{1}名", from1, to1);
                }
                return null;
            }
        }

        /// <summary>
        /// 获取当地一组要求排名的关键信息
        /// </summary>
        public string TargetInfo2
        {
            get
            {
                if (from2 > 0)
                {
                    return string.Format("第{0}-{1}名", from2, to2);
                }
                return null;
            }
        }

        /// <summary>
        /// 策略参数是否合法
        /// </summary>
        public bool IsValid
        {
            get
            {
                bool result = false;

                // Valid when the region is set and at least one rank group is set (from and to
                // above 0, as TargetInfo1/2 read a group). Only region codes -1 and 0 are treated
                // as unset here; -2 still passes, unlike CompleteValid and RegionValid.
                if (RegionCode != -1 && RegionCode != 0)
                {
                    // Either group is enough. Option and max are not checked here, so both may
                    // still be 0.
                    if (from1 > 0 && to1 > 0) result = true;
                    if (from2 > 0 && to2 > 0) result = true;
                }

                return result;
            }
        }

        /// <summary>
        /// 策略参数是否合法
        /// </summary>
        public bool CompleteValid
        {
            get
            {
                bool result = true;

                // Region -1, 0 and -2 fail at once, and the group checks are skipped.
                if (RegionCode == -1 || RegionCode == 0 || RegionCode == -2)
                    result = false;

                if (result)
                {
                    // If group 1 has from, to, option and max all above 0, group 2 only has to be
                    // non-negative, so an all-zero group 2 passes.
                    result = from1 > 0 && to1 > 0 && option1 > 0 && max1 > 0;
                    if (result)
                    {
                        result = from2 >= 0 && to2 >= 0 && option2 >= 0 && max2 >= 0;
                    }
                    else
                    {
                        // Otherwise group 1 must have no negative value, and group 2 must have
                        // from, to and option above 0, while max2 may be 0. For example, all-zero
                        // group 1 with from2=1, to2=2, option2=3 and max2=0 passes. Any negative
                        // value in group 1 leaves the result false.
                        if (from1 >= 0 && to1 >= 0 && option1 >= 0 && max1 >= 0)
                            result = from2 > 0 && to2 > 0 && option2 > 0 && max2 >= 0;
                    }
                }


                return result;
            }
        }

        /// <summary>
        /// 策略参数是否合法
        /// </summary>
        public bool RegionValid
        {
            get
            {
                bool result = true;

                // Checks only the region, using the same three unset codes as CompleteValid.
                if (RegionCode == -1 || RegionCode == 0 || RegionCode == -2)
                    result = false;

                return result;
            }
        }

        /// <summary>
        /// 设置的排名参数是否合法
        /// </summary>
        public bool DateValid
        {
            get
            {
                // Same group rules as CompleteValid, without the region check.
                bool result = from1 > 0 && to1 > 0 && option1 > 0 && max1 > 0;             
                if (result)
                {
                    result = from2 >= 0 && to2 >= 0 && option2 >= 0 && max2 >= 0;
                }
                else
                {
                    if (from1 >= 0 && to1 >= 0 && option1 >= 0 && max1 >= 0)
                        result = from2 > 0 && to2 > 0 && option2 > 0 && max2 >= 0;
                }
                return result;
            }
        }

        #region ICloneable 成员

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: the int and double fields are copied by value,
            // and any reference-typed field is shared with the original.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
