/*
 * Two read modes; the default value 0 selects 单次, not 循环.
 */
namespace ObteVex
{
    public enum ReadType
    {
        单次 = 0,
        循环 = 1,
    }
}
