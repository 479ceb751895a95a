/*
 * Shows the library menu. Bind stores the view model in a reactive property. Once Start has
 * subscribed and a non-null value is present, Initialize binds the category plate to that view
 * model and shows the chat button and footer. It also routes the character, equipment and
 * world-note buttons to their view-model handlers. Start additionally plays the my-page BGM when a
 * clip loads.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Library;
using UI.Scripts.Parts.Common;
using UI.Scripts.Sound;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Page
{
    // ライブラリメインView
    public class LibraryMainView : MonoBehaviour
    {
        [SerializeField, Tooltip("カテゴリープレートNode")]
        private NodeFactory _categoryPlateNode;

        [SerializeField, Tooltip("チャットボタンNode")]
        private NodeFactory _chatButtonNode;

        [SerializeField, Tooltip("キャラクター図鑑ボタン")]
        private Button _characterLibraryButton;

        [SerializeField, Tooltip("装備品図鑑ボタン")]
        private Button _equipmentLibraryButton;

        [SerializeField, Tooltip("世界観用語集ボタン")]
        private Button _worldNoteButton;

        [SerializeField, Tooltip("フッターANode")]
        private NodeFactory _footerANode;
 
        /// <summary>
        /// A ReactiveProperty hands its current value to new subscribers, so Bind may run before or
        /// after Start.
        /// </summary>
        private readonly ReactiveProperty<ILibraryMainViewModel> _viewModel
            = new ReactiveProperty<ILibraryMainViewModel>();
        
        public void Bind(ILibraryMainViewModel viewModel)
        {
            _viewModel.Value = viewModel;
        }

        /// <summary>
        /// The whole view model is passed to the category plate. Click subscriptions made here last
        /// until this object is destroyed, so each further non-null Bind adds another set.
        /// </summary>
        private void Initialize(ILibraryMainViewModel viewModel)
        {
            // カテゴリープレートの生成
            _categoryPlateNode.Instance.GetComponent<CategoryPlateView>().Bind(viewModel);

            _chatButtonNode.Instance.SetActive(true);
            _characterLibraryButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickCharacterLibrary();
                })
                .AddTo(this);

            _equipmentLibraryButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    viewModel.OnClickEquipmentLibrary();
                })
                .AddTo(this);

            _worldNoteButton
                .OnClickAsObservable()
                .Subscribe(_ =>
                {
                    // The world-note button calls OnClickWordLibrary.
                    viewModel.OnClickWordLibrary();
                })
                .AddTo(this);

            // フッターの生成
            _footerANode.Instance.SetActive(true);  
        }
        
        /// <summary>
        /// Null clips from the loader are skipped, so in that case no music plays.
        /// </summary>
        private void Start()
        {
            // ViewModelがnullでなくなったら中身を生成
            _viewModel
                .Where(x => x != null)
                .Subscribe(Initialize)
                .AddTo(this);
            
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
