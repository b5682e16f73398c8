//列挙型の拡張メソッド用クラス
public static class MeasuringMethodExtension
{
    /// <summary>
    /// Needs an exact, case-sensitive match on the Japanese label, a newline, then the English
    /// label; for example "電話\nTelephone" gives Phone. Null, empty or any other text gives None.
    /// </summary>
    public static MeasuringMethod FromString(string str)
    {
        if ("".Equals(str))
        {
            return MeasuringMethod.None;
        }
        if ("対面\nFace-to-face".Equals(str))
        {
            return MeasuringMethod.FaceToFace;
        }
        if ("電話\nTelephone".Equals(str))
        {
            return MeasuringMethod.Phone;
        }
        if ("その他\nOther".Equals(str))
        {
            return MeasuringMethod.Other;
        }
        return MeasuringMethod.None;
    }
}

//列挙型の拡張メソッド用クラス
public static class MeasureTimingExtension
{
    /// <summary>
    /// Each timing accepts either the 乗務 or the 就業 wording, so both label sets map to the same
    /// value. Unknown, null or empty text gives None.
    /// </summary>
    public static MeasureTiming FromString(string str)
    {

        if ("".Equals(str))
        {
            return MeasureTiming.None;
        }
        if ("乗務前\nBefore".Equals(str) || "就業前\nBefore".Equals(str))
        {
            return MeasureTiming.BeforeDrive;
        }
        if ("乗務途中\nDuring".Equals(str) || "就業途中\nDuring".Equals(str))
        {
            return MeasureTiming.Driving;
        }
        if ("乗務後\nAfter work".Equals(str) || "就業後\nAfter work".Equals(str))
        {
            return MeasureTiming.AfterDrive;
        }
        return MeasureTiming.None;
    }
}
