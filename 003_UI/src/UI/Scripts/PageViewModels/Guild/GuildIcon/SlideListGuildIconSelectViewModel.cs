/*
 * Builds the list of emblem view models for the picker and keeps exactly one of them highlighted
 * after each tap. It makes one item per normal-list emblem, each compared with the current emblem,
 * and merges their tap streams into one. For each tap it first forwards the tapped item to its own
 * SelectObservable, then deselects every item and selects the tapped one.
 */
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Guild.GuildIcon;
using UI.Scripts.Interfaces.Guild;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildIcon
{
    using GuildIcon = Program.Scripts.Domains.Guild.GuildIcon.GuildIcon;

    public class SlideListGuildIconSelectViewModel : ISlideListGuildIconSelectViewModel
    {
        private readonly GuildIconList _guildIconList;

        private readonly Subject<ISelectedGuildIconViewModel> _selectObservable = new Subject<ISelectedGuildIconViewModel>();

        private readonly GuildIcon _selectedGuildIcon;

        public SlideListGuildIconSelectViewModel(GuildIconList guildIconList, GuildIcon selectedGuildIcon)
        {
            _guildIconList = guildIconList;
            _selectedGuildIcon = selectedGuildIcon;

            Initialize();
        }

        public List<ISelectedGuildIconViewModel> GuildIconList { get; private set; }

        public IObservable<ISelectedGuildIconViewModel> SelectObservable => _selectObservable;

        private void Initialize()
        {
            // Only normal-list emblems become items, so an emblem found only in the full list
            // never appears here.
            GuildIconList = _guildIconList.GetNormalList().Select(
                guildIcon => new SelectedGuildIconViewModel(guildIcon, _selectedGuildIcon)).Cast<ISelectedGuildIconViewModel>().ToList();

            // Merges every item's tap stream, so a tap on any item reaches the single handler
            // below.
            Observable.Merge(GuildIconList.Select(guildIconViewModel => guildIconViewModel.SelectObservable)).Subscribe(
                selectedGuildIconViewModel =>
                {
                    // Subscribers see the tap before the highlight changes, because the forward
                    // comes before SelectGuildIcon.
                    _selectObservable.OnNext(selectedGuildIconViewModel);
                    SelectGuildIcon(selectedGuildIconViewModel);
                });
            
        }

        /// <summary>
        /// Deselects all items and then selects one, e.g. with three items and the second tapped,
        /// the second ends up as the only selected one.
        /// </summary>
        private void SelectGuildIcon(ISelectedGuildIconViewModel selectedGuildIconViewModel)
        {
            GuildIconList.ForEach(guildIconViewModel => { guildIconViewModel.Deselect(); });
            selectedGuildIconViewModel.Select();
        }
    }
}
