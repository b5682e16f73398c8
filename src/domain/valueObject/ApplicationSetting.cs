/*
 * Serializable setting that maps each MeasureDataHeader to whether its column is enabled. A plain
 * new instance starts with an empty map, while DefaultApplicationSetting returns a fresh instance
 * with fixed defaults.
 */
using System;
using System.Collections.Generic;
using ZALNODOR.src.application;

namespace ZALNODOR.src.domain.valueObject
{
    [Serializable]
    public class ApplicationSetting
    {
        public Dictionary<MeasureDataHeader, bool> EnableHeaderColumns = new Dictionary<MeasureDataHeader, bool>();

        public static ApplicationSetting DefaultApplicationSetting()
        {
            var setting = new ApplicationSetting();
            // Twenty-three entries, nine of them enabled; SenderEmailAddress, MeasurerPic and
            // MeasurermentLocation are on here, although the table print in PrintService removes
            // those columns. Adding a header twice would make this initializer throw
            // ArgumentException.
            var headers = new Dictionary<MeasureDataHeader, bool>()
            {
                {MeasureDataHeader.AlcoholReaction, true},
                {MeasureDataHeader.BreathAlcoholConcentration, true},
                {MeasureDataHeader.MeasurementDate, true},
                {MeasureDataHeader.MeasurementTime, true},
                {MeasureDataHeader.MeasurerId, true},
                {MeasureDataHeader.MeasurerName, true},
                {MeasureDataHeader.MeasurerRomaName, false},
                {MeasureDataHeader.SenderEmailAddress, true},
                {MeasureDataHeader.MeasurerPic, true},
                {MeasureDataHeader.MeasurermentLocation, true},
                {MeasureDataHeader.VehicleNumber, false},
                {MeasureDataHeader.VerifierName, false},
                {MeasureDataHeader.OperationManagerName, false},
                {MeasureDataHeader.MeasurermentType1, false},
                {MeasureDataHeader.MeasurermentType2, false},
                {MeasureDataHeader.MeasurementMethod, false},
                {MeasureDataHeader.DeviceMeasurementTimes, false},
                {MeasureDataHeader.SicknessFatigueAndLackOfSleep, false},
                {MeasureDataHeader.DailyCheck, false},
                {MeasureDataHeader.Instructions, false},
                {MeasureDataHeader.OtherInfomation, false},
                {MeasureDataHeader.TrafficAndRoadConditions, false},
                {MeasureDataHeader.NotificationToAlternateDriver, false}
            };

            // Replaces the empty map from the field initializer, so each call hands back its own
            // dictionary, which callers may edit without touching another setting.
            setting.EnableHeaderColumns = headers;

            return setting;
        }
    }
}
