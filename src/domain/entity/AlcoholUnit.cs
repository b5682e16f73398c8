/*
 * Three units, each declared as an on member then an off member, so every even value is an on
 * variant.
 */
namespace ZALNODOR.src.domain.entity
{
    /// <summary>
    /// 測定単位。機器から届く単位の数字(0-5)をこの順にキャストする
    /// </summary>
    public enum AlcoholUnit
    {
        mgL_on,
        mgL_off,
        percent_on,
        percent_off,
        percent_bac_on,
        percent_bac_off
    }
}
