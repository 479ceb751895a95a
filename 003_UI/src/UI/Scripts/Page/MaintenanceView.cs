/*
 * Shows the general-edition or R18-edition fixed background image, whichever matches the view
 * model's GameType, and hides the other; any other game type leaves both hidden.
 */
using UI.Scripts.Interfaces.Maintenance;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    public class MaintenanceView : MonoBehaviour
    {
        [SerializeField, Header("一般版固定画像")]
        private Image _backgroundImage;

        [SerializeField, Header("R18版固定画像")]
        private Image _backgroundImageR18;

        public void Bind(IMaintenanceViewModel viewModel)
        {
            _backgroundImage.gameObject.SetActive(viewModel.GameType == UIEnum.GameType.Normal);
            _backgroundImageR18.gameObject.SetActive(viewModel.GameType == UIEnum.GameType.R18);
        }
    }
}
