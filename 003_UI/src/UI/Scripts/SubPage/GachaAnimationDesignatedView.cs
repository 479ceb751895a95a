/*
 * Plays a gacha draw animation inside a popup, then hands off to the result screen or to follow-up
 * popups. Bind builds a list of observables: tap-to-next, background entry, an optional
 * rarity-opening step for multi-result draws, one reveal per result, and a waiting step. These run
 * one after another once the tap node is first clicked. Each reveal loads sprites and grade icons
 * for its result and stores a jingle in shared fields, which the reveal then plays. A final
 * pointer click or the skip button calls ProcessWhenEndAnimationGachaResult, which closes the
 * popup and routes to the next screen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Program.Scripts.Domains.Character.Master;
using UI.Scripts.Common.AssetBundle;
using UI.Scripts.Interfaces.Gacha;
using UI.Scripts.PageTransitions.Episode;
using UI.Scripts.PageTransitions.Popup.SubPage;
using UI.Scripts.PageTransitions.Present;
using UI.Scripts.Parts;
using UI.Scripts.Parts.CommonPopup;
using UI.Scripts.Route;
using UI.Scripts.Sound;
using UI.Scripts.SubPage.Gacha;
using UI.Scripts.UIEnum;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class GachaAnimationDesignatedView : Parts.Popup
    {
        const string OPEN_ANIMATION_NAME = "GachaAnimation_PageIn";
        const string TAP_TO_NEXT_ANIMATION_NAME = "GachaAnimation_TapToNext";
        const string WAITING_START_ANIMATION_NAME = "GachaAnimation_WaitingStart";
        const string START_ANIMATION_NAME = "GachaAnimation_Start"; 
        const string OPEN_RARITY_ANIMATION_NAME = "GachaAnimation_OpenRarity";
        const string RESULT_NORMAL_ANIMATION_NAME = "GachaAnimation_ResultNormal";
        const string WAITING_RESULT_ANIMATION_NAME = "GachaAnimation_WaitingResult";
        const string RESULT_RARE_ANIMATION_NAME = "GachaAnimation_ResultRare";
        const string CLOSE_ANIMATION_NAME = "GachaAnimation_Close";
        /// <summary>
        /// The Animator "Speed" value used in normal play, then the raised value and the seconds it
        /// is held during a rotation boost.
        /// </summary>
        const float BACKGROUND_ROTATION_DEFAULT_SPEED = 1.0f;
        const float BACKGROUND_ROTATION_BOOST_SPEED = 45.0f;
        const float BACKGROUND_ROTATION_BOOST_TIME = 0.25f;
        /// <summary>
        /// The id used both to open the common popup and to observe its buttons, so both calls must
        /// use this same value.
        /// </summary>
        const int POPUP_RELEASE_CHARECTER_EPISODE = 308;
        [SerializeField]
        Animator _animator;
        [SerializeField]
        Animator _popupAnimation;
        [SerializeField]
        Button _skipButton;
        [SerializeField]
        Button _tapNode;
        [SerializeField]
        GameObject _backgroundNode;
        [SerializeField]
        GameObject _backgroundChara;
        [SerializeField]
        GameObject _backgroundEquip;
        [SerializeField]
        List<GameObject> _gachaRarityCardPartsNode;
        [SerializeField]
        GameObject _gachaRarityCard;
        [SerializeField]
        List<GameObject> _spriteAnimationBlue; //常設SR用(青)
        [SerializeField]
        List<GameObject> _spriteAnimationRed; //^ー用(赤)
        [SerializeField]
        List<Image> _gachaRarityCardImage; //レア度のカードイメージ
        [SerializeField]
        GameObject _charaResultNode;
        [SerializeField]
        List<Image> _charaResultImage;
        [SerializeField]
        Image _charaNewIconImage;
        [SerializeField]
        Image _charaGradeImage;
        [SerializeField]
        Text _charaCrownNameText;
        [SerializeField]
        Text _charaNameText;
        [SerializeField]
        GameObject _equipResultNode;
        [SerializeField]
        List<Image> _equipResultImage;
        [SerializeField]
        Image _equipNewIconImage;
        [SerializeField]
        Image _equipGradeImage;
        [SerializeField]
        Text _equipNameText;
        [SerializeField]
        GameObject _itemResultNode;
        [SerializeField]
        List<Image> _itemResultImage;
        [SerializeField]
        Text _itemNameText;
        [SerializeField, Tooltip("クリック反応をするためのトリガー")]
        ObservablePointerClickTrigger _clickTrigger;
        [SerializeField]
        CRIPlayer _gachaBreakMovie;
        [SerializeField]
        CRIPlayer _movieTextureLoop;
        [SerializeField]
        CRIPlayer _movieOpen;

        /// <summary>
        /// The background prefab instance created in Bind; Close, the boost and the skip logic all
        /// read it, so they need Bind to have run first.
        /// </summary>
        GameObject _backgroundParts;
        GachaResult _gachaResult;
        /// <summary>
        /// Written by SetResultCharacter, SetResultEquipment or SetResultItem and played by
        /// DoPlayResultAnimation right after, so the write must come before the play.
        /// </summary>
        JingleType _gachaResultRareJingle;
        IGachaAnimationDesignatedViewModel _viewModel;
        /// <summary>
        /// Holds one rarity card sprite per result, in result order, for PlayResultAnimation to
        /// dequeue.
        /// </summary>
        readonly Queue<Sprite>_centerRarityCardSprites = new Queue<Sprite>();
        /// <summary>
        /// One opening jingle per result, indexed in result order; PlayOpenRarityJingle reads it by
        /// position.
        /// </summary>
        readonly List<JingleType> _openRarityCardJingleList = new List<JingleType>();
        
        /// <summary>
        /// Maps a grade number to its reveal jingle; it is filled once in Bind by
        /// SetResultRareJingle.
        /// </summary>
        readonly Dictionary<int, JingleType> _resultRare = new Dictionary<int, JingleType>();
        readonly Dictionary<GachaCardRarityType, JingleType> _partsTypeAudio = new Dictionary<GachaCardRarityType, JingleType>();

        public override IEnumerator Open()
        {
            yield return _popupAnimation.PlayAsync(OPEN_ANIMATION_NAME);
        }

        /// <summary>
        /// Plays the scene-change jingle and starts the background close animation, then waits for
        /// the popup close animation; this needs _backgroundParts from Bind.
        /// </summary>
        public override IEnumerator Close()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaSceneChange);
            _backgroundParts.GetComponent<GachaBackGroundView>().PlayBackGroundCloseAnimation();
            yield return _popupAnimation.PlayAsync(CLOSE_ANIMATION_NAME);
        }

        /// <summary>
        /// Instantiating with worldPositionStays false puts the prefab under _backgroundNode using
        /// its local transform values.
        /// </summary>
        void SetBackgroundChara()
        {
            _backgroundParts = Instantiate(_backgroundChara, _backgroundNode.transform, false);
        }

        void SetBackgroundEquip()
        {
            _backgroundParts = Instantiate(_backgroundEquip, _backgroundNode.transform, false);
        }

        public void PlayBackgroundRotationBoost()
        {
            StartCoroutine(BackgroundRotationBoost());
        }

        /// <summary>
        /// Sets the background Animator's "Speed" float to 45 for 0.25 seconds, then back to 1;
        /// calling it again during a boost starts a second coroutine that ends on the same default.
        /// </summary>
        IEnumerator BackgroundRotationBoost()
        {
            _backgroundParts.GetComponent<Animator>().SetFloat("Speed", BACKGROUND_ROTATION_BOOST_SPEED);
            yield return new WaitForSeconds(BACKGROUND_ROTATION_BOOST_TIME);
            _backgroundParts.GetComponent<Animator>().SetFloat("Speed", BACKGROUND_ROTATION_DEFAULT_SPEED);
        }

        /// <summary>
        /// Only single-result draws switch the background straight to its loop animation; draws
        /// with more than one result return without changing it.
        /// </summary>
        public void SkipBackGroundStartAnimation()
        {
            if (_viewModel.GachaResult.Count > 1) return;
            var gachaBackGroundView = _backgroundParts.GetComponent<GachaBackGroundView>();
            gachaBackGroundView.PlayBackGroundLoopAnimation();
        }

	    public void PlayResultOpenMovieTexture() {
        }

        /// <summary>
        /// Wraps the tap-to-next coroutine so it emits one Unit and completes, letting the Concat
        /// in Bind move on to the next step.
        /// </summary>
        IObservable<Unit> PlayTapToNextAnimation()
        {
            return Observable.FromCoroutine<Unit>(DoPlayTapToNextAnimation);
        }

        IEnumerator DoPlayTapToNextAnimation(IObserver<Unit> observer, CancellationToken cancellationToken)
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaTapToDischarge);
            yield return  _animator.PlayAsync(TAP_TO_NEXT_ANIMATION_NAME);
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        /// <summary>
        /// This FromCoroutine overload emits when the coroutine finishes, so the sequence waits
        /// until the rarity-opening animation has played.
        /// </summary>
        IObservable<Unit> PlayOpenRairtyAnimation()
        {
            return Observable.FromCoroutine(
                cancellation => _animator.PlayAsync(OPEN_RARITY_ANIMATION_NAME));
        }

        public void PlayBeforeResultJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaDiscretion);
        }

        /// <summary>
        /// The sprite is dequeued when this method is called, during the Bind loop, not when the
        /// observable later runs. Bind enqueues just before each call, so each reveal gets its own
        /// result's sprite.
        /// </summary>
        IObservable<Unit> PlayResultAnimation(GachaResult result)
        {
            var rarityCardSprite = _centerRarityCardSprites.Dequeue();
            return Observable.FromCoroutine<Unit>(observer => DoPlayResultAnimation(observer,result, rarityCardSprite));
        }

        /// <summary>
        /// Shows the card sprite on every rarity card image, loads the goods for the result and
        /// sets the reveal jingle, then plays the rare or normal reveal animation.
        /// </summary>
        IEnumerator DoPlayResultAnimation(IObserver<Unit> observer, GachaResult result, Sprite sprite)
        {
            _gachaRarityCardImage.ForEach(image =>
            {
                image.sprite = sprite;
            });
            
            //演出名前取得
            var animationName = result.IsRareGrade() ? RESULT_RARE_ANIMATION_NAME : RESULT_NORMAL_ANIMATION_NAME;
             
            // Kept so SetResultGoods can toggle the result nodes for the goods type currently
            // shown.
            _gachaResult = result;

            // 報酬が何かによって演出を変え
            // 表示するものを変える
            switch (result.GoodsType)
            {
                // キャラが１体排出
                case GoodsType.Character:
                    yield return SetResultCharacter(result);
                    break;
                // 装備が1つ排出
                case GoodsType.Equipment:
                    yield return SetResultEquipment(result);
                    break;
                // アイテムが1つ排出
                case GoodsType.Item:
                    yield return SetResultItem(result);
                    break;
            }

            // For a goods type other than Character, Equipment or Item, no loader runs, so this
            // plays whatever jingle the field already held.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(_gachaResultRareJingle);
            yield return _animator.PlayAsync(animationName);
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

         /// <summary>
         /// Starts one whole-character load per result image plus a grade icon load, and waits for
         /// all of them to finish. It then fills the names and NEW icon and picks the jingle from
         /// _resultRare by grade; a grade outside 1 to 7 throws KeyNotFoundException.
         /// </summary>
         IEnumerator SetResultCharacter(GachaResult result)
        {
            var streams = _charaResultImage.Select(image =>
            {
                return MyPageCharacterImageLoader.LoadWholeCharacter(result.CharacterResourceID)
                    .Do(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    });
            }).Concat(new[]
            {
                CommonGradeImageLoader.LoadGradeIconWithoutBG(result.CharacterGrade).Do(sprite =>
                {
                    _charaGradeImage.sprite = sprite;
                    _charaGradeImage.gameObject.SetActive(true);
                })
            });
            // WhenAll waits for every loader stream, and AddTo ties the yield instruction to this
            // component's lifetime.
            yield return Observable.WhenAll(streams).ToYieldInstruction().AddTo(this);
            _charaCrownNameText.text = result.CrownName;
            _charaNameText.text = result.CharacterName;
            _charaNewIconImage.gameObject.SetActive(result.IsNewCharacter);
            
            //演出音
            _gachaResultRareJingle = _resultRare[result.CharacterGrade];
        }

        /// <summary>
        /// Works the same way as the character case, using the equipment image loader and
        /// EquipGrade for both the grade icon and the jingle lookup.
        /// </summary>
        IEnumerator SetResultEquipment(GachaResult result)
        {
            var streams = _equipResultImage.Select(image =>
            {
                return PageInnerEquipmentImageLoader.Load(result.EquipmentResourceID)
                    .Do(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    });
            }).Concat(new[]
            {
                CommonGradeImageLoader.LoadGradeIconWithoutBG(result.EquipGrade).Do(sprite =>
                {
                    _equipGradeImage.sprite = sprite;
                    _equipGradeImage.gameObject.SetActive(true);
                })
            });
            yield return Observable.WhenAll(streams).ToYieldInstruction().AddTo(this);
            _equipNameText.text = result.EquipmentName;
            _equipNewIconImage.gameObject.SetActive(result.IsNewEquipment);
            
            //演出音
            _gachaResultRareJingle = _resultRare[result.EquipGrade];
        }

        /// <summary>
        /// Loads only the thumbnail images with no grade icon, but still picks the jingle from
        /// ItemGrade.
        /// </summary>
        IEnumerator SetResultItem(GachaResult result)
        {
            var streams = _itemResultImage.Select(image =>
            {
                return CommonItemThumnailLoader.Load(result.ItemResourceID)
                    .Do(sprite =>
                    {
                        image.sprite = sprite;
                        image.gameObject.SetActive(true);
                    });
            });
            
            yield return Observable.WhenAll(streams).ToYieldInstruction().AddTo(this);
            _itemNameText.text = result.ItemName;

            //演出音
            _gachaResultRareJingle = _resultRare[result.ItemGrade];
        }

        /// <summary>
        /// Shows exactly one of the three result nodes, matching the goods type stored by the last
        /// DoPlayResultAnimation.
        /// </summary>
        void SetResultGoods()
        {
            var result = _gachaResult;
            _charaResultNode.gameObject.SetActive(result.GoodsType == GoodsType.Character);
            _equipResultNode.gameObject.SetActive(result.GoodsType == GoodsType.Equipment);
            _itemResultNode.gameObject.SetActive(result.GoodsType == GoodsType.Item);
        }

        IObservable<Unit> PlayWaitingResultAnimation()
        {
            return Observable.FromCoroutine<Unit>(DoPlayWaitingResultAnimation);
        }

        IEnumerator DoPlayWaitingResultAnimation(IObserver<Unit> observer, CancellationToken cancellationToken)
        {
            yield return _animator.PlayAsync(WAITING_RESULT_ANIMATION_NAME);
            observer.OnNext(Unit.Default);
            observer.OnCompleted();
        }

        IObservable<Unit> OnClickSkipButton()
        {
            return _skipButton.OnClickAsObservable();
        }

        IObservable<Unit> OnClickTap()
        {
            return _tapNode.OnClickAsObservable();
        }

        /// <summary>
        /// Grades 5, 6 and 7 all map to the same cut-in jingle; for example, grade 6 plays
        /// GachaCutinRare5. Dictionary.Add throws on a key that is already present, so Bind must
        /// run only once per instance.
        /// </summary>
        void SetResultRareJingle()
        {
            _resultRare.Add(1, JingleType.GachaOpenRare1);
            _resultRare.Add(2, JingleType.GachaOpenRare2);
            _resultRare.Add(3, JingleType.GachaOpenRare3);
            _resultRare.Add(4, JingleType.GachaOpenRare4);
            _resultRare.Add(5, JingleType.GachaCutinRare5);
            _resultRare.Add(6, JingleType.GachaCutinRare5);
            _resultRare.Add(7, JingleType.GachaCutinRare5);
        }

        /// <summary>
        /// Only Gold, Silver and Copper have entries, so any other card rarity makes the lookup in
        /// Bind throw.
        /// </summary>
        void SetCardPartsJingle()
        {
            //加入割演出音
            _partsTypeAudio.Add(GachaCardRarityType.Gold, JingleType.GachaDischargeGold);
            _partsTypeAudio.Add(GachaCardRarityType.Silver, JingleType.GachaDischargeSilver);
            _partsTypeAudio.Add(GachaCardRarityType.Copper, JingleType.GachaDischargeCopper);
        }

        /// <summary>
        /// Any goods type other than Equipment uses the character background with the blue sprite
        /// animations. Equipment uses the equipment background with the red ones.
        /// </summary>
        void SetBackgroundAndPartsEffect()
        {
            //常設SR時の演出変更
            if (_viewModel.GachaGoodsType != GoodsType.Equipment)
            {
                SetBackgroundChara();
                _spriteAnimationBlue.ForEach(anim =>
                {
                    anim.gameObject.SetActive(true);
                });
                _spriteAnimationRed.ForEach(anim => { anim.gameObject.SetActive(false); });
                return;
            }
            SetBackgroundEquip();
            _spriteAnimationBlue.ForEach(anim =>
            {
                anim.gameObject.SetActive(false);
            });
            _spriteAnimationRed.ForEach(anim => { anim.gameObject.SetActive(true); });
        }

        /// <summary>
        /// Call once with the draw's view model and a sprite table keyed by rarity card image id.
        /// The table must not be empty, because a missing id falls back to its first entry.
        /// </summary>
        public void Bind(IGachaAnimationDesignatedViewModel viewModel, Dictionary<string, Sprite> rarityCardSprites)
        {
            _viewModel = viewModel;
            var gachaResult = viewModel.GachaResult;
            
            //演出音
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaFirst);
            // These tables must be filled before the loop below reads _partsTypeAudio, and before
            // any reveal reads _resultRare.
            SetResultRareJingle();
            SetCardPartsJingle();
            
            //常設SR時の演出変更
            SetBackgroundAndPartsEffect();
            
            // This only works after SetBackgroundAndPartsEffect has created _backgroundParts.
            var backGroundView = _backgroundParts.GetComponent<GachaBackGroundView>();
            
            //タップ待機　→　結果待機　で処理が止まるので、発火を任意のタイミングに修正
            //流す演出をリストに格納
            var animationList = new List<IObservable<Unit>>();

            //Tap to Next演出を再生
            animationList.Add(PlayTapToNextAnimation());

            //背景の出現演出を再生
            animationList.Add(backGroundView.PlayBackGroundStartAnimation(_animator));

            //10連ガチャか判定
            if (gachaResult.Count > 1)
            {
                //演出を再生
                animationList.Add(PlayOpenRairtyAnimation());
            }
            
            //演出で表示するカードの素材を初期化
            _centerRarityCardSprites.Clear();
            
            //各ガチャ結果で表示する演出部分
            gachaResult.ForEach(result =>
            {
                // レアリティカードのイメージが取得できなかった場合は
                // とりあえず何か返す
                Sprite sprite;
                // The position i indexes the card part nodes and both sprite-animation lists, so
                // each needs at least as many entries as there are results.
                var i = gachaResult.IndexOf(result);
                var cardRarityType = result.CardRarityType;
                var rarityCardImageId = result.RarityCardImageID;
                var cardRarityPartsNode = _gachaRarityCardPartsNode[i];
                var rarityCard = Instantiate(_gachaRarityCard, cardRarityPartsNode.transform, false);

                // いつかリソースが変わる可能性があるから
                // それに対応するために、画像の存在チェックして
                // なければ適当な画像を返すようにしておく
                if (!rarityCardSprites.TryGetValue(rarityCardImageId, out sprite))
                {
                    // First() on an empty dictionary throws InvalidOperationException.
                    sprite = rarityCardSprites.First().Value;
                }

                // Passing true also includes inactive child images, so every image in the new card
                // gets the sprite and is switched on.
                rarityCard.GetComponentsInChildren<Image>(true).ToList().ForEach(image =>
                {
                    image.sprite = sprite;
                    image.gameObject.SetActive(true);
                });

                // リザルトカードから排出したのが。常設かどうか
                _centerRarityCardSprites.Enqueue(sprite);

                // Repeats the blue or red choice from SetBackgroundAndPartsEffect for slot i only.
                if (viewModel.GachaGoodsType == GoodsType.Equipment)
                {
                    _spriteAnimationBlue[i].SetActive(false);
                    _spriteAnimationRed[i].SetActive(true);
                }
                else
                {
                    _spriteAnimationRed[i].SetActive(false);
                    _spriteAnimationBlue[i].SetActive(true);
                }

                //開封演出音のセットアップ
                _openRarityCardJingleList.Add(_partsTypeAudio[cardRarityType]);
                

                // Switches on all rarity card images; repeating this in each iteration leaves the
                // same end state.
                _gachaRarityCardImage.ForEach(image => image.gameObject.SetActive(true));

                // 演出を再生
                animationList.Add(PlayResultAnimation(result));
            });
            
            //演出を再生
            animationList.Add(PlayWaitingResultAnimation());
            
            //各演出をタップ待機、スキップボタンで待機、結果待機
            OnClickTap()
                .First()
                .Subscribe(e =>
                {
                    // Concat subscribes to each step only after the previous one completes. After
                    // the waiting step ends, the first click on _clickTrigger runs the end
                    // processing. TakeUntilDestroy stops the chain if the animator's object is
                    // destroyed.
                    animationList.Concat()
                        .Concat(_clickTrigger.OnPointerClickAsObservable()
                            .First()
                            .Do(_ =>
                            {
                                ProcessWhenEndAnimationGachaResult();
                            }).AsUnitObservable())
                        .TakeUntilDestroy(_animator)
                        .Subscribe()
                        .AddTo(this);
                }).AddTo(this);
        }

        /// <summary>
        /// The skip button can end the animation at any point, even while the Concat chain is still
        /// running. The NEW icon sprite is loaded once here and shared by the character and
        /// equipment icons; a load failure is only logged.
        /// </summary>
        void Start()
        {
            //ガチャ演出中にスキップしてリザルトへ遷移
            OnClickSkipButton()
                .Subscribe(_ => { ProcessWhenEndAnimationGachaResult(); })
                .AddTo(this);

            CommonIconLoader.LoadNewIconImage()
                .Subscribe(sprite =>
                {
                    _charaNewIconImage.sprite = sprite;
                    _equipNewIconImage.sprite = sprite;
                }, (ex) =>
                {
                    Debug.LogError("NEWアイコンの読み込みに失敗しました");
                    Debug.LogException(ex);
                })
                .AddTo(this);
        }

        /// <summary>
        /// With no visual view model, it closes the popup and may open the new-character list and
        /// the episode-release popup. Otherwise it waits for the popup to close, then binds and
        /// moves to the gacha result transition.
        /// </summary>
        void ProcessWhenEndAnimationGachaResult()
        {
            if (_viewModel.GachaVisualViewModel == null)
            {
                // ポップアップを閉じて
                PopupController.Instance.CloseStartAsCoroutine();

                //キャラが新規取得していた場合新規取得キャラ一覧を開く
                var newCharslist = _viewModel.GetReceivedGachaResult().NewCharacters;
                // Both lists are checked for null and for zero entries, so an empty result opens
                // nothing.
                if (newCharslist != null && newCharslist.Count > 0)
                {
                    var transition = PopupController.Instance.GetTransition<SubPageFirstAvailableCharaTransition>();

                    transition.SetNewCharacters(newCharslist);
                    TransitionController.Instance.Transition(transition);
                }
                
                //新しくエピソードが解放されていたらポップアップを開く
                var newEpisodes = _viewModel.GetReceivedGachaResult().NewEpisodes;
                if (newEpisodes != null && newEpisodes.Count > 0)
                {
                    // Only the first new episode's group is offered for reading; any others are
                    // not used here.
                    PopupController.Instance.GetCommonPopupTransition(POPUP_RELEASE_CHARECTER_EPISODE);
                    SetEpisodePopupButton(newEpisodes[0].GroupID);
                }
                return;
            }
            // ポップアップを閉じて
            Observable.FromCoroutine(PopupController.Instance.Close).Subscribe(_ =>
            {
                // resultへのトランジションを受け取る
                var transition = PopupController.Instance.GetTransition<GachaResultTransition>();
                // If the result transition is already the current popup, it is closed at once
                // before being bound again and transitioned to.
                if (PopupController.Instance.CurrentPopupTransition != null &&
                    PopupController.Instance.CurrentPopupTransition == transition)
                {
                    PopupController.Instance.CloseImmediately();
                }

                // resultへVisualViewModel,レスポンスを渡す
                transition.BindData(_viewModel.GachaVisualViewModel, _viewModel.GetReceivedGachaResult());
                // 遷移する
                TransitionController.Instance.Transition(transition);
            }).AddTo(this);
        }

        /// <summary>
        /// Listens for a button choice on the episode-release popup: Button2 opens the episode
        /// reader and closes all popups, while any other choice closes only the top popup.
        /// </summary>
        private void SetEpisodePopupButton(GroupID groupId)
        {
            //処理終了時にSubscribからDisposableの所をまとめでDisposeされる
            PopupController.Instance.ObservableCommonPopupSelectButton(POPUP_RELEASE_CHARECTER_EPISODE).Subscribe(
                selectType =>
                {
                    if (selectType == SelectType.Button2)
                    {
                        OnClickEpisode(groupId);
                        PopupController.Instance.CloseAllStartAsCoroutine();
                        return;
                    }
                    
                    PopupController.Instance.CloseStartAsCoroutine();
                });
        }
        
        /// <summary>
        /// Gets the episode reading transition from PageRouter, binds the group id, then starts the
        /// transition.
        /// </summary>
        void OnClickEpisode(GroupID groupId)
        {
            var transition = PageRouter.Instance.GetTransition<EpisodeReadingTransition>();
            
            transition.Bind(groupId);
            TransitionController.Instance.Transition(transition);
        }

        //ガチャ結果待機演出中（GachaAnimaiton_WaitingResult）
        public void PlayGachaTapWaitJingle()
        {
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(JingleType.GachaTapWait);
        }
        
        //結果表示開封演出（GachaAnimaiton_ResultNormal( or ResultRare)）
        public void PlayOpenRarityJingle(int key)
        {
            // The key is a result position: 0 plays the opening jingle chosen for the first
            // result's card rarity. A key at or beyond the number of results throws
            // ArgumentOutOfRangeException.
            SingletonMonoBehaviour<SoundPlayer>.Instance.PlayJingle(_openRarityCardJingleList[key]);
        }

        //アニメーションイベントからムービーを再生する
        public void OnAppearanceGachaBreakMovie()
        {
            // Starts the break movie and the texture loop movie together; MainTextureLoopOn and
            // BreakMoveiStart start each of them alone.
            Debug.Log("OnAppearanceGachaBreakMovie");
            _gachaBreakMovie.Play();
            _movieTextureLoop.Play();
        }
        
        // movieopenをオン
        public void OnMovieStart() {
            _movieOpen.Play();
        }
        
        public void MainTextureLoopOn() {
            _movieTextureLoop.Play();
        }

        //ムービーを再生する
        public void BreakMoveiStart()
        {
            _gachaBreakMovie.Play();
        }
    }
}
