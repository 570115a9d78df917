using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Galralio.Core.Extensions;
using Galralio.Core.Navigation.Parameters;
using Galralio.Core.Navigation.Results;
using Galralio.Core.ViewModels.Base;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;

namespace Galralio.Core.ViewModels.Common
{
    /// <summary>
    /// Editor of a free-text note limited to a maximum length; saving returns the note as the
    /// result, cancelling closes with no result.
    /// </summary>
    public class NotePageViewModel : BasePageViewModel<NotePageNavigationParameter, NavigationResult<string>>
    {
        private int _maxLength;

        public NotePageViewModel()
        {
            SaveCommand = this.CreateCommandFromTask(SaveAsync);

            // The editor itself has no limit, so text beyond the maximum is cut here and the
            // counter follows every change.
            this.WhenAnyValue(vm => vm.Note)
                .Subscribe(note =>
                {
                    if (_maxLength > 0 && note?.Length > _maxLength)
                    {
                        Note = note.Substring(0, _maxLength);
                        return;
                    }

                    NoteLengthString = (note?.Length ?? 0).ToString();
                })
                .DisposeWith(SubscriptionDisposables);
        }

        public ICommand SaveCommand { get; }

        [Reactive]
        public string Note { get; set; }

        [Reactive]
        public string NoteLengthString { get; private set; }

        [Reactive]
        public string MaxLengthString { get; private set; }

        public string SaveButtonTitle => "Сохранить";

        public override void Prepare(NotePageNavigationParameter parameter)
        {
            _maxLength = parameter.MaxLength;
            MaxLengthString = parameter.MaxLength.ToString();
            Note = parameter.Note;
        }

        private Task SaveAsync()
        {
            // An empty note is returned as null, so clearing the text removes the note.
            var note = string.IsNullOrWhiteSpace(Note) ? null : Note.Trim();
            SetResult(new NavigationResult<string>(note));

            return ForceCloseAsync();
        }
    }
}
