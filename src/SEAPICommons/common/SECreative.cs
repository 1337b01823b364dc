using System.Collections.Generic;

namespace SEAPICommons.common
{
    /// <summary>
    /// 创意（搜索引擎API的创意对象）
    /// </summary>
    /// <remarks>A field is sent with an update only when its Specified flag is set; Creativeline is
    /// the input row the creative came from.</remarks>
    public class SECreative
    {
        public long CreativeId { get; set; }

        public long PlanId { get; set; }

        public long AdgroupId { get; set; }

        public string PlanName { get; set; }

        public string AdgroupName { get; set; }

        public string Title { get; set; }

        public bool TitleSpecified { get; set; }

        public string Description1 { get; set; }

        public bool Des1Specified { get; set; }

        public string Description2 { get; set; }

        public bool Des2Specified { get; set; }

        public string PcDestinationUrl { get; set; }

        public bool PCDestinationUrlSpecified { get; set; }

        public string PcDisplayUrl { get; set; }

        public bool PCDisplayUrlSpecified { get; set; }

        public string MobileDestinationUrl { get; set; }

        public bool MobileDestinationUrlSpecified { get; set; }

        public string MobileDisplayUrl { get; set; }

        public bool MobileDisplayUrlSpecified { get; set; }

        public bool Pause { get; set; }

        public bool PauseSpecified { get; set; }

        /// <summary>-1 when the pause state is left as it is, ObjectUpdateStatus.Update to send it.</summary>
        public int PauseStatus { get; set; } = -1;

        public int Status { get; set; }

        /// <summary>0 all devices, 1 preferred on mobile.</summary>
        public int DevicePreference { get; set; }

        public bool IsDevicePreferenceSpecified { get; set; }

        public int Creativeline { get; set; }
    }

    /// <summary>
    /// A creative as the engines return it, with the image fields of network-display creatives
    /// (Type, the image and its size, the local id of the image).
    /// </summary>
    public class SECreativeBaiduV2 : SECreative
    {
        public string Description { get; set; }

        public int Type { get; set; }

        public long LocalId { get; set; }

        public byte[] ImageData { get; set; }

        public string ImageUrl { get; set; }

        public int Height { get; set; }

        public int Width { get; set; }
    }

    /// <summary>
    /// Creatives of one account to send together.
    /// </summary>
    public class SECreativeCollection : List<SECreative>
    {
    }
}
