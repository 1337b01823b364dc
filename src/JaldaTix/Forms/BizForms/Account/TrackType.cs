/*
 * Declares a two-value enum, Keyword or Sublink, numbered from zero by default.
 */
namespace JaldaTix.Forms.BizForms.Account
{
    public enum TrackType
    {
        Keyword,
        Sublink
    }
}
