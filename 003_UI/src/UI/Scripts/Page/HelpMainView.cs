/*
 * Builds the help page without a view model. Bind titles the category plate with a fixed help
 * label and instantiates every prefab in the help item list under the item parent. Each new item
 * is bound to a 1-based number and to the shared description parent. Start plays the my-page BGM
 * and skips a null clip.
 */
using System.Collections.Generic;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.PageViewModels.Common;
using UI.Scripts.Parts;
using UI.Scripts.Parts.Common;
using UI.Scripts.Parts.Help;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;

namespace UI.Scripts.Page
{
    // ヘルプメインView
    public class HelpMainView : MonoBehaviour
    {
        /// <summary>
        /// Fixed title passed to a new CategoryPlateViewModel in Bind.
        /// </summary>
        private const string CATEGORY_PLATE_NAME = "ヘルプ";

        [SerializeField, Header("カテゴリープレートのNode")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Header("フッターのNode")]
        private NodeFactory _footerAViewNode;

        [SerializeField, Header("ヘルプ項目のNode")]
        private GameObject _helpItemPartsNode;
        
        /// <summary>
        /// Each prefab must carry a HelpItemView, and its position in this list decides the number
        /// passed to it.
        /// </summary>
        [SerializeField, Header("ヘルプ項目のプレハブ")]
        private List<GameObject> _helpItemList;

        [SerializeField, Header("ヘルプ項目説明のNode")]
        private GameObject _helpItemDescriptionPartsNode;
        
        [SerializeField, Header("ヘルプ項目説明のプレハブ")]
        private GameObject _helpItemDescription;

        public void Bind()
        {
            // カテゴリープレート設定
            ICategoryPlateViewModel categoryPlateViewModel = new CategoryPlateViewModel(CATEGORY_PLATE_NAME);
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(categoryPlateViewModel);

            // フッター設定
            _footerAViewNode.Instance.GetComponent<FooterAView>();
            
            // ヘルプ項目作成            
            _helpItemList.ForEach(helpItem =>
                                  {
                                      // Passing false keeps the prefab's local position, rotation
                                      // and scale under the parent instead of its world values.
                                      GameObject instance = Instantiate(helpItem, _helpItemPartsNode.transform, false);
                                      HelpItemView helpItemView = instance.gameObject.GetComponent<HelpItemView>();
                                      // IndexOf returns the first match, so three distinct prefabs
                                      // are numbered 1, 2 and 3. A prefab listed twice gets the
                                      // number of its first position both times.
                                      int index = _helpItemList.IndexOf(helpItem) + 1;
                                      helpItemView.Bind(index, _helpItemDescriptionPartsNode);
                                  });
        }
        
        /// <summary>
        /// Plays the my-page BGM once it has loaded; a null clip is skipped.
        /// </summary>
        private void Start()
        {
            // BGM再生
            BgmSoundLoader.LoadMyPage()
                .Subscribe(audioClip =>
                           {
                               if (audioClip == null)
                               {
                                   return;
                               }
                                     
                               Debug.Log(audioClip);
                               SoundPlayer.Instance.PlayBgm(audioClip);       
                           })
                .AddTo(this);    
        }
    }
}
