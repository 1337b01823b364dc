/*
 * Pairs each image field with a Specified flag: assigning a value through its property also raises
 * that flag, and each flag has its own public setter as well. A fresh object has every value at 0
 * or an empty string and every flag false, so nothing counts as given until a setter runs.
 * Clearing a flag leaves its value in place, and raising a flag without assigning a value marks
 * the default as given.
 */
namespace AGBaseEntity.Entity
{
    /// <summary>
    /// 图片。Each value setter marks its flag true, so a flag tells a value set to its default from one never set.
    /// </summary>
    public class ImageInfo
    {
        /// <summary>
        /// Value fields start at 0 or string.Empty, not null, so an unset string reads as empty.
        /// </summary>
        private long src1 = 0;
        private bool isSrc1Specified = false;
        private long src2 = 0;
        private bool isSrc2Specified = false;
        private long imageId = 0;
        private bool isImageIdSpecified = false;
        private string link = string.Empty;
        private bool isLinkSpecified = false;
        private string imgUrl = string.Empty;
        private bool isImgUrlSpecified = false;
        private int device = 0;
        private bool isDeviceSpecified = false;
        private int pause = 0;
        private bool isPauseSpecified = false;
        private string status = string.Empty;
        private bool isStatusSpecified = false;

        public long Src1
        {
            get { return src1; }
            set
            {
                // The flag is raised on every assignment, even when the new value equals the old
                // one or the default.
                isSrc1Specified = true;
                src1 = value;
            }
        }

        /// <summary>
        /// Setting this to false does not reset Src1, so a later reader sees the old value beside a
        /// cleared flag.
        /// </summary>
        public bool IsSrc1Specified
        {
            get { return isSrc1Specified; }
            set { isSrc1Specified = value; }
        }

        public long Src2
        {
            get { return src2; }
            set
            {
                isSrc2Specified = true;
                src2 = value;
            }
        }

        public bool IsSrc2Specified
        {
            get { return isSrc2Specified; }
            set { isSrc2Specified = value; }
        }

        public long ImageId
        {
            get { return imageId; }
            set
            {
                isImageIdSpecified = true;
                imageId = value;
            }
        }

        public bool IsImageIdSpecified
        {
            get { return isImageIdSpecified; }
            set { isImageIdSpecified = value; }
        }

        public string Link
        {
            get { return link; }
            set
            {
                isLinkSpecified = true;
                // Null can be assigned to Link and still raises the flag, so a specified Link is
                // not always non-empty.
                link = value;
            }
        }

        public bool IsLinkSpecified
        {
            get { return isLinkSpecified; }
            set { isLinkSpecified = value; }
        }

        public string ImgUrl
        {
            get { return imgUrl; }
            set
            {
                isImgUrlSpecified = true;
                imgUrl = value;
            }
        }

        public bool IsImgUrlSpecified
        {
            get { return isImgUrlSpecified; }
            set { isImgUrlSpecified = value; }
        }

        public int Device
        {
            get { return device; }
            set
            {
                isDeviceSpecified = true;
                device = value;
            }
        }

        public bool IsDeviceSpecified
        {
            get { return isDeviceSpecified; }
            set { isDeviceSpecified = value; }
        }

        public int Pause
        {
            get { return pause; }
            set
            {
                isPauseSpecified = true;
                // Pause takes any int with no range check, and any assignment, 0 included, raises
                // the flag.
                pause = value;
            }
        }

        public bool IsPauseSpecified
        {
            get { return isPauseSpecified; }
            set { isPauseSpecified = value; }
        }

        public string Status
        {
            get { return status; }
            set
            {
                isStatusSpecified = true;
                status = value;
            }
        }

        public bool IsStatusSpecified
        {
            get { return isStatusSpecified; }
            set { isStatusSpecified = value; }
        }
    }
}

