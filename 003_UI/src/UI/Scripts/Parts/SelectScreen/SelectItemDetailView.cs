/*
 * Binds an item detail panel to a view model's streams. The name and description are written as
 * text, the count is formatted as "×n", and the thumbnail is loaded from the resource ID.
 * Subscriptions end with this component through AddTo.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.SelectScreen;

namespace UI.Scripts.Parts.SelectScreen
{
    public class SelectItemDetailView : MonoBehaviour
    {
        /// <summary>
        /// A count of 7 is shown as "×7".
        /// </summary>
        const string ACQUISITION_NUMBER_FORMAT = "×{0}";

        [SerializeField]
        Image _commonItemThumbnail_Up;
        [SerializeField]
        Text _itemDescriptionText;
        [SerializeField]
        Text _itemNameText;
        [SerializeField]
        Text _itemAcquisitionNumberText;

        public void Bind(ISelectItemDetailViewModel viewmodel)
        {
            viewmodel.Name
                .SubscribeToText(_itemNameText)
                .AddTo(this);

            viewmodel.Description
                .SubscribeToText(_itemDescriptionText)
                .AddTo(this);

            viewmodel.AcquisitionNumber
                .SubscribeToText(_itemAcquisitionNumberText, num => String.Format(ACQUISITION_NUMBER_FORMAT, num))
                .AddTo(this);

            // The loader maps the emitted resource ID to the thumbnail sprite.
            viewmodel.ResourceID
                .SubscribeToImage(_commonItemThumbnail_Up, CommonItemThumnailLoader.Load)
                .AddTo(this);
        }
    }
}
