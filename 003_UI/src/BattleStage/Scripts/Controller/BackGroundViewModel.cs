/*
 * Scene singleton that keeps one instance of every background listed in a BackGroundModel and
 * shows at most one by toggling active flags. Init links the model, follows its current-id
 * changes, clones the target-point prefab and maps five field positions to its children. It then
 * returns an observable that loads and instantiates the backgrounds only when subscribed.
 * GetFieldTarget and ShowCurrentBackground rely on Init having run first, and
 * ShowCurrentBackground also needs the current background to have loaded.
 */
using BattleStage.Scripts.Components.BattleUnit;
using BattleStage.Scripts.Domain.InWaveAction;
using System.Collections.Generic;
using System.Linq;
using UniRx;
using UnityEngine;

namespace BattleStage.Scripts.Controller
{
    /// <summary>
    /// 実際の背景の表示を担当
    /// すべての背景を生成し非表示が表示するか切り替えるだけ
    /// </summary>
    public class BackGroundViewModel : SingletonMonoBehaviour<BackGroundViewModel>
    {
        /// <summary>
        /// 戦闘表示背景用のデータ
        /// </summary>
        BackGroundModel _backGroundModel;

        /// <summary>
        /// 現在表示している背景のID
        /// </summary>
        [SerializeField] string _currentBackID;

        /// <summary>
        /// 実戦用の座標を管理する
        /// </summary>
        [SerializeField]
        [Header("ターゲットの座標オブジェクト")]
        GameObject _targetPointGameObject;

        /// <summary>
        /// 背景データ群のID・オブジェクトのディクショナリ
        /// </summary>
        Dictionary<string, GameObject> _backgroundMap;

        /// <summary>
        /// ターゲットポイントのディクショナリ
        /// </summary>
        private Dictionary<RelativeFieldPosition, GameObject> _targetPointMap;


        /// <summary>
        /// 初期化する
        /// </summary>
        public IObservable<Unit> Init(BackGroundModel model)
        {
            // データを関連づけ
            _backGroundModel = model;

            // The map fills only as loads emit, so until then id switches and
            // ShowCurrentBackground find nothing.
            _backgroundMap = new Dictionary<string, GameObject>();
            
            // 最初の背景IDを設定
            _currentBackID = _backGroundModel.BackGroundIdList.First();

            // オブジェクト有効・無効を切り替え
            _backGroundModel.OnCurrentIdChanged()
                            .Subscribe(currentId =>
                                       {
                                           // Keeping the id current lets ShowCurrentBackground
                                           // reveal the latest background even if it loaded after
                                           // the switch.
                                           _currentBackID = currentId;
                                           ChangeBackGround(currentId);
                                       })
                            .AddTo(this);

            // ターゲットPointの読み込み
            GameObject obj = Instantiate( _targetPointGameObject );

            // Targetポイントをマッピング（ポイントを増やしたければ、ここに追加）
            _targetPointMap = new Dictionary<RelativeFieldPosition, GameObject>(){
                {RelativeFieldPosition.Field_Center, obj.transform.Find("A").gameObject},
                
                {RelativeFieldPosition.Ally_Front, obj.transform.Find("B").gameObject},
                {RelativeFieldPosition.Enemy_Front, obj.transform.Find("C").gameObject},
                
                {RelativeFieldPosition.Ally_Center, obj.transform.Find("D").gameObject},
                {RelativeFieldPosition.Enemy_Center, obj.transform.Find("E").gameObject}
            };
            
            return LoadBackgroundObservable();
        }

        private IObservable<Unit> LoadBackgroundObservable()
        {
            // Merge runs the loads together and completes after all of them. CatchIgnore drops a
            // failed load so that it does not end the others, which leaves that id without an
            // entry. One Unit is emitted per loaded background.
            return _backGroundModel.BackGroundIdList
                                   .Select(id =>
                                               UI.Scripts.Common.AssetBundle.BattleResourceLoader
                                                 .LoadBackGroundPrefab(id)
                                                 .CatchIgnore()
                                                 .Do(x =>
                                                     {
                                                         // With a repeated id the later instance replaces the
                                                         // map entry, and the earlier one stays in the scene,
                                                         // hidden.
                                                         _backgroundMap[id] = 
                                                                            
                                                                             Instantiate(x, transform, false);
                                                         
                                                         // New instances start hidden, even the current one,
                                                         // until ShowCurrentBackground or the next id change
                                                         // reveals it.
                                                         _backgroundMap[id].SetActive( false );
                                                     }))
                                   .Merge()
                                   .AsUnitObservable();
        }


        /// <summary>
        /// 背景を切り替える
        /// </summary>
        /// <param name="id"></param>
        void ChangeBackGround(string id)
        {
            foreach (var keyValue in _backgroundMap)
            {
                // Exactly one background is active when id is loaded; otherwise all of them are
                // hidden.
                keyValue.Value.SetActive(keyValue.Key == id);
            }
        }

        /// <summary>
        /// 表示している背景をアクティブにする
        /// </summary>
        public void ShowCurrentBackground()
        {
            if (!_backgroundMap.ContainsKey(_currentBackID))
            {
                return;
            }

            _backgroundMap[_currentBackID].SetActive(true);
        }

        /// <summary>
        /// The position is converted with ToEnemyPosition before the lookup, and only the five
        /// mapped positions resolve.
        /// </summary>
        public GameObject GetFieldTarget(RelativeFieldPosition relativeFieldPosition, bool isEnemy = false)
        {
            // 場所が見つからない
            if (!_targetPointMap.TryGetValue(relativeFieldPosition.ToEnemyPosition(isEnemy), out GameObject targetObject))
            {
                // Callers receive null after the error report and must handle it.
                Utils.ResourceError.Show( this, "フィールドコントローラーが対応していないTargetが指定された" );
                return null;
            }

            return targetObject;
        }
    }
}
