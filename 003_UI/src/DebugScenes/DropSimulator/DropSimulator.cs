/*
 * Debug tool that fetches drop definitions from an admin endpoint and rolls them many times to
 * compare observed drop shares with configured rates. Start picks a random 64-bit seed, applies it
 * to the domain random generator and loads every drop group into _dropGroups, whose Comment values
 * fill the inspector popup. Simulate rolls the group chosen in the popup, while BattleDropCheck
 * fetches one battle and rolls all its drops. Both re-apply the stored _seed before rolling and
 * write each result line to the console and to _dropResultText. Both requests share _disposable,
 * so BattleDropCheck cancels a drop-group load from Start that has not yet answered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DebugScenes.DropSimulator.Model;
using BattleStage.Scripts.Domain;
using SimpleJSON;
using UniRx.ProtobufWebRequest;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Vexe.Runtime.Types;

namespace DebugScenes.DropSimulator
{
    public class DropSimulator : BaseBehaviour
    {
        #region Json URL

        private const string ALL_DROP_CONTENT = "admin/drop/all";
        private const string BATTLE_DROP_FORMAT = "admin/drop/battle/{0}";
        #endregion

        #region Other consts

        private const string USERNAME = "<USERNAME>";
        private const string PASSWORD = "<PASSWORD>";

        #endregion

        /// <summary>
        /// HTTP Basic credentials: the ASCII bytes of "user:password" in Base64, sent as the
        /// Authorization header of both admin requests.
        /// </summary>
        private readonly string _token =
            System.Convert.ToBase64String(Encoding.ASCII.GetBytes($"{USERNAME}:{PASSWORD}"));

        /// <summary>
        /// Subscription of the latest admin request; each request method disposes the previous one
        /// before replacing it, so at most one response handler is live.
        /// </summary>
        private CompositeDisposable _disposable;

        //doropSimulatorLogic
        private ulong _seed;

        //以下UI周り
        [SerializeField] private GameObject _dropGroupParent;
        [SerializeField] private GameObject _battleDropParent;
        [SerializeField] private Text _dropResultText;

        /// <summary>
        /// Joined to the relative paths above with no separator, so the value must end with a slash
        /// for the URL to be well formed.
        /// </summary>
        [SerializeField]
        [HeaderVFW("シミュレーションを行いたいデータがある接続先を入れてください")]
        [Whitespace(Top = 20)]
        private string _baseURL;

        [Show]
        [Whitespace(Top = 10)]
        private List<DropGroup> _dropGroups;

        /// <summary>
        /// Chosen group label; Simulate rolls the first group whose Comment equals this value.
        /// </summary>
        [Popup("MenuItem")]
        [Whitespace(Top = 10)]
        public string Comment;

        /// <summary>
        /// Popup choices, skipping null entries; _dropGroups is filled only after the Start request
        /// has answered.
        /// </summary>
        private string[] MenuItem()
        {
            return _dropGroups.Where(x => x != null).Select(x => x.Comment).ToArray();
        }

        [Show]
        [Comment("ドロップグループ用")]
        private void Simulate(int roopCount)
        {
            _battleDropParent.SetActive(false);
            _dropGroupParent.SetActive(true);
            //結果表示テキストを空にする
            _dropResultText.text = string.Empty;

            BattleStage.Scripts.Domain.Random.SetMainSeed(_seed);
            // First throws when no group has a matching Comment, for example before the popup has
            // a value.
            var targetGroup = _dropGroups.First(x => x.Comment == Comment);

            var result = Enumerable
                .Range(0, roopCount)
                .Select(i => targetGroup.Clone().GetDropContent()).ToList();

            foreach (var group in result.GroupBy(x => x.Unique).OrderByDescending(x => x.Count()))
            {
                var info = group.First();
                // Observed share is hits over rolls, e.g. 250 hits in 1000 rolls gives 0.25,
                // printed as a percentage.
                var log = this.MakeDropGroupResult(info, group.Count(), (float) group.Count() / roopCount);
                Debug.Log(log);
                this._dropResultText.text += log + Environment.NewLine;
            }
        }

        private string MakeDropGroupResult(IDropContent content, int dropCount, float resultRate)
        {
            return $"{content.ContentType}, {content.ContentID}, {content.DropRate:P} | {dropCount}, {resultRate:P}";
        }

        [Show]
        [Whitespace(Top = 10)]
        [Comment("指定バトルごとのドロップシミュ")]
        public void BattleDropCheck(int battleId, int roopCount)
        {
            //以下、UI周り
            this._battleDropParent.SetActive(true);
            this._dropGroupParent.SetActive(false);
            //結果表示テキストを空にする
            _dropResultText.text = string.Empty;

            if (_disposable != null)
            {
                _disposable.Dispose();
            }

            _disposable = new CompositeDisposable();

            BattleStage.Scripts.Domain.Random.SetMainSeed(_seed);

            var request = UnityWebRequest.Get(_baseURL + string.Format(BATTLE_DROP_FORMAT, battleId));
            request.SetRequestHeader("Authorization", "Basic " + _token);
            request.ToRequestObservable().Subscribe(response =>
            {
                //JSON解析する And BattleIDでリスエストした時のJSON情報一個だけ
                var json = JSON.Parse(response.downloadHandler.text);
                //今回はJSONのかたまりしか受け取っていないから中の処理を簡潔に軽くする
                var content = json.AsArray.Children.FirstOrDefault();

                if (content == null)
                {
                    Debug.LogError("データが取得できませんでした。BattleID:" + battleId);
                }

                var battle = new Battle(content);
                //roopCountのループで回したドロップアイテムたち
                var result = Enumerable.Range(0, roopCount).SelectMany(i => battle.Clone().GetDropedContents())
                    .ToList();

                foreach (var group in battle.GetDropableContetnts())
                {
                    var info = group.First();
                    // Chance count is the battle's drop chances for this content times roopCount,
                    // e.g. 2 chances over 500 runs gives 1000.
                    var maxPossibles = battle.DropableCount(group.Key);
                    var log = this.MakeBattleDropResult(info, result.Count(x => x.Unique == group.Key),
                        maxPossibles * roopCount);
                    Debug.Log(log);
                    this._dropResultText.text += log + Environment.NewLine;
                }
            }).AddTo(this._disposable);
        }

        private string MakeBattleDropResult(IDropContent content, int dropCount, int chanceCount)
        {
            // Expected hits are the configured rate times the chance count, e.g. 0.1 over 1000
            // chances gives 100; the observed rate divides actual hits by the same count, so 80
            // hits shows as 8 percent.
            var mannualCalculate = content.DropRate * chanceCount;
            var rate = (float) dropCount / chanceCount;
            return $"{content.ContentType}, {content.ContentID}, {mannualCalculate}, {rate:P}";
        }

        private void Start()
        {
            // The first random value scaled to the uint range becomes the high 32 bits and the
            // second fills the low 32 bits.
            _seed = ((ulong) (UnityEngine.Random.value * uint.MaxValue) << 32) +
                    (ulong) (UnityEngine.Random.value * uint.MaxValue);
            BattleStage.Scripts.Domain.Random.SetMainSeed(_seed);
            InitializeDropGroup();
        }

        private void InitializeDropGroup()
        {
            if (_disposable != null)
            {
                _disposable.Dispose();
            }

            _disposable = new CompositeDisposable();
            var request = UnityWebRequest.Get(_baseURL + ALL_DROP_CONTENT);
            request.SetRequestHeader("Authorization", "Basic " + _token);
            request.ToRequestObservable().Subscribe(response =>
            {
                var json = JSON.Parse(response.downloadHandler.text);
                var children = json.AsArray.Children;
                // Replaces the whole list with one DropGroup per array element.
                _dropGroups = children.Select(x => new DropGroup(x)).ToList();
            }).AddTo(_disposable);
        }

        private void OnDestroy()
        {
            // Disposes whichever request subscription is still pending.
            _disposable.Dispose();
        }
    }
}
