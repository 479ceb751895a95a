/*
 * Represents one guild emblem in the picker with two flags: settled for the emblem set on the
 * guild and selected for the highlighted one. Both start true only when this emblem's ID equals
 * the ID of the emblem passed as the current one. A tap only emits this view model; the list that
 * owns it then calls Select and Deselect, and the detail view model calls IconReset and IconSet
 * when saving.
 */
using UI.Scripts.Interfaces.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildIcon
{
    using GuildIcon = Program.Scripts.Domains.Guild.GuildIcon.GuildIcon;

    public class SelectedGuildIconViewModel : ISelectedGuildIconViewModel
    {
        private readonly GuildIcon _guildIcon;

        private readonly GuildIcon _selectedGuildIcon;

        private readonly IReactiveProperty<bool> _isSettled = new ReactiveProperty<bool>(false);

        private readonly IReactiveProperty<bool> _isSelected = new ReactiveProperty<bool>(false);

        /// <summary>
        /// Emits this instance on each tap; it does not change any flag itself.
        /// </summary>
        private Subject<ISelectedGuildIconViewModel> _selectObservable = new Subject<ISelectedGuildIconViewModel>();
        
        public SelectedGuildIconViewModel(GuildIcon guildIcon, GuildIcon selectedGuildIcon)
        {
            _guildIcon = guildIcon;
            _selectedGuildIcon = selectedGuildIcon;
            
            Initialize();
        }

        /// <summary>
        /// Compares the emblem with itself, so both flags start true.
        /// </summary>
        public SelectedGuildIconViewModel(GuildIcon selectedGuildIcon) : this(selectedGuildIcon, selectedGuildIcon)
        {
        }
        
        private void Initialize()
        {
            // Matched by ID, not by reference, so a different GuildIcon object with the same ID
            // still counts as the current one.
            _isSettled.Value = (_guildIcon.ID == _selectedGuildIcon.ID);
            _isSelected.Value = (_guildIcon.ID == _selectedGuildIcon.ID);
        }

        public IReadOnlyReactiveProperty<bool> IsSettled => _isSettled;
        
        public IReadOnlyReactiveProperty<bool> IsSelected => _isSelected;
        
        public bool IsNew => _guildIcon.IsNew;

        public string GuildIconID => _guildIcon.ResourceID;

        public GuildIcon GuildIcon => _guildIcon;

        public IObservable<ISelectedGuildIconViewModel> SelectObservable => _selectObservable;

        public void OnClick()
        {
            _selectObservable.OnNext(this);
        }
        
        public void Deselect()
        {
            _isSelected.Value = false;
        }
        
        public void Select()
        {
            _isSelected.Value = true;
        }

        /// <summary>
        /// Only changes the settled flag; the selected flag is left as it is.
        /// </summary>
        public void IconReset()
        {
            _isSettled.Value = false;
        }

        public void IconSet()
        {
            _isSettled.Value = true;
        }
    }
}
