/*
 * Agent codes with fixed numbers; zero, the default value, is OTHER.
 */
namespace NorraTor.Entity
{
    public enum Agent
    {
        OTHER = 0,
        BEIJING = 1,
        SHANGHAI = 2,
        GUANGZHOU = 3
    }
}
