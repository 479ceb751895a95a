/*
 * Shows an arena class reward: the class icon and the counts of two reward items. Bind hides the
 * whole view and asks ArenaIconImageLoader for the class icon. Only in the callback for a loaded
 * sprite does it set the icon and both counts and show the view again, so the view stays hidden
 * until an icon arrives.
 */
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Common;
using UI.Scripts.Utils;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.Common
{
    public class ClassRewardView : MonoBehaviour
    {
        [Header("クラスアイコン")]
        [SerializeField] private GameObject _classIconUp;
        [Header("アリーナ報酬アイテム1個数テキスト")]
        [SerializeField] private Text _arenaRewardNumberText1;
        [Header("アリーナ報酬アイテム2個数テキスト")]
        [SerializeField] private Text _arenaRewardNumberText2;
        private const string ARENA_REWARD_NUMBER_TEXT_FORMAT = "×{0}";
        
        /// <summary>
        /// 設定を行なう
        /// </summary>
        /// <param name="classRewardViewModel"></param>
        public void Bind(IClassRewardViewModel classRewardViewModel)
        {
            //すべてのアイコンを非表示
            gameObject.SetActive(false);

            //クラスアイコン取得 コールバックで呼ばれる
            ArenaIconImageLoader.LoadClassIcon(classRewardViewModel.ArenaClassID).Subscribe(icon =>
            {
                //取得したクラスアイコンの設定
                SetClassIcon(icon);
                //対象の報酬の個数の設定
                SetArenaRewardNumberText(_arenaRewardNumberText1,classRewardViewModel.ArenaRewardNumber1);
                //対象の報酬の個数の設定
                SetArenaRewardNumberText(_arenaRewardNumberText2,classRewardViewModel.ArenaRewardNumber2);
                
                //表示する
                gameObject.SetActive(true);
            });
        }
    
        
        /// <summary>
        /// クラスの設定
        /// </summary>
        /// <param name="icon"></param>
        private void SetClassIcon(Sprite icon)
        {
            // _classIconUp needs an Image component; the icon object is turned on here even if it
            // started hidden in the prefab.
            _classIconUp.GetComponent<Image>().sprite = icon;
            _classIconUp.SetActive(true);
        }
        
        

        /// <summary>
        /// 個数テキストの設定
        /// </summary>
        /// <param name="text"></param>
        /// <param name="quanlity"></param>
        private void SetArenaRewardNumberText(Text text, int quanlity)
        {
            // With ARENA_REWARD_NUMBER_TEXT_FORMAT, a quantity of 3 shows as ×3 and 0 shows as ×0.
            text.text = string.Format(ARENA_REWARD_NUMBER_TEXT_FORMAT, quanlity);
        }
    }
}
