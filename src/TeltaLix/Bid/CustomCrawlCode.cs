namespace TeltaLix.Bid
{
    /// <summary>
    /// Failure codes the client gives a preview itself, beside the codes the services answer:
    /// ServerError when every try of the SOAP preview failed, BaiduCloudError when the relay
    /// answered anything but ret 200.
    /// </summary>
    public static class CustomCrawlCode
    {
        public const int ServerError = -100;

        public const int BaiduCloudError = -200;
    }
}
