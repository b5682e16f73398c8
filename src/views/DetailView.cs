using System;
using System.Reactive.Subjects;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// 選択した測定データの詳細を表示する
    /// </summary>
    public partial class DetailView : UserControl
    {
        public DetailViewModel ViewModel { get; } = new DetailViewModel();

        public DetailView()
        {
            InitializeComponent();

            Bind(ViewModel.Judge, lb_judge);
            Bind(ViewModel.AlcoholValue, lb_alcohol);
            Bind(ViewModel.MeasureDate, lb_date);
            Bind(ViewModel.MeasureTime, lb_time);
            Bind(ViewModel.CarNumber, lb_car_number);
            Bind(ViewModel.MeasurerId, lb_measurer_id);
            Bind(ViewModel.MeasurerName, lb_name);
            Bind(ViewModel.MailAddress, lb_mail);
            Bind(ViewModel.Location, lb_location);
            ViewModel.Picture.Subscribe(img => OnUiThread(() => pictureBox.Image = img));
        }

        private void Bind(Subject<string> subject, Label label)
        {
            subject.Subscribe(v => OnUiThread(() => label.Text = v));
        }

        private void OnUiThread(Action action)
        {
            if (InvokeRequired)
            {
                Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
