/*
 * A popup that shows a character's battle avatar. Initialize loads the avatar asynchronously and
 * places an instance under a display node. Open activates the popup, copies the canvas sorting
 * settings onto that node's renderers so the avatar draws in the popup's layer, and then plays the
 * open animation. Close plays the close animation and then hides the popup, and the close button
 * asks the PopupController to close it.
 */
using System;
using System.Collections;
using BattleStage.Scripts.Avatar;
using BattleStage.Scripts.Effect;
using Program.Scripts.Domains.Character;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.PageTransitions;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Avatar = BattleStage.Scripts.Avatar.Avatar;

namespace UI.Scripts.Popup
{
    public class UnitDetailBattleVersionView : Parts.Popup
    {
        private const string
            AVATAR_DISPLAY_NODE_PATH = "Canvas/SDCharaAnimationNode/SpriteStudioDisplay"; // アバター表示場所へのパス	

        private const string OPEN_POPUP_ANIMATION_NAME = "SubPageIndexAnimation_Open";
        private const string CLOSE_POPUP_ANIMATION_NAME = "SubPageIndexAnimation_Close";

        [SerializeField]
        [Header("ページ開閉のアニメーション")]
        private Animator OpenCloseAnimator;
        
        [SerializeField]
        [Header("閉じるボタン")]
        private Button CloseButton;
        
        [SerializeField]
        [Header("アバターを表示するノードのレンダラ")]
        private MeshRenderer _avatarDisplayRenderer;

        /// <summary>
        /// アバター表示位置
        /// </summary>
        private Transform AvatarDisplayNode => transform.Find(AVATAR_DISPLAY_NODE_PATH);
        
        /// <summary>
        /// Every Renderer on the node gets the canvas's sorting order and layer, so the mesh-drawn
        /// avatar sorts together with the popup's UI.
        /// </summary>
        private void SetAvatarDisplayNodeSortingParam(Canvas canvas)
        {
            var renderers = AvatarDisplayNode.gameObject.GetComponents<Renderer>();
            foreach (var renderer in renderers)
            {
                renderer.sortingOrder = canvas.sortingOrder;
                renderer.sortingLayerName = canvas.sortingLayerName;
                renderer.sortingLayerID = canvas.sortingLayerID;
            }
        }

        /// <summary>
        /// Found by child name on every access; if the child is missing, the .gameObject call
        /// throws.
        /// </summary>
        private Canvas Canvas => transform.Find("Canvas").gameObject.GetComponent<Canvas>();

        public override IEnumerator Open()
        {
            // Activated first because Awake deactivates the object; sorting is applied on every
            // open, before the animation starts.
            gameObject.SetActive(true);
            SetOrderInLayer();
            yield return OpenCloseAnimator.PlayAsync(OPEN_POPUP_ANIMATION_NAME);
        }

        public override IEnumerator Close()
        {
            yield return OpenCloseAnimator.PlayAsync(CLOSE_POPUP_ANIMATION_NAME);
            // Hidden only after the close animation has finished.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// キャラクターのプレハブを読み込む
        /// </summary>
        public void Initialize(ResourceID resourceID, PopupTransition transition)
        {
            // A null load result is ignored and an error is only logged, so the popup is left
            // without an avatar; AddTo(this) ends the subscription when this component is
            // destroyed.
            BattleResourceLoader.LoadAvatar(resourceID.Value)
                .Subscribe(unityObject =>
                {
                    if (unityObject != null)
                    {
                        SetAvatar(unityObject);
                    }
                }, exception => { Debug.Log("LoadAvatarAsObservable Exception : " + exception); })
                .AddTo(this);
        }

        /// <summary>
        /// Canvasのレイヤーを取得して、表示用のオブジェクトに挿す
        /// </summary>
        private void SetOrderInLayer()
        {
            Debug.unityLogger.Log(Canvas.sortingOrder);
            Debug.unityLogger.Log(Canvas.sortingLayerName);
            Debug.unityLogger.Log(Canvas.sortingLayerID);
            SetAvatarDisplayNodeSortingParam(Canvas);
        }

        /// <summary>
        /// アバターを生成する
        /// </summary>
        /// <param name="avatarPrefab"></param>
        private void SetAvatar(GameObject avatarPrefab)
        {
            GameObject go = GameObject.Instantiate(avatarPrefab);
            // With worldPositionStays set to false, the prefab keeps its local position, rotation
            // and scale relative to the display node.
            go.transform.SetParent(AvatarDisplayNode, false);
            
            var billBoard = go.GetComponent<Character_BillBoard>();
            billBoard.IsAutoFace = false;
            
            var avatar = go.GetComponent<Avatar>();
            avatar.Play(AvatarAnimationType.wait, true, AvatarVoiceEventType.Default);
        }

        private void Awake()
        {
            // Starts hidden; Open makes it visible.
            gameObject.SetActive(false);
            CloseButton.OnClickAsObservable(30)
                .Subscribe(_ => PopupController.Instance.CloseStartAsCoroutine())
                .AddTo(this);
        }
    }
}
