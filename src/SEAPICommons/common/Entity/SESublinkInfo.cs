namespace SEAPICommons.common.Entity
{
    /// <summary>
    /// One link of a sublink: its text and its destination URL.
    /// </summary>
    public class SESublinkInfo
    {
        public string Description { get; set; }

        public bool DescriptionSpecified { get; set; }

        public string DestinationUrl { get; set; }

        public bool DestinationUrlSpecified { get; set; }
    }
}
