/*
 * Plain data holders: KeywordOpResult pairs an operation kind with a Keyword, and the serializable
 * MIdea extends Idea with mobile URLs, optional image bytes and a local id.
 */
using System;

namespace FennoRix.Entity
{
    public class KeywordOpResult : OpResult
    {
        /// <summary>
        /// Starts as a fresh Keyword, so MyKeyword can be read before any assignment.
        /// </summary>
        Keyword myKeyword = new Keyword();
        public Keyword MyKeyword
        {
            get { return myKeyword; }
            set { myKeyword = value; }
        }


        public KeywordOpResult(OPER_TYPE operType)
        {
            // Stores the kind in the operType field inherited from OpResult.
            this.operType = operType;
        }
        public KeywordOpResult() { }
    }

    [Serializable]
    public class MIdea : Idea
    {
        
        string mobileDestinationUrl = String.Empty;
        string mobileDisplayUrl = String.Empty;
        string mobileTrackingurl = String.Empty;
        /// <summary>
        /// Null until set; the property hands out the same array reference, not a copy.
        /// </summary>
        Byte[] imageData = null;
        /// <summary>
        /// Defaults to -1 rather than 0 until a value is assigned.
        /// </summary>
        long localId = -1;

        public string MobileDestinationUrl
        {
            get { return mobileDestinationUrl; }
            set { mobileDestinationUrl = value; }
        }
        public string MobileDisplayUrl
        {
            get { return mobileDisplayUrl; }
            set { mobileDisplayUrl = value; }
        }
        public string MobileTrackingurl
        {
            get { return mobileTrackingurl; }
            set { mobileTrackingurl = value; }
        }

        public Byte[] ImageData
        {
            get { return imageData; }
            set { imageData = value; }
        }
        public long LocalId
        {
            get { return localId; }
            set { localId = value; }
        }

        
    }
}
