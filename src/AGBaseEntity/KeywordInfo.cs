/*
 * Holds one keyword record as value/flag pairs: each value property has a bool companion that
 * starts false and turns true as soon as that value's setter runs, even when the assigned value
 * equals the default. Code reading the object can therefore tell a field left untouched from one
 * deliberately set to 0, empty or null. The flag properties have their own public setters, so a
 * caller can clear or force a flag without changing the stored value. No member checks or converts
 * values; whatever is assigned is stored and returned unchanged.
 */
namespace AGBaseEntity
{
    public class KeywordInfo
    {

            /// <summary>
            /// Numeric ids default to 0, so a 0 read back while its flag is false does not show
            /// that any assignment happened.
            /// </summary>
            private long src1 = 0;
            private bool isSrc1Specified = false;
            private long src2 = 0;
            private bool isSrc2Specified = false;
            private long src3 = 0;
            private bool isSrc3Specified = false;
            /// <summary>
            /// String fields start as string.Empty, not null, so reading an unset string gives an
            /// empty string and the flag is the only sign of whether it was set.
            /// </summary>
            private string des3 = string.Empty;
            private bool isDes3Specified = false;
            private string matchType = string.Empty;
            private bool isMatchTypeSpecified = false;
            /// <summary>
            /// Price defaults to 0. After Price = 0 the value is unchanged but IsPriceSpecified
            /// reads true, a difference the value alone cannot show.
            /// </summary>
            private double price = 0;
            private bool isPriceSpecified = false;
            private string url = string.Empty;
            private bool isUrlSpecified = false;
            private string trackingUrl = string.Empty;
            private bool isTrackingUrlSpecified = false;
            private string mobileURL = string.Empty;
            private bool isMobileURLSpecified = false;
            private string mobileDestinationUrl = string.Empty;
            private bool isMobileDestinationUrlSpecified = false;
            /// <summary>
            /// Pause and both quality values are bare ints with no range check; any int is stored
            /// and its flag raised.
            /// </summary>
            private int pause = 0;
            private bool isPauseSpecified = false;
            private int quality = 0;
            private bool isQualitySpecified = false;
            private int mobileQuality = 0;
            private bool isMobileQualitySpecified = false;
            private string status = string.Empty;
            private bool isStatusSpecified = false;
            /// <summary>
            /// Unlike the strings above, mobileStatus and the two show fields start as null, so
            /// reading an unset one returns null rather than an empty string.
            /// </summary>
            private string mobileStatus = null;
            private bool isMobileStatusSpecified = false;
            private string showonlinestatus = null;
            private string showofflinereason = null;
            /// <summary>
            /// These two flags follow the same pattern without the Specified suffix; each is raised
            /// only by the setter of its matching show property.
            /// </summary>
            private bool isShowonlinestatus = false;
            private bool isShowofflinereason = false;


            /// <summary>
            /// Reading never touches the flag; only the setter does.
            /// </summary>
            public long Src1
            {
                get
                {
                    return src1;
                }
                // Assigning any value, including the one already stored, marks the field as
                // specified; the two plain assignments give the same result in either order.
                set
                {
                    isSrc1Specified = true;
                    src1 = value;
                }
            }
            /// <summary>
            /// The flag's own setter lets a caller clear it after assigning Src1. For example, Src1
            /// = 5 followed by IsSrc1Specified = false keeps 5 stored but marks it unset. The
            /// reverse order leaves the flag true, because the Src1 setter raises it again.
            /// </summary>
            public bool IsSrc1Specified
            {
                get
                {
                    return isSrc1Specified;
                }
                set
                {
                    isSrc1Specified = value;
                }
            }
            public long Src2
            {
                get
                {
                    return src2;
                }
                set
                {
                    isSrc2Specified = true;
                    src2 = value;
                }
            }
            public bool IsSrc2Specified
            {
                get
                {
                    return isSrc2Specified;
                }
                set
                {
                    isSrc2Specified = value;
                }
            }
            public long Src3
            {
                get
                {
                    return src3;
                }
                set
                {
                    isSrc3Specified = true;
                    src3 = value;
                }
            }
            public bool IsSrc3Specified
            {
                get
                {
                    return isSrc3Specified;
                }
                set
                {
                    isSrc3Specified = value;
                }
            }
            /// <summary>
            /// Null is accepted and still raises the flag, so IsDes3Specified being true does not
            /// imply a non-empty string.
            /// </summary>
            public string Des3
            {
                get
                {
                    return des3;
                }
                set
                {
                    isDes3Specified = true;
                    des3 = value;
                }
            }
            public bool IsDes3Specified
            {
                get
                {
                    return isDes3Specified;
                }
                set
                {
                    isDes3Specified = value;
                }
            }
            /// <summary>
            /// MatchType is kept as plain text; no list of allowed values is checked on assignment.
            /// </summary>
            public string MatchType
            {
                get
                {
                    return matchType;
                }
                set
                {
                    isMatchTypeSpecified = true;
                    matchType = value;
                }
            }
            public bool IsMatchTypeSpecified
            {
                get
                {
                    return isMatchTypeSpecified;
                }
                set
                {
                    isMatchTypeSpecified = value;
                }
            }
            public double Price
            {
                get
                {
                    return price;
                }
                set
                {
                    isPriceSpecified = true;
                    price = value;
                }
            }
            public bool IsPriceSpecified
            {
                get
                {
                    return isPriceSpecified;
                }
                set
                {
                    isPriceSpecified = value;
                }
            }
            /// <summary>
            /// Url, TrackingUrl, MobileURL and MobileDestinationUrl are independent: setting one
            /// raises only its own flag and leaves the other three as they were.
            /// </summary>
            public string Url
            {
                get
                {
                    return url;
                }
                set
                {
                    isUrlSpecified = true;
                    url = value;
                }
            }
            public bool IsUrlSpecified
            {
                get
                {
                    return isUrlSpecified;
                }
                set
                {
                    isUrlSpecified = value;
                }
            }
            public string TrackingUrl
            {
                get
                {
                    return trackingUrl;
                }
                set
                {
                    isTrackingUrlSpecified = true;
                    trackingUrl = value;
                }
            }
            public bool IsTrackingUrlSpecified
            {
                get
                {
                    return isTrackingUrlSpecified;
                }
                set
                {
                    isTrackingUrlSpecified = value;
                }
            }
            public string MobileURL
            {
                get
                {
                    return mobileURL;
                }
                set
                {
                    isMobileURLSpecified = true;
                    mobileURL = value;
                }
            }
            public bool IsMobileURLSpecified
            {
                get
                {
                    return isMobileURLSpecified;
                }
                set
                {
                    isMobileURLSpecified = value;
                }
            }
            public string MobileDestinationUrl
            {
                get
                {
                    return mobileDestinationUrl;
                }
                set
                {
                    isMobileDestinationUrlSpecified = true;
                    mobileDestinationUrl = value;
                }
            }
            public bool IsMobileDestinationUrlSpecified
            {
                get
                {
                    return isMobileDestinationUrlSpecified;
                }
                set
                {
                    isMobileDestinationUrlSpecified = value;
                }
            }
            /// <summary>
            /// For example, Pause = 0 stores the same 0 the field already held, but
            /// IsPauseSpecified goes from false to true.
            /// </summary>
            public int Pause
            {
                get
                {
                    return pause;
                }
                set
                {
                    isPauseSpecified = true;
                    pause = value;
                }
            }
            public bool IsPauseSpecified
            {
                get
                {
                    return isPauseSpecified;
                }
                set
                {
                    isPauseSpecified = value;
                }
            }
            public int Quality
            {
                get
                {
                    return quality;
                }
                set
                {
                    isQualitySpecified = true;
                    quality = value;
                }
            }
            public bool IsQualitySpecified
            {
                get
                {
                    return isQualitySpecified;
                }
                set
                {
                    isQualitySpecified = value;
                }
            }
            public int MobileQuality
            {
                get
                {
                    return mobileQuality;
                }
                set
                {
                    isMobileQualitySpecified = true;
                    mobileQuality = value;
                }
            }
            public bool IsMobileQualitySpecified
            {
                get
                {
                    return isMobileQualitySpecified;
                }
                set
                {
                    isMobileQualitySpecified = value;
                }
            }
            /// <summary>
            /// Assigning Status raises IsStatusSpecified even when the new text equals the old.
            /// </summary>
            public string Status
            {
                get
                {
                    return status;
                }
                set
                {
                    isStatusSpecified = true;
                    status = value;
                }
            }
            public bool IsStatusSpecified
            {
                get
                {
                    return isStatusSpecified;
                }
                set
                {
                    isStatusSpecified = value;
                }
            }
            public string MobileStatus
            {
                get
                {
                    return mobileStatus;
                }
                // Here the value is stored before the flag is raised, the reverse of the other
                // setters; with two plain assignments the outcome is the same.
                set
                {
                    mobileStatus = value;
                    isMobileStatusSpecified = true;
                }
            }
            public bool IsMobileStatusSpecified
            {
                get { return isMobileStatusSpecified; }
                set { isMobileStatusSpecified = value; }
            }
            /// <summary>
            /// Reading before any assignment returns null while IsShowonlinestatus is still false.
            /// </summary>
            public string Showonlinestatus
            {
                get { return showonlinestatus; }
                set { showonlinestatus = value; isShowonlinestatus = true; }
            }

            public string Showofflinereason
            {
                get { return showofflinereason; }
                set { showofflinereason = value; isShowofflinereason = true; }
            }

            /// <summary>
            /// Setting this to true without assigning Showonlinestatus leaves the value null, so a
            /// true flag does not guarantee a non-null string.
            /// </summary>
            public bool IsShowonlinestatus
            {
                get { return isShowonlinestatus; }
                set { isShowonlinestatus = value; }
            }

            /// <summary>
            /// Clearing this after Showofflinereason was assigned keeps the stored reason but marks
            /// it unset; assigning the reason again raises the flag once more.
            /// </summary>
            public bool IsShowofflinereason
            {
                get { return isShowofflinereason; }
                set { isShowofflinereason = value; }
            }

    }
}
