/*
 * Converts between ints, AlcoholUnit values, display unit strings and the unit words used in mail;
 * the on and off variants of each unit share one display string.
 */
using System;

namespace ZALNODOR.src.domain.entity
{
    public static class AlcoholUnitExtention
    {
        /// <summary>
        /// Enum.ToObject does not check that the value is defined, so an unmatched int still comes
        /// back as an AlcoholUnit, which UnitString then rejects.
        /// </summary>
        public static AlcoholUnit FromInt(this int value)
        {
            return (AlcoholUnit)Enum.ToObject(typeof(AlcoholUnit), value);
        }

        public static string UnitString(this AlcoholUnit unit)
        {
            switch (unit)
            {
                case AlcoholUnit.mgL_on:
                case AlcoholUnit.mgL_off:
                    return "mg/L";
                case AlcoholUnit.percent_on:
                case AlcoholUnit.percent_off:
                    return "‰";
                case AlcoholUnit.percent_bac_on:
                case AlcoholUnit.percent_bac_off:
                    return "%BAC";
                default:
                    throw new Exception("無効な単位です。");
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive and always yields an off variant; any other text,
        /// such as "mgl" or "Percent", falls back to mgL_off, and null throws.
        /// </summary>
        public static AlcoholUnit FromMailString(string value)
        {
            if (value.Equals("mgL"))
            {
                return AlcoholUnit.mgL_off;
            }
            if (value.Equals("percent"))
            {
                return AlcoholUnit.percent_off;
            }
            if (value.Equals("percentBAC"))
            {
                return AlcoholUnit.percent_bac_off;
            }
            return AlcoholUnit.mgL_off;
        }
    }
}
