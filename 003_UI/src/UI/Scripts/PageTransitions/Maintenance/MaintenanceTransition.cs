/*
 * Page transition for the maintenance screen: LoadAsync only raises and clears the loading flag
 * around one frame, and BindLoadedModels builds a MaintenanceViewModel from the platform's game
 * type and binds it to the MaintenanceView.
 */
using System.Collections;
using UI.Scripts.Page;
using UI.Scripts.PageViewModels.Maintenance;
using UI.Scripts.Parts;
using UI.Scripts.UIEnum;

namespace UI.Scripts.PageTransitions.Maintenance
{
	public class MaintenanceTransition : PageTransition
	{
		public override IEnumerator LoadAsync()
		{
			
			_loading.Value = true;
			yield return null;
			_loading.Value = false;
		}
		
		public override void BindLoadedModels()
		{
			var view = PageInstance.GetComponent<MaintenanceView>();
			var gameType = ConfigProvider.Platform.GetGameType();
			var viewModel = new MaintenanceViewModel(gameType);
			view.Bind(viewModel);
		}
	}
}
