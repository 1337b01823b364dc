/*
 * Holds a single decoding switch, AllowRemoveGA, which is false by default.
 */
namespace FennoRix.Operation
{
    public class DecodeOption
    {
        public bool AllowRemoveGA { get; set; }
    }
}
