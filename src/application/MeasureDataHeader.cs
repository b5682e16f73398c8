/*
 * Describes the columns of a measurement-data table and gives each column a Japanese header label
 * and a print width for A4 or any other paper size. MeasureData.ViewString and ViewStringForPrint
 * turn a reading into cell text for the same enum members, so one member links the header from
 * PrintText, the width from PrintWidth and the cell value. Both extension methods are pure
 * switches with no shared state, so they can be called in any order.
 */
using ZALNODOR.src.domain.entity;
using System.Drawing.Printing;

namespace ZALNODOR.src.application
{
    /// <summary>
    /// Each member is one column. A new member needs a case in PrintWidth, PrintText and
    /// MeasureData.ViewString, or it falls through to a width of 0, an empty header and an empty
    /// cell.
    /// </summary>
    public enum MeasureDataHeader
    {
        AlcoholReaction,
        BreathAlcoholConcentration,
        SenderEmailAddress,
        MeasurementDate,
        MeasurementTime,
        MeasurerId,
        MeasurerName,
        MeasurerRomaName,
        MeasurerPic,
        MeasurermentLocation,
        VehicleNumber,
        VerifierName,
        OperationManagerName,
        MeasurermentType1,
        MeasurermentType2,
        MeasurementMethod,
        DeviceMeasurementTimes,
        SicknessFatigueAndLackOfSleep,
        DailyCheck,
        Instructions,
        OtherInfomation,
        TrafficAndRoadConditions,
        NotificationToAlternateDriver,
    }

    public static class MeasureDataHeaderExtension
    {
        /// <summary>
        /// Returns the column width for the given paper. A4 gets the narrower value and every other
        /// PaperKind gets the wider one, so MeasurementDate gives 90 on A4 and 120 on, say, A3.
        /// SenderEmailAddress, MeasurerPic, MeasurermentLocation and DeviceMeasurementTimes have no
        /// case and get 0.
        /// </summary>
        public static int PrintWidth(this MeasureDataHeader header, PaperKind paperKind)
        {
            switch (header)
            {
                // This column and SicknessFatigueAndLackOfSleep are the only ones whose width does
                // not depend on the paper.
                case MeasureDataHeader.AlcoholReaction:                 return 20;
                case MeasureDataHeader.BreathAlcoholConcentration:      return paperKind == PaperKind.A4 ? 50 : 60;
                case MeasureDataHeader.MeasurementDate:                 return paperKind == PaperKind.A4 ? 90 : 120;
                case MeasureDataHeader.MeasurementTime:                 return paperKind == PaperKind.A4 ? 50 : 60;
                case MeasureDataHeader.MeasurerId:                      return paperKind == PaperKind.A4 ? 50 : 60;
                case MeasureDataHeader.MeasurerName:                    return paperKind == PaperKind.A4 ? 60 : 90;
                case MeasureDataHeader.MeasurerRomaName:                return paperKind == PaperKind.A4 ? 80 : 90;
                case MeasureDataHeader.VehicleNumber:                   return paperKind == PaperKind.A4 ? 60 : 90;
                case MeasureDataHeader.VerifierName:                    return paperKind == PaperKind.A4 ? 60 : 90;
                case MeasureDataHeader.OperationManagerName:            return paperKind == PaperKind.A4 ? 60 : 90;
                case MeasureDataHeader.MeasurermentType1:               return paperKind == PaperKind.A4 ? 40 : 50;
                case MeasureDataHeader.MeasurermentType2:               return paperKind == PaperKind.A4 ? 40 : 50;
                case MeasureDataHeader.MeasurementMethod:               return paperKind == PaperKind.A4 ? 40 : 50;
                case MeasureDataHeader.SicknessFatigueAndLackOfSleep:   return 60;
                case MeasureDataHeader.DailyCheck:                      return paperKind == PaperKind.A4 ? 40 : 50;
                // The four free-text columns get the largest width, 100 on A4 and 170 on other
                // paper.
                case MeasureDataHeader.Instructions:                    return paperKind == PaperKind.A4 ? 100 : 170;
                case MeasureDataHeader.OtherInfomation:                 return paperKind == PaperKind.A4 ? 100 : 170;
                case MeasureDataHeader.TrafficAndRoadConditions:        return paperKind == PaperKind.A4 ? 100 : 170;
                case MeasureDataHeader.NotificationToAlternateDriver:   return paperKind == PaperKind.A4 ? 100 : 170;
                // Any value without a case, including the four columns listed above, returns 0.
                default: return 0;
            }
        }

        /// <summary>
        /// Returns the Japanese header label for a column. Every enum member has a case, so the
        /// empty-string default is reached only by an integer cast to a value outside the enum.
        /// </summary>
        public static string PrintText(this MeasureDataHeader header)
        {
            switch (header)
            {
                case MeasureDataHeader.AlcoholReaction:                 return "判定";
                case MeasureDataHeader.BreathAlcoholConcentration:      return "呼気Alc濃度";
                case MeasureDataHeader.SenderEmailAddress:              return "発信元メールアドレス";
                case MeasureDataHeader.MeasurementDate:                 return "測定年月日";
                case MeasureDataHeader.MeasurementTime:                 return "測定時間";
                case MeasureDataHeader.MeasurerId:                      return "測定者ID";
                case MeasureDataHeader.MeasurerName:                    return "測定者";
                case MeasureDataHeader.MeasurerRomaName:                return "測定者(ローマ字)";
                case MeasureDataHeader.MeasurerPic:                     return "測定者写真";
                case MeasureDataHeader.MeasurermentLocation:            return "測定場所";
                case MeasureDataHeader.VehicleNumber:                   return "車両番号";
                case MeasureDataHeader.VerifierName:                    return "点呼執行者";
                case MeasureDataHeader.OperationManagerName:            return "運行管理者";
                case MeasureDataHeader.MeasurermentType1:               return "測定種類（①）";
                case MeasureDataHeader.MeasurermentType2:               return "測定種類（②）";
                case MeasureDataHeader.MeasurementMethod:               return "測定方法";
                case MeasureDataHeader.DeviceMeasurementTimes:          return "測定回数";
                case MeasureDataHeader.SicknessFatigueAndLackOfSleep:   return "疫病疲労・睡眠不足";
                case MeasureDataHeader.DailyCheck:                      return "日常点検";
                case MeasureDataHeader.Instructions:                    return "指示事項";
                case MeasureDataHeader.OtherInfomation:                 return "その他必要事項";
                case MeasureDataHeader.TrafficAndRoadConditions:        return "自動車道路および運行の状況";
                case MeasureDataHeader.NotificationToAlternateDriver:   return "交代運転者に対する通告";
                default:                        return "";
            }
        }
    }
}
