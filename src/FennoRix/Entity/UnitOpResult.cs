/*
 * An OpResult that also carries the Unit the operation concerned; MyUnit stays null until a caller
 * sets it.
 */
namespace FennoRix.Entity
{
    public class UnitOpResult : OpResult
    {
        public Unit MyUnit { get; set; }

        public UnitOpResult(OPER_TYPE operType) : base(operType) { }
    }
}
