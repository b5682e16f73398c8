/// <summary>
/// 測定種類。None(0)は未設定
/// </summary>
public enum MeasureTiming
{
    None,
    BeforeDrive,
    Driving,
    AfterDrive
}

/// <summary>
/// 測定方法。None(0)は未設定
/// </summary>
public enum MeasuringMethod
{
    None,
    FaceToFace,
    Phone,
    Other
}
