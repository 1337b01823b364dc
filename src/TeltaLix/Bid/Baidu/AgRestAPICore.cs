/*
 * Declares a callback that passes a keyword quota together with the amount of quota already used.
 */
namespace TeltaLix.Bid.Baidu
{
    public delegate void AgRestCustomEvent(int keywordQuota, int kwUsedQuota);
}
