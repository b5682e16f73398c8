/*
 * Turns one MeasureData record into display strings and an image, pushing each onto its own Rx
 * subject so a view can subscribe field by field. SetModel is the only entry point, and passing
 * null resets every field to dashes, empty text or the default picture. All subjects share one
 * CompositeDisposable, and a Subject throws if OnNext is called after disposal, so SetModel must
 * not run after Dispose.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.db;
using Reactive.Bindings.Extensions;

namespace ZALNODOR.src.application.viewmodel
{
    public class DetailViewModel : INotifyPropertyChanged, IDisposable
    {

        /// <summary>
        /// Owns every subject made in the constructor so Dispose releases them together.
        /// </summary>
        private CompositeDisposable Disposables = new CompositeDisposable();
        public Subject<string> Judge;
        public Subject<string> AlcoholValue;
        public Subject<string> MeasureDate;
        public Subject<string> MeasureTime;
        public Subject<string> CarNumber;
        public Subject<string> MeasurerId;
        public Subject<string> MeasurerName;
        public Subject<string> MailAddress;
        public Subject<string> Location;
        public Subject<Image> Picture;

        public event PropertyChangedEventHandler PropertyChanged;

        public DetailViewModel()
        {
            Judge = new Subject<string>().AddTo(Disposables);
            AlcoholValue = new Subject<string>().AddTo(Disposables);
            MeasureDate = new Subject<string>().AddTo(Disposables);
            MeasureTime = new Subject<string>().AddTo(Disposables);
            CarNumber = new Subject<string>().AddTo(Disposables);
            MeasurerId = new Subject<string>().AddTo(Disposables);
            MeasurerName = new Subject<string>().AddTo(Disposables);
            MailAddress = new Subject<string>().AddTo(Disposables);
            Location = new Subject<string>().AddTo(Disposables);
            Picture = new Subject<Image>().AddTo(Disposables);
        }

        public void Dispose()
        {
            Disposables.Dispose();
        }

        /// <summary>
        /// Subjects keep no last value, so a view must subscribe before this runs or it misses the
        /// update. Picture comes last, after the await, so the text fields show before the image
        /// loads.
        /// </summary>
        public async Task SetModel(MeasureData data)
        {
            Judge.OnNext(data == null ? "--" : data.HasAlcoholReaction ? "NG" : "OK");
            // An error record shows "--" here while Judge still shows OK or NG. A value of 0.1
            // renders as "0.10" followed by the unit text.
            AlcoholValue.OnNext(data == null || data.isError ? "--" : $"{data.AlcoholValue:0.00}{data.Unit.UnitString()}");
            MeasureDate.OnNext(data == null ? "----年--月--日" : $"{data.MeasureDate:yyyy年MM月dd日}");
            MeasureTime.OnNext(data == null ? "--:--:--" : $"{data.MeasureDate:HH:mm:ss}");
            CarNumber.OnNext(data == null ? "" : data.VehicleNumber);
            MeasurerId.OnNext(data == null ? "" : data.MeasurerId);
            MeasurerName.OnNext(data == null ? "" : data.MeasurerName);
            MailAddress.OnNext(data == null ? "" : data.SenderMailAddress);
            // Records without a location show empty text rather than a placeholder.
            Location.OnNext(data == null || !data.Location.HasValue ? "" : $"{data.Location.Value.Latitude}, {data.Location.Value.Longitude}");
            Picture.OnNext(data == null ? DiskPictureRepository.GetDefault() : await data.LoadPicture());
        }
    }
}
