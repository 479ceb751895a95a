/*
 * Drives the guild emblem picker: it picks which emblem starts selected, keeps the current
 * selection in a reactive property, and saves the chosen emblem to the guild. The slide list view
 * model raises selection events, which replace the selected view model here. Saving changes the
 * guild, updates the settled flags, and sends the guild update; on success it raises
 * ShowSetIconPopup, and on failure it shows an error popup. Leaving through the popup button or
 * BeforeClose clears the "new" marks on all emblems if any are set.
 */
using System.Linq;
using Program.Scripts.Components.Guild;
using Program.Scripts.Components.Guild.Icon;
using Program.Scripts.Domains.Guild;
using Program.Scripts.Domains.Guild.GuildIcon;
using Program.Scripts.Exceptions;
using UI.Scripts.Interfaces.Guild;
using UI.Scripts.PageTransitions;
using UI.Scripts.PageTransitions.BulkDownload;
using UI.Scripts.Popup;
using UI.Scripts.Route;
using UniRx;

namespace UI.Scripts.PageViewModels.Guild.GuildIcon
{
    using GuildIcon = Program.Scripts.Domains.Guild.GuildIcon.GuildIcon;

    public class GuildIconDetailViewModel : IGuildIconDetailViewModel
    {
        /// <summary>
        /// Fires only after the guild update succeeds, for the view to show its confirmation popup.
        /// </summary>
        private readonly Subject<Unit> _showSetIconPopup = new Subject<Unit>();

        private readonly IReactiveProperty<ISelectedGuildIconViewModel> _selectedGuildIcon
            = new ReactiveProperty<ISelectedGuildIconViewModel>();

        /// <summary>
        /// Supplied by the caller and notified after the server has accepted the read marks.
        /// </summary>
        private readonly IObserver<Unit> _markGuildIconAsReadObserver;

        private ISlideListGuildIconSelectViewModel _slideListView;

        private IGuild _guild;

        private GuildIconList _guildIconList;

        public GuildIconDetailViewModel(IGuild guild, GuildIconList guildIconList, IObserver<Unit> markGuildIconAsReadObserver)
        {
            _markGuildIconAsReadObserver = markGuildIconAsReadObserver;   
            _guild = guild;
            _guildIconList = guildIconList;
            Initialize();
        }

        public ISlideListGuildIconSelectViewModel SlideListView => _slideListView;

        public IReadOnlyReactiveProperty<ISelectedGuildIconViewModel> SelectedGuildIcon => _selectedGuildIcon;
        
        public IObservable<Unit> ShowSetIconPopup => _showSetIconPopup;

        /// <summary>
        /// Does nothing when no emblem is new, so no request is sent on every close.
        /// </summary>
        private void MarkGuildIconAsRead()
        {
            if (_guildIconList.GetAllIconList().Any((d) => d.IsNew) == false)
            {
                return;
            }

            // Flags are cleared locally before the request, so the local list reads as "all read"
            // even while the request is pending.
            _guildIconList.MarkAllAsRead();
            var observableIconList = GuildIconComponent.Instance.MarkGuildIconAsRead(_guild.ID, _guildIconList);
            observableIconList.Subscribe(_ =>
                                         {
                                             _markGuildIconAsReadObserver.OnNext(Unit.Default);
                                         });
        }

        private void Initialize()
        {
            // The current emblem is looked up among the normal icons, then among all icons; if
            // none matches, the first normal icon is used.
            GuildIcon guildIcon =
                _guildIconList.GetNormalList().Find(_guildIcon => _guild.IconID == _guildIcon.ID)
                ?? _guildIconList.GetAllIconList().FirstOrDefault(_guildIcon => _guild.IconID == _guildIcon.ID)
                ?? _guildIconList.GetNormalList().FirstOrDefault();
            // The list receives the same starting emblem, so its items start with matching settled
            // and selected flags.
            _slideListView = new SlideListGuildIconSelectViewModel(_guildIconList, guildIcon);
            
            // Made with the one-argument constructor, so this starting view model is both settled
            // and selected.
            var selectedGuildIconViewModel = new SelectedGuildIconViewModel(guildIcon);
            _selectedGuildIcon.Value = selectedGuildIconViewModel;
            
            // Each list tap replaces the selected view model, which later calls read as the emblem
            // to save.
            _slideListView.SelectObservable
                .Subscribe(UpdateGuildIconView);
        }

        private void UpdateGuildIconView(ISelectedGuildIconViewModel selectedGuildIconViewModel)
        {
            _selectedGuildIcon.Value = selectedGuildIconViewModel;
        }

        public void OnClickPopupButton()
        {
            MarkGuildIconAsRead();
            var transition = PopupController.Instance.GetTransition<GuildAdminTransition>();
            // Marks emblems as read before leaving, then closes popups back to the guild admin
            // page.
            PopupController.Instance.CloseImmediateUntilSelectedPage(transition);
        }

        public void BeforeClose()
        {
            MarkGuildIconAsRead();
        }

        /// <summary>
        /// Saves whichever view model is selected now, from a list tap or, if none happened, the
        /// starting one.
        /// </summary>
        public void OnClickDeterminationButton()
        {
            // Changes the local guild first, because UpdateGuild sends that guild object.
            _guild.ChangeIcon(_selectedGuildIcon.Value.GuildIcon.ID);
            // Clears the settled flag on every list item before marking the current selection as
            // settled.
            _slideListView.GuildIconList.ForEach((viewModel) => viewModel.IconReset());
            _selectedGuildIcon.Value.IconSet();

            // Both callbacks end the loading indicator, so it is cleared on success and on
            // failure.
            LoadingShortTransition.StartLoading(true);
            GuildComponent.Instance.UpdateGuild(_guild)
                .StartAsCoroutine(
                    guild =>
                    {
                        LoadingShortTransition.EndLoading();
                        _showSetIconPopup.OnNext(Unit.Default);
                    },
                    ex =>
                    {
                        LoadingShortTransition.EndLoading();
                        ErrorPopupController.ShowErrorPopup(new GuildOperationException(ex));
                    }
                );
        }
    }
}
