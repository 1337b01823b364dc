/*
 * Represents one settings row with an id, a type, a key, a display name, a value and an update
 * time. The first five properties each pair with a specified flag that their setters raise,
 * letting a consumer act only on the fields a caller actually assigned. UpdateTime has no flag, so
 * it cannot be told apart from its default this way.
 */
using System;

namespace AGBaseEntity.agSetting
{
    /// <summary>
    /// 设置项（Settings表的一行）。Each value setter marks its flag true; GetSettingInfo filters on the flagged fields only.
    /// </summary>
    public class SettingsInfo
    {
        /// <summary>
        /// Cid starts at 0 and unflagged; assigning 0 explicitly still flips isCidSpecified, which
        /// is why the flag is kept separately from the value.
        /// </summary>
        private int cid = 0;
        private bool isCidSpecified = false;
        private string itemType = string.Empty;
        private bool isItemTypeSpecified = false;
        private string itemKey = string.Empty;
        private bool isItemKeySpecified = false;
        private string itemName = string.Empty;
        private bool isItemNameSpecified = false;
        private string itemValue = string.Empty;
        private bool isItemValueSpecified = false;
        /// <summary>
        /// Taken from the clock when the object is built, so a new instance already carries its
        /// creation time until UpdateTime is assigned.
        /// </summary>
        private DateTime updateTime = DateTime.Now;

        public int Cid
        {
            get { return cid; }
            set
            {
                isCidSpecified = true;
                cid = value;
            }
        }

        public bool IsCidSpecified
        {
            get { return isCidSpecified; }
            set { isCidSpecified = value; }
        }

        public string ItemType
        {
            get { return itemType; }
            set
            {
                isItemTypeSpecified = true;
                itemType = value;
            }
        }

        public bool IsItemTypeSpecified
        {
            get { return isItemTypeSpecified; }
            set { isItemTypeSpecified = value; }
        }

        public string ItemKey
        {
            get { return itemKey; }
            set
            {
                isItemKeySpecified = true;
                itemKey = value;
            }
        }

        public bool IsItemKeySpecified
        {
            get { return isItemKeySpecified; }
            set { isItemKeySpecified = value; }
        }

        public string ItemName
        {
            get { return itemName; }
            set
            {
                isItemNameSpecified = true;
                itemName = value;
            }
        }

        public bool IsItemNameSpecified
        {
            get { return isItemNameSpecified; }
            set { isItemNameSpecified = value; }
        }

        public string ItemValue
        {
            get { return itemValue; }
            set
            {
                isItemValueSpecified = true;
                itemValue = value;
            }
        }

        public bool IsItemValueSpecified
        {
            get { return isItemValueSpecified; }
            // The flag setter only changes the flag, so it can drop ItemValue from consideration
            // without erasing the text.
            set { isItemValueSpecified = value; }
        }

        public DateTime UpdateTime
        {
            get { return updateTime; }
            set { updateTime = value; }
        }
    }
}
