/*
 * Models one breath-alcohol reading and builds it from one of two inputs: a compact device string
 * parsed by FromString, or a JSON mail body parsed by FromMail. Merge copies the device-side
 * values of one reading onto a clone of another and keeps the measurer and record details of the
 * first. ViewString and ViewStringForPrint turn the reading into cell text for each
 * MeasureDataHeader column. The picture for a reading is stored under the open project's folder,
 * found by measurer id and measurement time, and equality treats readings from the same measurer
 * within about four seconds as the same.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using ZALNODOR.src.application;
using ZALNODOR.src.infrastructure.log;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.exception;

namespace ZALNODOR.src.domain.entity
{
    public class MeasureData
    {
        private const string ValueFormat = "[0-9]{12}I[0-9]{8}D[0-9]{3}U(0|1|2|3|4|5)C[0-9]{4}F[0-9]{4}X(0|1)";
        private static char[] _splitChars = new char[] { 'I', 'D', 'U', 'C', 'F', 'X' };
        /// <summary>
        /// Cached ja-JP culture built on first use. TwoDigitYearMax of 2099 makes every two-digit
        /// year parsed in FromString land in 2000 to 2099.
        /// </summary>
        private static CultureInfo _culture;
        private static CultureInfo Culture
        {
            get
            {
                if (_culture != null) return _culture;
                _culture = new CultureInfo("ja-JP");
                _culture.Calendar.TwoDigitYearMax = 2099;
                return _culture;
            }
        }

        /// <summary>
        /// True when AlcoholValue times 100 lies from 888 up to but not including 889, such as the
        /// 8.88 that FromString gives for the digits 888. ViewString then shows "--" instead of a
        /// judgement or a value.
        /// </summary>
        public bool isError => Math.Floor((this.AlcoholValue * 100) - 888.00f) == 0;


        /// <summary>
        /// Only the id and the date are set here; every other field keeps its default until an
        /// object initializer or a caller fills it.
        /// </summary>
        public MeasureData(
            string id,
            DateTime measureDate
        )
        {
            this.MeasurerId = id;
            this.MeasureDate = measureDate;
        }

     

        /// <summary>
        /// 測定日時
        /// </summary>
        public DateTime MeasureDate;
        /// <summary>
        /// アルコール値
        /// </summary>
        public float AlcoholValue;
        /// <summary>
        /// 測定単位
        /// </summary>
        public AlcoholUnit Unit;
        /// <summary>
        /// 測定回数
        /// </summary>
        public int MeasureCount;
        /// <summary>
        /// 測定者ID
        /// </summary>
        public string MeasurerId;
        /// <summary>
        /// 測定者名
        /// </summary>
        public string MeasurerName;
        /// <summary>
        /// 測定者名（ローマ字）
        /// </summary>
        public string MeasurerRomaName;
        /// <summary>
        /// 車両番号
        /// </summary>
        public string VehicleNumber;
        /// <summary>
        /// 点呼執行機名
        /// </summary>
        public string OperatorName;
        /// <summary>
        /// 測定種類
        /// </summary>
        public MeasureTiming MeasureType;
        /// <summary>
        /// 測定方法
        /// </summary>
        public MeasuringMethod Method;
        /// <summary>
        /// 測定回数
        /// </summary>
        public int MeasurementCount;
        /// <summary>
        /// 疫病、睡眠不足の有無
        /// 1:なし 2:有り
        /// </summary>
        public int SicknessFatigueAndLackOfSleep;
        /// <summary>
        /// 日常次点の有無
        /// 1:あり 2:なし
        /// </summary>
        public int DailyCheck;
        /// <summary>
        /// 指示事項
        /// </summary>
        public string Instructions;
        /// <summary>
        /// その他情報
        /// </summary>
        public string OtherInformation;
        /// <summary>
        /// 自動車道路および運行の状況
        /// </summary>
        public string TrafficAndRoadConditions;
        /// <summary>
        /// 交代運転者への通告
        /// </summary>
        public string NotificationToSubstitute;

        /// <summary>
        /// 測定場所
        /// </summary>
        public Location? Location;
        /// <summary>
        /// メンテナンスが必要
        /// </summary>
        public bool IsNeedMaintenance;
        /// <summary>
        /// 警告アラート
        /// </summary>
        public bool IsNeedAlert;

        /// <summary>
        /// 写真
        /// </summary>
        private byte[] _picture = null;

        /// <summary>
        /// The bytes given here take priority over the disk file in LoadPicture.
        /// </summary>
        public void SetPicture(byte[] bytes)
        {
            this._picture = bytes;
        }

        /// <summary>
        /// This throws ProjectNotOpenedException when no project is open, so it is never null or
        /// empty while a project is open. The "HH" in the file name is the 24-hour clock.
        /// </summary>
        public string PicturePath
        {
            get
            {
                if (ApplicationPersistant.Instance.CurrentProject == null) throw new ProjectNotOpenedException();

                // The folder is the user's personal (Documents) folder, then ZALNODOR, the project
                // id and the measurer id. Project 5 and measurer 00000123 give the nested folders
                // ZALNODOR, 5 and 00000123.
                var folderPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    "ZALNODOR", 
                    ApplicationPersistant.Instance.CurrentProject.Id.ToString(),
                    this.MeasurerId);
                var filename = this.MeasureDate.ToString("yyyyMMddHHmmss") + ".jpeg";

                return Path.Combine(folderPath, filename);
            }
        }

        /// <summary>
        /// 写真のロード
        /// </summary>
        /// <returns></returns>
        public async Task<Image> LoadPicture()
        {
            // tempにユーザーが写真設定してたらロードせずそちらを使用する
            var converter = new ImageConverter();
            // Bytes from SetPicture or from an earlier disk read are used first. Any non-null
            // array passes, since Length is never negative.
            if (_picture != null)
            {
                if (_picture.Length >= 0)
                {
                    return (Image)converter.ConvertFrom(_picture);
                }
            }

            // With no project open, reading PicturePath here throws ProjectNotOpenedException,
            // which leaves this method.
            if (string.IsNullOrEmpty(this.PicturePath))
            {
                var image = DiskPictureRepository.GetDefault();
                return (Image)converter.ConvertFrom(image);
            }
            // The measurer's folder is created if missing, so loading a picture can create
            // directories.
            var folder = new DirectoryInfo(Path.GetDirectoryName(this.PicturePath));
            if (!folder.Exists)
            {
                folder.Create();
            }

            var file = new FileInfo(this.PicturePath);

            // Without a file, the built-in resource image is returned and nothing is cached in
            // _picture, so the disk is checked again on the next call.
            if (!file.Exists)
            {
                
                using (var resource = Properties.Resources.alcohol_pc_data_tab_03)
                using (var bitmap = new Bitmap(resource))
                using (var stream = new MemoryStream())
                {
                    // Encoding to PNG bytes first gives an Image that does not rely on the
                    // resource and bitmap disposed at the end of these using blocks.
                    bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    return (Image)converter.ConvertFrom(stream.ToArray());
                }
            }
            else
            {
                using (var stream = file.OpenRead())
                {
                    byte[] bytes = new byte[stream.Length];
                    // The array is cached before it is filled. ReadAsync fills this same array, so
                    // later calls reuse these bytes without touching the disk.
                    _picture = bytes;
                    await stream.ReadAsync(bytes, 0, (int)stream.Length);
                    return (Image)converter.ConvertFrom(bytes);
                }
            }
        }
        /// <summary>
        /// 送信元のメールアドレス
        /// </summary>
        public string SenderMailAddress = "";

        /* static function */

        /// <summary>
        /// 文字列から測定データへ
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static MeasureData FromString(string value)
        {
            if (Regex.IsMatch(value, MeasureData.ValueFormat) is false)
            {
                NornerenLog.Error("format is not supported. data -> " + value);
                throw new InvalidMeasureDataFormatException();
            }

            // For a D field of 015, fields[2] is "015" and AlcoholValue becomes 15 / 100 = 0.15.
            // fields[6], the X flag, sets both IsNeedMaintenance and IsNeedAlert.
            var fields = value.Split(MeasureData._splitChars);

            try
            {
                // fields[0] is read as yyMMddHHmmss and fields[1] is the id. Any parse failure is
                // logged and rethrown as InvalidMeasureDataFormatException, the same exception as
                // a pattern mismatch.
                return new MeasureData(fields[1], DateTime.ParseExact(fields[0], "yyMMddHHmmss", MeasureData.Culture))
                {
                    AlcoholValue = int.Parse(fields[2]) / 100f,
                    MeasurerId = fields[1],
                    Unit = (AlcoholUnit)Enum.ToObject(typeof(AlcoholUnit), int.Parse(fields[3])),
                    MeasureCount = int.Parse(fields[4]),
                    MeasurementCount = int.Parse(fields[5]),
                    IsNeedMaintenance = int.Parse(fields[6]) == 1,
                    IsNeedAlert = int.Parse(fields[6]) == 1,
                };
            }
            catch(Exception e)
            {
                NornerenLog.Error(e.Message);
                NornerenLog.Error(e.StackTrace);
                throw new InvalidMeasureDataFormatException();
            }
        }
        /// <summary>
        /// 送信元のメールアドレスとアルコールチェッカーから送られるメール本文からデータを作る
        /// </summary>
        /// <param name="senderAddress"></param>
        /// <param name="mailBody"></param>
        /// <returns></returns>
        public static MeasureData? FromMail(string senderAddress, string mailBody)
        {
            // Unlike FromString, any failure here returns null instead of throwing, whether it
            // comes from bad JSON, a missing object or an unparsable date.
            try
            {
                // The body is JSON in the MeasureMailContent shape. A SensorLifeType equal to
                // Over10000 sets both the maintenance and alert flags, and Location is a
                // "latitude,longitude" string that becomes a Location only when both halves parse
                // as double.
                var content = JsonConvert.DeserializeObject<MeasureMailContent>(mailBody);
                // The date must match yyyyMMdd HH:mm:ss exactly; a null provider means the current
                // culture is used.
                return new MeasureData(content.measurer.id, DateTime.ParseExact(content.date, "yyyyMMdd HH:mm:ss", null))
                {
                    AlcoholValue = content.alcohol.Value,
                    Unit = AlcoholUnitExtention.FromMailString(content.alcohol.Unit),
                    MeasureCount = content.measureCount,
                    IsNeedMaintenance = content.SensorLifeType.Equals("Over10000"),
                    IsNeedAlert = content.SensorLifeType.Equals("Over10000"),
                    SenderMailAddress = senderAddress,
                    Location = (content.Location != null &&
                                double.TryParse(content.Location.Split(',')[0], out var la) && 
                                double.TryParse(content.Location.Split(',')[1], out var ln))
                                ? new Location(la, ln) 
                                : null,
                    MeasurerId = content.measurer.id
                };
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        ///　値をマージして新しく測定データを作る
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public MeasureData Merge(MeasureData other)
        {
            // Shallow copy: every field of this, including reference fields such as the picture
            // bytes, starts out shared with the clone. Neither input is changed.
            var instance = (MeasureData)this.MemberwiseClone();
            // Only these device values come from other. The id, date, names, vehicle, operator,
            // type, method, MeasurementCount, checks and texts stay from this.
            instance.AlcoholValue = other.AlcoholValue;
            instance.Unit = other.Unit;
            instance.MeasureCount = other.MeasureCount;
            instance.IsNeedMaintenance = other.IsNeedMaintenance;
            instance.IsNeedAlert = other.IsNeedAlert;
            instance.SenderMailAddress = other.SenderMailAddress;
            instance.Location = other.Location;
            return instance;
        }

        /// <summary>
        /// Any value above zero counts as a reaction, so 0.00 shows OK and 0.01 shows NG in
        /// ViewString.
        /// </summary>
        public bool HasAlcoholReaction => this.AlcoholValue > 0;

        /// <summary>
        /// Returns the table cell text for a column. The mode columns give Japanese and English on
        /// two lines, and text fields come back as they are, which may be null.
        /// </summary>
        public string ViewString(MeasureDataHeader header)
        {
            switch (header)
            {
                // The error check comes first, so a reading flagged by isError shows "--" even
                // though its value is above zero.
                case MeasureDataHeader.AlcoholReaction:
                    if (isError) return "--";
                    return this.HasAlcoholReaction ? "NG" : "OK";
                case MeasureDataHeader.BreathAlcoholConcentration:
                    if (isError) return "--" + AlcoholUnitExtention.UnitString(this.Unit);
                    return this.AlcoholValue.ToString("F2") + AlcoholUnitExtention.UnitString(this.Unit);
                case MeasureDataHeader.SenderEmailAddress:
                    return this.SenderMailAddress;
                case MeasureDataHeader.MeasurementDate:
                    // en-US fixes the weekday in the date to English abbreviations such as Mon,
                    // whatever the current culture is.
                    var culture = System.Globalization.CultureInfo.GetCultureInfo("en-US");
                    return this.MeasureDate.ToString("yyyy/MM/dd(ddd)", culture);
                case MeasureDataHeader.MeasurementTime:
                    return this.MeasureDate.ToString("HH:mm:ss");
                case MeasureDataHeader.MeasurerId:
                    return this.MeasurerId;
                case MeasureDataHeader.MeasurerName:
                    return this.MeasurerName;
                case MeasureDataHeader.MeasurerRomaName:
                    return this.MeasurerRomaName;
                // Needs an open project, because CurrentProject is dereferenced directly here.
                case MeasureDataHeader.MeasurerPic:
                    // This repeats the PicturePath layout, including the 24-hour "HH", so both
                    // must change together. It returns an empty string when the file does not
                    // exist.
                    var folderPath = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        "ZALNODOR",
                        ApplicationPersistant.Instance.CurrentProject.Id.ToString(),
                        this.MeasurerId
                    );
                    var filename = this.MeasureDate.ToString("yyyyMMddHHmmss") + ".jpeg";
                    var fullPath = Path.Combine(folderPath, filename);
                    if (new FileInfo(fullPath).Exists is false) return "";
                    return fullPath;
                case MeasureDataHeader.MeasurermentLocation:
                    // Empty when Location is null.
                    return this.Location?.GoogleMapUrl ?? "";
                case MeasureDataHeader.VehicleNumber:
                    return this.VehicleNumber;
                // VerifierName and OperationManagerName both show OperatorName.
                case MeasureDataHeader.VerifierName:
                    return this.OperatorName;
                case MeasureDataHeader.OperationManagerName:
                    return this.OperatorName;
                // Both MeasurermentType columns come from the same MeasureType and differ only in
                // their labels. Any other value gives an empty cell.
                case MeasureDataHeader.MeasurermentType1:
                    if (this.MeasureType == MeasureTiming.BeforeDrive) return "乗務前\nBefore";
                    if (this.MeasureType == MeasureTiming.Driving) return "乗務途中\nDuring";
                    if (this.MeasureType == MeasureTiming.AfterDrive) return "乗務後\nAfter work";
                    else return "";
                case MeasureDataHeader.MeasurermentType2:
                    if (this.MeasureType == MeasureTiming.BeforeDrive) return "就業前\nBefore";
                    if (this.MeasureType == MeasureTiming.Driving) return "就業途中\nDuring";
                    if (this.MeasureType == MeasureTiming.AfterDrive) return "就業後\nAfter work";
                    else return "";
                case MeasureDataHeader.MeasurementMethod:
                    if (this.Method == MeasuringMethod.FaceToFace) return "対面\nFace-to-face";
                    if (this.Method == MeasuringMethod.Phone) return "電話\nTelephone";
                    if (this.Method == MeasuringMethod.Other) return "その他\nOther";
                    else return "";
                case MeasureDataHeader.DeviceMeasurementTimes:
                    return this.MeasureCount.ToString();
                // Only 2 shows NG; 1, 0 and any other value show OK, and DailyCheck below follows
                // the same rule.
                case MeasureDataHeader.SicknessFatigueAndLackOfSleep:
                    if (SicknessFatigueAndLackOfSleep == 1) return "OK";
                    else if (SicknessFatigueAndLackOfSleep == 2) return "NG";
                    else return "OK";
                case MeasureDataHeader.DailyCheck:
                    if (DailyCheck == 1) return "OK";
                    else if (DailyCheck == 2) return "NG";
                    else return "OK";
                case MeasureDataHeader.Instructions:
                    return Instructions;
                case MeasureDataHeader.OtherInfomation:
                    return OtherInformation;
                case MeasureDataHeader.TrafficAndRoadConditions:
                    return TrafficAndRoadConditions;
                case MeasureDataHeader.NotificationToAlternateDriver:
                    return NotificationToSubstitute;
                default: return "";
            }
        }

        /// <summary>
        /// Drops the English second line for the three mode columns and defers to ViewString for
        /// every other column.
        /// </summary>
        public string ViewStringForPrint(MeasureDataHeader header)
        {
            switch (header)
            {
                case MeasureDataHeader.MeasurermentType1:
                    if (this.MeasureType == MeasureTiming.BeforeDrive) return "乗務前";
                    if (this.MeasureType == MeasureTiming.Driving) return "乗務途中";
                    if (this.MeasureType == MeasureTiming.AfterDrive) return "乗務後";
                    else return "";
                case MeasureDataHeader.MeasurermentType2:
                    if (this.MeasureType == MeasureTiming.BeforeDrive) return "就業前";
                    if (this.MeasureType == MeasureTiming.Driving) return "就業途中";
                    if (this.MeasureType == MeasureTiming.AfterDrive) return "就業後";
                    else return "";
                case MeasureDataHeader.MeasurementMethod:
                    if (this.Method == MeasuringMethod.FaceToFace) return "対面";
                    if (this.Method == MeasuringMethod.Phone) return "電話";
                    if (this.Method == MeasuringMethod.Other) return "その他";
                    else return "";
                default:
                    return ViewString(header);
            }
        }

        /// <summary>
        /// Multi-line text with the date, id and device values. The "/" in the date format takes
        /// the current culture's date separator.
        /// </summary>
        public override string ToString()
        {
            return "Date:" + this.MeasureDate.ToString("yyyy/MM/dd HH:mm:ss") + "\n" +
                   "MeasurerID:" + this.MeasurerId + "\n" +
                   $"AlcoholValue: {this.AlcoholValue}\n" +
                   $"Unit: {this.Unit}\n" +
                   $"MeasureCount: {this.MeasureCount}\n" +
                   $"IsNeedMaintenance: {this.IsNeedMaintenance}";
        }

        /// <summary>
        /// Two readings are equal when they have the same measurer id and dates within 4.01 seconds
        /// of each other. This is not transitive: readings at 0, 4 and 8 seconds make the first
        /// equal the second and the second equal the third, but the first does not equal the third.
        /// The other reading's MeasurerId must not be null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as MeasureData;
            if (other is null) return false;
            var diff = this.MeasureDate - other.MeasureDate;
            return other.MeasurerId.Equals(this.MeasurerId) && Math.Abs(diff.TotalSeconds) <= 4.01;
        }

        /// <summary>
        /// The hash leaves out the time, so two readings that are equal within the 4-second window
        /// always have the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.MeasurerId.GetHashCode();
        }
    }

    /// <summary>
    /// Shape of the JSON mail body read by FromMail. Json.NET fills these public fields by name and
    /// ignores case by default.
    /// </summary>
    public class MeasureMailContent
    {
        public string date;
        public AlcoholmailContent alcohol;
        public MeasurerMailContent measurer;
        public int measureCount;
        public int detectAlcoholCount;
        public string SensorLifeType;
        public string Location;
    }

    public class AlcoholmailContent
    {
        public float Value;
        public string Unit;
    }

    public class MeasurerMailContent
    {
        public string id;
    }
}
