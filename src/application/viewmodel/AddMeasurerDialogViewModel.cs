/*
 * Backs the dialog that registers a new measurer. The form writes the public fields, calls
 * validate, and on a null result executes save, which creates the measurer in the current project
 * through the repository. Success is reported through OnSaveCompleted with the stored values, and
 * any exception's message is pushed on error instead of being thrown.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using Reactive.Bindings;
using Reactive.Bindings.Extensions;
using System;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace ZALNODOR.src.application.viewmodel
{
    internal class AddMeasurerDialogViewModel : IDisposable
    {

        private MeasurerRepository _repository = null;
        public readonly ReactiveCommand save;
        public readonly Subject<string> error;

        public delegate void OnSaveCompletedDelegate(string id, string name, string romaName, string carNumber, string callerName);
        public OnSaveCompletedDelegate OnSaveCompleted = null;

        private readonly CompositeDisposable Disposable = new CompositeDisposable();

        public AddMeasurerDialogViewModel(MeasurerRepository repository)
        {
            this.save = new ReactiveCommand().AddTo(Disposable);
            this.error = new Subject<string>().AddTo(Disposable);
            this._repository = repository;

            // save does not run validate itself, so callers must validate first. With no open
            // project, the CurrentProject dereference throws inside the try and its message goes
            // to error.
            save.Subscribe(async callback => {
                try
                {
                    await this._repository.CreateAsync(id, ApplicationPersistant.Instance.CurrentProject.Id, name, romaName, carNumber, callerName);
                    OnSaveCompleted?.Invoke(id, name, romaName, carNumber, callerName);
                }
                catch (Exception e)
                {
                    error.OnNext(e.Message);
                }
            });
        }

        public string id;
        public string name;
        public string romaName;
        public string carNumber;
        public string callerName;

        /// <summary>
        /// Returns null when every check passes, or else the first failing message, checking
        /// project, id, name, roma name, car number and caller name in that order. It may rewrite
        /// id, so it must run before save.
        /// </summary>
        public string validate()
        {
            if (ApplicationPersistant.Instance.CurrentProject is null) return "プロジェクトが開かれていません。";
            string valid = Measurer.ValidateId(id);
            if (valid != null) return valid;
            // ValidateId lets letters through, so a non-numeric id is rejected here. A shorter id
            // is zero-padded to 8 digits, so 123 becomes 00000123.
            if (!int.TryParse(id, out var n)) return "IDは半角数字で入力してください。";
            if (id.Length != 8) id = string.Format("{0:00000000}", n);
            valid = Measurer.ValidateName(name);
            if (valid != null) return valid;
            valid = Measurer.ValidateRomaName(romaName);
            if (valid != null) return valid;
            valid = Measurer.ValidateCarNumber(carNumber);
            if (valid != null) return valid;
            valid = Measurer.ValidateOperatorName(callerName);
            if (valid != null) return valid;
            return null;
        }

        /// <summary>
        /// Disposes save and error, which were added to this composite in the constructor.
        /// </summary>
        public void Dispose()
        {
            this.Disposable.Dispose();
        }
    }
}
