/*
 * Drives a Unity test screen for the TORVATRA SDK: it runs batch and request REST calls, web-view
 * flows and a full test chain, and writes every step to an on-screen log and the Unity console.
 * Each test is a deferred observable. It logs a start line, calls RestApiHelper or SdkPlugin, and
 * logs either the result or the error, after which the error is swallowed so later tests still
 * run. Successful calls store friends, the profile, a payment, user texts and ignore-list
 * candidates in reactive fields. Later tests read those fields through the CheckAndGet helpers,
 * and subscriptions set up in Awake enable the buttons that depend on them. Log lines come back
 * through the ObservableLogger listener and are drawn on the main thread, reusing Text items kept
 * after a clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Diagnostics;
using TORVATRA.Unity.Api;

namespace TORVATRA.Unity.Sample
{
    /// <summary>
    /// テストコード置場
    /// </summary>
    public class TestUIController : MonoBehaviour
    {
        /// <summary>
        /// Name of the logger the tests write to. Awake filters the global ObservableLogger stream
        /// by this exact name, so only this logger's entries reach the console copy and the
        /// on-screen view.
        /// </summary>
        const string LoggerName = "TORVATRA SDK TEST";

        /// <summary>
        /// Every test method, DumpError and the obsolete-API test write through this single logger.
        /// Its name is what the listener in Awake matches on.
        /// </summary>
        private UniRx.Diagnostics.Logger _logger = new UniRx.Diagnostics.Logger(LoggerName);

        /// <summary>
        /// Holds log Text items that the clear button has deactivated. New log entries pop from
        /// this stack before instantiating another prefab, so each cleared item is reused, most
        /// recently cleared first.
        /// </summary>
        private Stack<Text> _textObjectCache = new Stack<Text>();

        // シーン上テキスト
        public Text userIdText;
        /// <summary>
        /// Shows the nickname of the latest profile pushed into _myProfile. The matching userIdText
        /// field above shows the id from the same profile.
        /// </summary>
        public Text nicknameText;

        // API取得結果
        private ReactiveProperty<Person> _myProfile = new ReactiveProperty<Person>();
        /// <summary>
        /// Friends keyed by user id. Filled by the friend-list tests, where a repeated id replaces
        /// its entry instead of adding another. Its count gates the message and thumbnail buttons,
        /// and each new entry also becomes an ignore-list candidate.
        /// </summary>
        private ReactiveDictionary<string, Person> _myFriends = new ReactiveDictionary<string, Person>();
        /// <summary>
        /// The payment returned by TestRequestPostPayment. TestBatchGetPayment reads its paymentId
        /// and TestOpenPaymentView passes it to the payment view; while it is null, both of their
        /// buttons stay disabled.
        /// </summary>
        private ReactiveProperty<Payment> _payment = new ReactiveProperty<Payment>();
        /// <summary>
        /// User texts keyed by textId. TestRequestPostInspection adds to it,
        /// TestRequestDeleteInspection removes up to three entries, and the get, put and delete
        /// inspection tests all need at least one entry.
        /// </summary>
        private ReactiveDictionary<string, UserText> _userTexts = new ReactiveDictionary<string, UserText>();
        /// <summary>
        /// Candidate user ids for the ignore-list exists checks. Ids come from friends added to
        /// _myFriends, which are deduplicated there, and from the ignore-list fetches, which add
        /// ids without checking for duplicates. The last entry is the one used.
        /// </summary>
        private ReactiveCollection<string> _ignoreTargetIds = new ReactiveCollection<string>();

        // UI
        public Button clearAllLogsButton;
        /// <summary>
        /// The scroll view whose content object parents every log line. Awake scrolls it after each
        /// new line is appended.
        /// </summary>
        public ScrollRect logViewScrollRect;
        /// <summary>
        /// Prefab that must carry a Text component. It is instantiated only when _textObjectCache
        /// is empty.
        /// </summary>
        public GameObject logViewItemPrefab;
        /// <summary>
        /// Overlay that ShowLoading activates while a button-started test runs and deactivates when
        /// the test ends.
        /// </summary>
        public CanvasGroup loadingView;

        // テスト群
        public Button testAllAPIsButton;
        /// <summary>
        /// Runs TestObsoleteAPIs.Test directly on click, without the loading overlay.
        /// </summary>
        public Button testObsoleteAPIsButton;

        // Batch API系テスト
        public Button batchGetProfileButton;
        /// <summary>
        /// Batch buttons are assigned in the Inspector. Awake wires each one to its test, and
        /// disables the message, thumbnail, payment, inspection and ignore-list exists buttons
        /// until the state those tests need has been fetched.
        /// </summary>
        public Button batchGetFriendsButton;
        public Button batchPostMessageButton;
        public Button batchGetPaymentButton;
        public Button batchGetInspectionButton;    // v2.5.0対応
        public Button batchGetIgnorelistButton;    // v2.5.0対応
        public Button batchExistsInIgnorelistButton; // v2.5.0対応
        public Button batchGetThumbnailButton;     // v2.5.0対応
        public Button batchPostMakeRequestButton;  // v2.5.0対応

        // Request API系テスト
        public Button requestGetMyProfileButton;
        /// <summary>
        /// Request buttons follow the same scheme as the batch ones. The message, thumbnail,
        /// get/put/delete inspection and exists-in-my-ignorelist buttons are enabled only while the
        /// state they read is present.
        /// </summary>
        public Button requestGetMyFriendsButton;
        public Button requestPostActivityButton;
        public Button requestPostMessageButton;
        public Button requestPostPaymentButton;
        public Button requestGetInspectionButton;  // v2.5.0対応
        public Button requestPutInspectionButton;  // v2.5.0対応
        public Button requestPostInspectionButton; // v2.5.0対応
        public Button requestDeleteInspectionButton; // v2.5.0対応
        public Button requestGetMyIgnorelistButton;  // v2.5.0対応
        public Button requestExistsInMyIgnorelistButton; // v2.5.0対応
        public Button requestGetThumbnailButton;   // v2.5.0対応

        // WebView系テスト
        public Button openInviteViewButton; // v2.0.0対応
        /// <summary>
        /// Opens the payment web view for the stored payment. It is enabled only once _payment
        /// holds a value.
        /// </summary>
        public Button openPaymentViewButton;  // v2.5.0対応

        /// <summary>
        /// Wires everything once, in this order: plugin init, log rendering, the full test chain,
        /// the button-state subscriptions, then the click handlers. The chain built here
        /// concatenates the tests so that producers run before consumers: friend lists before
        /// single-friend, message and thumbnail tests; PostPayment before BatchGetPayment;
        /// PostInspection before Put, Get and Delete. It then subscribes on the thread pool, so in
        /// a full run the test bodies and their log calls happen off the main thread.
        /// </summary>
        void Awake()
        {
            // Runs before any test can be subscribed, so every test started later finds the plugin
            // initialized.
            SdkPlugin.Initialize();

            // ログ出力
            var observableListener =
                ObservableLogger.Listener.
                Where(x => x.LoggerName == LoggerName);

            // First listener branch: copies each entry with a fixed prefix added to its message
            // and sends the copy to the Unity console on the main thread. The on-screen view below
            // uses the message without the prefix.
            observableListener.
                Select(x => new LogEntry(
                    x.LoggerName, x.LogType, x.Timestamp,
                    "[TORVATRA SDK TEST]: " + x.Message, x.Context, x.Exception, x.StackTrace, x.State)).
                ObserveOnMainThread().
                LogToUnityDebug().
                AddTo(this);

            // Second listener branch: renders each entry as a Text line. ObserveOnMainThread is
            // needed because log calls can come from thread-pool threads in the full run, and
            // Unity UI objects may only be touched on the main thread.
            observableListener.
                ObserveOnMainThread().
                Subscribe(x =>
                {
                    Text logTextItem;
                    // Reuse path: a cached item is still a child of the content but was
                    // deactivated somewhere in the middle of the list, so it is moved to the last
                    // sibling slot and reactivated to appear as the newest line.
                    if (_textObjectCache.Count > 0) {
                        logTextItem = _textObjectCache.Pop();
                        logTextItem.rectTransform.SetSiblingIndex(logTextItem.rectTransform.parent.childCount - 1);
                        logTextItem.gameObject.SetActive(true);
                    } else {
                        // No cached item: a fresh prefab instance is created. It gets its parent
                        // below, after its text and colour are set.
                        logTextItem = Instantiate(logViewItemPrefab).GetComponent<Text>();
                    }
                    logTextItem.text = x.Message;
                    // Colours by level. Exception entries, such as the final line from DumpError,
                    // are magenta; Error and Assert are red; Warning is yellow; Log and any other
                    // type fall to white.
                    switch (x.LogType) {
                        case LogType.Exception:
                            logTextItem.color = Color.magenta;
                            break;
                        case LogType.Warning:
                            logTextItem.color = Color.yellow;
                            break;
                        case LogType.Error:
                            logTextItem.color = Color.red;
                            break;
                        case LogType.Assert:
                            logTextItem.color = Color.red;
                            break;
                        case LogType.Log:
                        default:
                            logTextItem.color = Color.white;
                            break;
                    }
                    // Passing false keeps the item's local layout values instead of preserving its
                    // world position. For a reused item the parent is already the content.
                    logTextItem.rectTransform.SetParent(logViewScrollRect.content, false);
                    // A normalized position of (0,0) scrolls to the bottom-left end of the
                    // content, where the item just placed last shows up.
                    logViewScrollRect.normalizedPosition = new Vector2(0f, 0f);
                }).
                AddTo(this);

            // 実行検証テスト
            var testBatch =
                TestBatchGetProfile().
                Concat(TestBatchGetFriends()).
                Concat(TestBatchGetFriend()).
                Concat(TestBatchPostMessage()).

                // v2.5.0
                Concat(TestBatchGetIgnorelist()).
                Concat(TestBatchExistsInIgnorelist()).
                Concat(TestBatchGetThumbnail()).
                Concat(TestBatchPostMakeRequest()).

                Concat(TestRequestGetProfile()).
                Concat(TestRequestGetFriends()).
                Concat(TestRequestGetFriend()).
                Concat(TestRequestGetMyProfile()).
                Concat(TestRequestGetMyFriends()).
                Concat(TestRequestGetMyFriend()).
                Concat(TestRequestPostActivity()).
                Concat(TestRequestPostMessage()).
                Concat(TestRequestPostPayment()).

                // v2.0.1 リファレンス検証
                Concat(TestBatchGetPayment()).
                // v2.5.0
                Concat(TestRequestPostInspection()).
                Concat(TestRequestPutInspection()).
                Concat(TestBatchGetInspection()).
                Concat(TestRequestGetInspection()).
                Concat(TestRequestDeleteInspection()).

                // v2.5.0 リファレンス検証
                Concat(TestRequestGetIgnorelist()).
                Concat(TestRequestExistsInIgnorelist()).
                Concat(TestRequestGetMyIgnorelist()).
                Concat(TestRequestExistsInMyIgnorelist()).

                Concat(TestRequestGetThumbnail()).

                SubscribeOn(Scheduler.ThreadPool);

            // Clearing hides lines instead of destroying them, so their Text components can be
            // recycled by the renderer above.
            clearAllLogsButton.OnClickAsObservable().
                Subscribe(_ =>
                {
                    // Iterating a RectTransform walks its direct children, so this covers every
                    // log line under the content.
                    foreach (RectTransform item in logViewScrollRect.content) {
                        // Skipping inactive items keeps each one in the stack only once; without
                        // this, a second clear would push items already cached.
                        if (!item.gameObject.activeSelf) {
                            continue;
                        }
                        item.gameObject.SetActive(false);
                        // The pushed Text is popped again by the next log entry, in last-in,
                        // first-out order.
                        _textObjectCache.Push(item.gameObject.GetComponent<Text>());
                    }
                });

            // プロフィール更新時にシーン上テキスト表示を更新
            _myProfile.
                Where(x => x != null).
                ObserveOnMainThread().
                Subscribe(x => {
                    // The null filter drops empty values, such as the property's starting value,
                    // so the texts change only once a profile test has succeeded.
                    userIdText.text = x.id;
                    nicknameText.text = x.nickname;
                });

            // フレンドが0人以上なら特定ボタンが有効に
            _myFriends.
                ObserveCountChanged().
                StartWith(0).
                Select(x => x > 0).
                ObserveOnMainThread().
                Subscribe(x => {
                    // ObserveCountChanged fires only on change. StartWith(0) therefore forces
                    // these four buttons off at startup until a friend list adds at least one
                    // entry; a count that drops back to 0 would disable them again.
                    batchPostMessageButton.interactable = x;
                    batchGetThumbnailButton.interactable = x;
                    requestPostMessageButton.interactable = x;
                    requestGetThumbnailButton.interactable = x;
                });

            // 禁止リストテストのためのユーザーID候補取得
            _myFriends.ObserveAdd().
                ObserveOnMainThread().
                Subscribe(x =>
                {
                    // Each newly added friend becomes an ignore-list candidate. The Contains check
                    // keeps the same id from being listed twice through this path.
                    if (!_ignoreTargetIds.Contains(x.Value.id)) {
                        _ignoreTargetIds.Add(x.Value.id);
                    }
                });

            // 支払い情報が取得できていれば特定ボタンが有効に
            _payment.
                Select(x => x != null).
                ObserveOnMainThread().
                Subscribe(x => {
                    // The payment is never cleared here, so once RequestPostPayment succeeds both
                    // buttons stay enabled; a null value keeps them disabled.
                    batchGetPaymentButton.interactable = x;
                    openPaymentViewButton.interactable = x;
                });

            // v2.5.0
            // ユーザー入力文情報が取得できていれば特定ボタンが有効に
            _userTexts.
                ObserveCountChanged().
                StartWith(0).
                Select(x => x > 0).
                ObserveOnMainThread().
                Subscribe(x =>
                {
                    // Only PostInspection adds to _userTexts, so these four buttons remain off
                    // until it succeeds. They turn off again if DeleteInspection empties the
                    // dictionary.
                    batchGetInspectionButton.interactable = x;
                    requestGetInspectionButton.interactable = x;
                    requestPutInspectionButton.interactable = x;
                    requestDeleteInspectionButton.interactable = x;
                });

            // v2.5.0
            // 禁止リストを取得できていれば特定ボタンが有効に
            _ignoreTargetIds.
                ObserveCountChanged().
                StartWith(0).
                Select(x => x > 0).
                ObserveOnMainThread().
                Subscribe(x =>
                {
                    // Enabled while at least one candidate id exists; the candidate ids come from
                    // friend additions or from ignore-list fetches.
                    batchExistsInIgnorelistButton.interactable = x;
                    requestExistsInMyIgnorelistButton.interactable = x;
                });

            // ボタン動作
            testAllAPIsButton.OnClickAsObservable().
                SelectMany(ShowLoading(testBatch)).
                Subscribe();
            // Runs synchronously in the click handler and hands over the shared logger, so its
            // output goes through the same listener and view.
            testObsoleteAPIsButton.OnClickAsObservable().
                Subscribe(_ => TestObsoleteAPIs.Test(_logger));

            // Each button wraps a single test in ShowLoading. The wrapped observable is built once
            // here, but SelectMany subscribes to it on every click, and the Defer inside re-runs
            // the whole test for each click.
            batchGetProfileButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetProfile())).
                Subscribe();
            batchGetFriendsButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetFriends())).
                Subscribe();
            batchPostMessageButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchPostMessage())).
                Subscribe();
            batchGetPaymentButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetPayment())).
                Subscribe();
            batchGetInspectionButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetInspection())).
                Subscribe();
            batchGetIgnorelistButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetIgnorelist())).
                Subscribe();
            batchExistsInIgnorelistButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchExistsInIgnorelist())).
                Subscribe();
            batchGetThumbnailButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchGetThumbnail())).
                Subscribe();
            batchPostMakeRequestButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestBatchPostMakeRequest())).
                Subscribe();

            requestGetMyProfileButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestGetMyProfile())).
                Subscribe();
            requestGetMyFriendsButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestGetMyFriends())).
                Subscribe();
            requestPostActivityButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestPostActivity())).
                Subscribe();
            requestPostMessageButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestPostMessage())).
                Subscribe();
            requestPostPaymentButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestPostPayment())).
                Subscribe();
            requestGetInspectionButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestGetInspection())).
                Subscribe();
            requestPutInspectionButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestPutInspection())).
                Subscribe();
            requestPostInspectionButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestPostInspection())).
                Subscribe();
            requestDeleteInspectionButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestDeleteInspection())).
                Subscribe();
            requestGetMyIgnorelistButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestGetMyIgnorelist())).
                Subscribe();
            requestExistsInMyIgnorelistButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestExistsInMyIgnorelist())).
                Subscribe();
            requestGetThumbnailButton.OnClickAsObservable().
                SelectMany(ShowLoading(TestRequestGetThumbnail())).
				Subscribe();

            // The invite view is started without ShowLoading, so the loading overlay is not shown
            // while it is open.
            openInviteViewButton.OnClickAsObservable().
                SelectMany(TestOpenInviteView()).
				Subscribe();
            // Also runs without the overlay. TestOpenPaymentView needs a stored payment, which the
            // button's interactable state already requires.
            openPaymentViewButton.OnClickAsObservable().
                SelectMany(TestOpenPaymentView()).
                Subscribe();
        }

        /// <summary>
        /// v1.0.0対応 一括取得: 本人情報取得テスト
        /// </summary>
        /// <returns>The batch get profile.</returns>
        private IObservable<Unit> TestBatchGetProfile()
        {
            // Every test follows this shape. Defer runs the body at each subscription, so ids and
            // stored state are read when the test runs, and an exception thrown in the body, such
            // as a TestException from a check helper, arrives as an error instead of escaping. Do
            // logs success or failure. CatchIgnore then ends on any error with an empty
            // completion, so a concatenated chain continues, and Select turns the result into Unit
            // so every test has the same type.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetProfile 開始");

                    // The user id is read inside the deferred body, so it reflects the login state
                    // at the moment the test starts.
                    var userId = SdkPlugin.loginInfo.userId;
                    _logger.LogFormat("ユーザー(ID:{0})のプロフィールを取得", userId);

                    // Five fields are requested, and each one is logged in the success handler,
                    // addresses.formatted included.
                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);
                    parameterBuilder.fields.Add(Person.Fields.Addresses);
                    parameterBuilder.fields.Add(Person.Fields.Birthday);

                    return RestApiHelper.Batch.GetProfile(userId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetProfile 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    // A profile request is read as a single entry, and only the first entry is
                    // used.
                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    _logger.Log("自己紹介: " + entry.aboutMe);
                    _logger.Log("都道府県コード: " + entry.addresses.formatted);
                    _logger.Log("誕生日: " + entry.birthday);

                    // Pushing the entry into _myProfile updates the on-screen id and nickname
                    // through the subscription set up in Awake.
                    _myProfile.Value = entry;
                },
                error =>
                {
                    // The red failure line is followed by DumpError's details. CatchIgnore then
                    // swallows the same error.
                    _logger.Error("BatchGetProfile 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 一括取得: フレンド一覧取得テスト
        /// </summary>
        /// <returns>The batch get friends.</returns>
        private IObservable<Unit> TestBatchGetFriends()
        {
            // Fetches one page of the user's friends and merges it into _myFriends. The tests
            // after it in the full chain depend on that data.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetFriends 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    _logger.LogFormat("ユーザー(ID:{0})のフレンドリストを取得", userId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);
                    parameterBuilder.fields.Add(Person.Fields.HasApp);
                    // Asks for at most three friends starting at index 1. For example, with ten
                    // friends only that first page of up to three is logged and stored.
                    parameterBuilder.count = 3;
                    parameterBuilder.startIndex = 1;

                    return RestApiHelper.Batch.GetFriends(userId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetFriends 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    // Logs the four requested fields for every entry on the returned page.
                    foreach (var item in result.GetEntry()) {
                        _logger.Log("ユーザーID: " + item.id);
                        _logger.Log("ニックネーム: " + item.nickname);
                        _logger.Log("自己紹介: " + item.aboutMe);
                        _logger.Log("HasApp: " + item.hasApp);
                    }

                    // The indexer adds unknown ids, which raises the count change that enables
                    // buttons and the add event that records ignore candidates. Ids already stored
                    // are replaced, so repeated runs do not grow the dictionary.
                    result.GetEntry().ToList().ForEach(x => _myFriends[x.id] = x);
                },
                error =>
                {
                    _logger.Error("BatchGetFriends 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 一括取得: フレンド個別取得テスト
        /// </summary>
        /// <returns>batch get friend.</returns>
        private IObservable<Unit> TestBatchGetFriend()
        {
            // Reads a single friend. It needs a friend list already stored, which the full chain
            // provides by running TestBatchGetFriends first.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetFriend 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    // Throws TestException when no friends are stored. Because it runs inside
                    // Defer, the failure is logged as an error and the chain moves on.
                    var friendId = CheckAndGetSomeFriendId();
                    _logger.LogFormat("ユーザー(ID:{0})のフレンド(ID:{1})を取得", userId, friendId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    return RestApiHelper.Batch.GetFriend(userId, friendId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetFriend 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    // Only the first entry of the response is logged; nothing is stored.
                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    _logger.Log("自己紹介: " + entry.aboutMe);
                },
                error =>
                {
                    _logger.Error("BatchGetFriend 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 一括取得: フレンド一覧とフレンドへのメッセージ送信テスト
        /// </summary>
        /// <returns>The batch post message.</returns>
        private IObservable<Unit> TestBatchPostMessage()
        {
            // Posts one message to every stored friend. It fails through TestException when the
            // friend list is empty.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchPostMessage 開始");

                    var message = new Message();
                    message.title = "メッセージのタイトル";
                    message.body = "メッセージの本文";
                    // Every known friend id becomes a recipient, so the recipient count equals the
                    // size of _myFriends at run time.
                    foreach (var id in CheckAndGetFriendIds())
                    {
                        message.recipients.Add(id);
                    }
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Canvas,
                        value = "?appParams=" + Uri.EscapeDataString("http://example.com"),
                    });
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Touch,
                        value = "http://sp.example.com",
                    });
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Mobile,
                        value = "http://p.example.com",
                    });

                    // The response has no entries to read, so the success handler logs only the
                    // status and paging fields.
                    return RestApiHelper.Batch.PostMessage(message);
                }).
                Do(result =>
                {
                    _logger.Log("BatchPostMessage 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);
                },
                error =>
                {
                    _logger.Error("BatchPostMessage 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Unit>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.0.0対応 一括取得: 支払い情報取得テスト
        /// </summary>
        /// <returns>The batch get payment.</returns>
        private IObservable<Unit> TestBatchGetPayment()
        {
            // Reads back the payment created by TestRequestPostPayment; in the full chain it runs
            // after that test for this reason.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetPayment 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    // Throws TestException when no payment is stored, which is logged as the
                    // failure of this test.
                    var paymentId = CheckAndGetPayment().paymentId;

                    return RestApiHelper.Batch.GetPayment(userId, paymentId);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetPayment 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    // The first entry is the requested payment. Each of its items is then logged
                    // on tab-indented lines.
                    var entry = result.GetFirstEntry();
                    _logger.Log("ペイメントID: " + entry.paymentId);
                    _logger.Log("ステータス: " + entry.status);
                    _logger.Log("メッセージ: " + entry.message);
                    _logger.Log("注文日時: " + entry.orderedTime);

                    foreach (var item in entry.paymentItems)
                    {
                        _logger.Log("\t単価: " + item.unitPrice);
                        _logger.Log("\t個数: " + item.quantity);
                        _logger.Log("\t説明: " + item.description);
                    }
                },
                error =>
                {
                    _logger.Error("BatchGetPayment 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Payment>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 一括取得: ユーザー入力文情報取得テスト
        /// </summary>
        /// <returns>The batch get inspection.</returns>
        private IObservable<Unit> TestBatchGetInspection()
        {
            // Reads the inspection state of every stored user text in a single call.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetInspection 開始");

                    // Sends every stored textId. An empty dictionary makes CheckAndGetUserTexts
                    // throw before any request is made.
                    return RestApiHelper.Batch.GetInspection(CheckAndGetUserTexts().Select(x => x.textId));
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetInspection 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry())
                    {
                        _logger.Log("ユーザー入力文ID: " + item.textId);
                        _logger.Log("ゲームID: " + item.appId);
                        _logger.Log("入力したユーザーのID: " + item.authorId);
                        _logger.Log("実行中ゲームの所有者ID: " + item.ownerId);
                        _logger.Log("テキスト内容: " + item.data);
                        _logger.Log("状態: " + item.status);
                    }
                },
                error =>
                {
                    _logger.Error("BatchGetInspection 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<UserText>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 一括取得: 禁止リスト取得テスト
        /// </summary>
        /// <returns>The batch get ignorelist.</returns>
        private IObservable<Unit> TestBatchGetIgnorelist()
        {
            // Fetches the user's ignore list and adds each target id to the candidate collection
            // that the exists checks read.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetIgnorelist 開始");

                    var userId = SdkPlugin.loginInfo.userId;

                    return RestApiHelper.Batch.GetIgnorelist(userId);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry())
                    {
                        _logger.Log("禁止リスト所持者ユーザーのID: " + item.id);
                        _logger.Log("禁止リスト対象者ユーザーのID: " + item.ignorelistId);
                        // Unlike the friend path in Awake, ids are added here without a Contains
                        // check, so an id already present can appear twice.
                        _ignoreTargetIds.Add(item.ignorelistId);
                    }
                },
                error =>
                {
                    _logger.Error("BatchGetIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Ignorelist>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 一括取得: 指定したユーザーが禁止リストに含まれているか取得テスト
        /// </summary>
        /// <returns>The batch exists in ignorelist.</returns>
        private IObservable<Unit> TestBatchExistsInIgnorelist()
        {
            // Asks whether the most recently added candidate id is on the user's ignore list.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchExistsInIgnorelist 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    // Uses the last candidate. With no candidates it throws TestException and the
                    // test ends as a logged failure.
                    var ignoreTargetId = CheckAndGetSomeIgnoreTargetId();
                    _logger.LogFormat("ユーザー(ID:{0})の禁止リストにユーザー(ID:{1})が含まれているか", userId, ignoreTargetId);

                    return RestApiHelper.Batch.ExistsInIgnorelist(userId, ignoreTargetId);
                }).
                Do(result =>
                {
                    _logger.Log("BatchExistsInIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    // The single boolean entry picks the ending of the message; the string is
                    // already built before it is passed, and no format arguments follow.
                    _logger.LogFormat("結果: 含まれて" + (result.GetFirstEntry() ? "いる" : "いない"));
                },
                error =>
                {
                    _logger.Error("BatchExistsInIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<bool>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 一括取得: フレンドのサムネイル情報取得テスト
        /// </summary>
        /// <returns>The batch get thumbnail.</returns>
        private IObservable<Unit> TestBatchGetThumbnail()
        {
            // Requests large thumbnails for every stored friend in a single call.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("BatchGetThumbnail 開始");

                    var parameterBuilder = new ThumbnailQueryParameterBuilder();
                    // Huge is the size requested from the thumbnail API for every id passed below.
                    parameterBuilder.size = Thumbnail.Size.Huge;

                    // CheckAndGetFriendIds supplies all friend ids and throws when the list is
                    // empty.
                    return RestApiHelper.Batch.GetThumbnail(CheckAndGetFriendIds(), parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("BatchGetThumbnail 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry())
                    {
                        _logger.Log("ユーザーのID: " + item.id);
                        _logger.Log("ユーザーのプロフィール画像URL: " + item.url);
                    }
                },
                error =>
                {
                    _logger.Error("BatchGetThumbnail 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Thumbnail>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 一括取得: 任意のウェブについて、リクエスト代理実行するテスト
        /// </summary>
        /// <returns>The batch post make request.</returns>
        private IObservable<Unit> TestBatchPostMakeRequest()
        {
            // Has the API server call an external URL with fixed parameters, then logs the raw
            // response it relays.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.LogFormat("{0} 開始", "BatchPostMakeRequest");

                    // Makerequest実行先ウェブURL
                    var callbackUrl = "http://callback.example/sg/sbx-app/payment_callback.php?name=common1";

                    // Makerequest実行時引数としてAPIサーバに渡されるパラメータ
                    var parameters = new Dictionary<string, string>();
                    // Dictionary.Add throws on a duplicate key, so each parameter name must appear
                    // once.
                    parameters.Add("key1", "value1");
                    parameters.Add("key2", "バリュー2");

                    _logger.Log("Callback URL: " + callbackUrl);

                    return RestApiHelper.Batch.PostMakeRequest(callbackUrl, parameters);
                }).
                Do(result =>
                {
                    _logger.LogFormat("{0} 成功", "BatchPostMakeRequest");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("rc: " + result.rc);
                    _logger.Log("body: \n" + result.body);
                    _logger.Log("headers:");
                    // Each response header is logged as a tab-indented "key: value" line.
                    foreach (var item in result.headers)
                    {
                        _logger.LogFormat("\t{0}: {1}", item.Key, item.Value);
                    }
                },
                error =>
                {
                    _logger.ErrorFormat("{0} 失敗", "BatchPostMakeRequest");
                    DumpError(error);
                }).
                CatchIgnore<MakeRequestResult>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 本人情報取得テスト
        /// </summary>
        /// <returns>The request get profile.</returns>
        private IObservable<Unit> TestRequestGetProfile()
        {
            // Same profile read as the batch version but through RestApiHelper.Request, with three
            // fields requested.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetProfile 開始");

                    // 取得したいユーザーのIDとフィールド群
                    var userId = SdkPlugin.loginInfo.userId;
                    _logger.LogFormat("ユーザー(ID:{0})のプロフィールを取得", userId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    return RestApiHelper.Request.GetProfile(userId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetProfile 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    _logger.Log("自己紹介: " + entry.aboutMe);

                    // Also pushes the result into _myProfile, so either profile test refreshes the
                    // on-screen texts.
                    _myProfile.Value = entry;
                },
                error =>
                {
                    _logger.Error("RequestGetProfile 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: フレンド一覧取得テスト
        /// </summary>
        /// <returns>The request get friends.</returns>
        private IObservable<Unit> TestRequestGetFriends()
        {
            // Request-path counterpart of TestBatchGetFriends. It uses the same three-per-page
            // paging and merges the result into _myFriends.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetFriends 開始");

                    // 取得したいユーザーのIDとフィールド群
                    var userId = SdkPlugin.loginInfo.userId;
                    _logger.LogFormat("ユーザー(ID:{0})のフレンドリストを取得", userId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    // ページング
                    parameterBuilder.count = 3;
                    // Together with count 3 above, this asks for the first page of at most three
                    // friends.
                    parameterBuilder.startIndex = 1;

                    return RestApiHelper.Request.GetFriends(userId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetFriends 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry()) {
                        _logger.Log("ユーザーID: " + item.id);
                        _logger.Log("ニックネーム: " + item.nickname);
                        _logger.Log("自己紹介: " + item.aboutMe);
                    }

                    // Same merge as the batch version: new ids enable the dependent buttons and
                    // become ignore candidates, while known ids are replaced.
                    result.GetEntry().ToList().ForEach(x => _myFriends[x.id] = x);
                },
                error =>
                {
                    _logger.Error("RequestGetFriends 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: フレンド個別取得テスト
        /// </summary>
        /// <returns>request get friend.</returns>
        private IObservable<Unit> TestRequestGetFriend()
        {
            // Single-friend read through the request path. It needs a stored friend list, just as
            // the batch version does.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetFriend 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    // Picks the last stored friend id, or throws TestException when there is none.
                    var friendId = CheckAndGetSomeFriendId();
                    _logger.LogFormat("ユーザー(ID:{0})のフレンド(ID:{1})を取得", userId, friendId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    return RestApiHelper.Request.GetFriend(userId, friendId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetFriend 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    _logger.Log("自己紹介: " + entry.aboutMe);
                },
                error =>
                {
                    _logger.Error("RequestGetFriend 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 自分本人のプロフィール取得テスト
        /// </summary>
        /// <returns>The request get my profile.</returns>
        private IObservable<Unit> TestRequestGetMyProfile()
        {
            // Reads the logged-in user's own profile without passing an id; the id appears only in
            // the log line.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetProfile 開始");

                    _logger.LogFormat("自分(ID:{0})のプロフィールを取得", SdkPlugin.loginInfo.userId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.Age);
                    parameterBuilder.fields.Add(Person.Fields.Birthday);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    return RestApiHelper.Request.GetMyProfile(parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetProfile 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    // An empty age string is taken to mean the value is not public and is logged
                    // that way.
                    if (entry.age == string.Empty) {
                        _logger.Log("年齢: 非公開");
                    } else {
                        _logger.Log("年齢: " + entry.age);
                    }
                    // A birthday equal to the default DateTime value is logged as not public; any
                    // other value is printed as is.
                    if (entry.birthday != null && entry.birthday == new DateTime()) {
                        _logger.Log("誕生日: 非公開");
                    } else {
                        _logger.Log("誕生日: " + entry.birthday);
                    }
                    _logger.Log("自己紹介: " + entry.aboutMe);

                    // Updates _myProfile like the other profile tests.
                    _myProfile.Value = entry;
                },
                error =>
                {
                    _logger.Error("RequestGetProfile 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 自分本人のフレンド一覧取得テスト
        /// </summary>
        /// <returns>The request get my friends.</returns>
        private IObservable<Unit> TestRequestGetMyFriends()
        {
            // Reads the user's own friends with no count or startIndex set, so the page size is
            // whatever the helper or the server uses by default.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetFriends 開始");

                    _logger.LogFormat("自分(ID:{0})のフレンドリストを取得", SdkPlugin.loginInfo.userId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    // The id of the logged-in user is not passed here; it is only logged above.
                    return RestApiHelper.Request.GetMyFriends(parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetFriends 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry())
                    {
                        _logger.Log("ユーザーID: " + item.id);
                        _logger.Log("ニックネーム: " + item.nickname);
                        _logger.Log("自己紹介: " + item.aboutMe);
                    }

                    // Merges into _myFriends with the same add-or-replace behavior as the other
                    // friend-list tests.
                    result.GetEntry().ToList().ForEach(x => _myFriends[x.id] = x);
                },
                error =>
                {
                    _logger.Error("RequestGetFriends 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 自分本人のフレンド個別取得テスト
        /// </summary>
        /// <returns>request get my friend.</returns>
        private IObservable<Unit> TestRequestGetMyFriend()
        {
            // Reads one of the user's own friends; it needs a stored friend list.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetFriend 開始");

                    // The last stored friend id is used, and an empty list ends the test as a
                    // logged TestException.
                    var friendId = CheckAndGetSomeFriendId();
                    _logger.LogFormat("自分(ID:{0})のフレンド(ID:{1})を取得", SdkPlugin.loginInfo.userId, friendId);

                    var parameterBuilder = new PeopleQueryParameterBuilder();
                    parameterBuilder.fields.Add(Person.Fields.Id);
                    parameterBuilder.fields.Add(Person.Fields.Nickname);
                    parameterBuilder.fields.Add(Person.Fields.AboutMe);

                    return RestApiHelper.Request.GetMyFriend(friendId, parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetFriend 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザーID: " + entry.id);
                    _logger.Log("ニックネーム: " + entry.nickname);
                    _logger.Log("自己紹介: " + entry.aboutMe);
                },
                error =>
                {
                    _logger.Error("RequestGetFriend 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Person>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 自分本人のアクティビティ 投稿テスト
        /// </summary>
        /// <returns>The request post activity.</returns>
        private IObservable<Unit> TestRequestPostActivity()
        {
            // Posts a fixed activity title; the success handler only logs the status fields and
            // stores nothing.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestPostActivity 開始");

                    var activity = new Activity();
                    activity.title = "○○さんと協力して○○を倒した";

                    return RestApiHelper.Request.PostActivity(activity);
                }).
                Do(result =>
                {
                    _logger.Log("RequestPostActivity 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);
                },
                error =>
                {
                    _logger.Error("RequestPostActivity 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Unit>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v1.0.0対応 リクエスト: 自分本人からのメッセージ 投稿テスト
        /// </summary>
        /// <returns>The request post message.</returns>
        private IObservable<Unit> TestRequestPostMessage()
        {
            // Request-path counterpart of TestBatchPostMessage, sending the same message to every
            // stored friend.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestPostMessage 開始");

                    // POSTデータ
                    var message = new Message();
                    message.title = "メッセージのタイトル";
                    message.body = "メッセージの本文";
                    // The recipients are all ids in _myFriends at run time; with none stored the
                    // helper throws before the request.
                    foreach (var id in CheckAndGetFriendIds())
                    {
                        message.recipients.Add(id);
                    }
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Canvas,
                        value = "?appParams=" + Uri.EscapeDataString("http://example.com"),
                    });
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Touch,
                        value = "http://sp.example.com",
                    });
                    message.urls.Add(new Url
                    {
                        type = Url.Type.Mobile,
                        value = "http://p.example.com",
                    });

                    return RestApiHelper.Request.PostMessage(message);
                }).
                Do(result =>
                {
                    _logger.Log("RequestPostMessage 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);
                },
                error =>
                {
                    _logger.Error("RequestPostMessage 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Unit>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.0.0対応 リクエスト: 自分本人から支払い情報を通知するテスト
        /// </summary>
        /// <returns>The request post payment.</returns>
        private IObservable<Unit> TestRequestPostPayment()
        {
            // Creates a payment and stores the returned entry. That entry is the one later payment
            // tests and the payment view depend on.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestPostPayment 開始");

                    // POSTデータ
                    var payment = new Payment();
                    payment.callbackUrl = "http://demo-game.example/payment/handler/";
                    payment.finishPageUrl = "http://demo-game.example/sp/payment/complete/";
                    payment.message = "セットアイテム。肉、薬草の組み合わせ。";
                    // The two items add up to 10 × 1 + 10 × 2 = 30 in unit-price terms.
                    var item1 = new PaymentItem();
                    item1.itemId = "ex101";
                    item1.itemName = "肉";
                    item1.unitPrice = 10;
                    item1.quantity = 1;
                    item1.imageUrl = "http://example.com/ex101.jpg";
                    item1.description = "肉の説明";
                    payment.paymentItems.Add(item1);
                    var item2 = new PaymentItem();
                    item2.itemId = "ex201";
                    item2.itemName = "薬草";
                    item2.unitPrice = 10;
                    item2.quantity = 2;
                    item2.imageUrl = "http://example.com/ex201.jpg";
                    item2.description = "薬草の説明";
                    payment.paymentItems.Add(item2);

                    return RestApiHelper.Request.PostPayment(payment);
                }).
                Do(result =>
                {
                    _logger.Log("RequestPostPayment 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ペイメントID: " + entry.paymentId);
                    _logger.Log("ステータス: " + entry.status);
                    _logger.Log("注文日時: " + entry.orderedTime);

                    // Storing the entry enables the batch-get-payment and payment-view buttons
                    // through the subscription in Awake.
                    _payment.Value = entry;
                },
                error =>
                {
                    _logger.Error("RequestPostPayment 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Payment>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の ユーザー入力文情報を取得テスト
        /// </summary>
        /// <returns>The request get inspection.</returns>
        private IObservable<Unit> TestRequestGetInspection()
        {
            // Request-path read of every stored user text's inspection state.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetInspection 開始");

                    // Sends all stored textIds; an empty dictionary throws before the call.
                    return RestApiHelper.Request.GetInspection(CheckAndGetUserTexts().Select(x => x.textId));
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetInspection 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry())
                    {
                        _logger.Log("ユーザー入力文ID: " + item.textId);
                        _logger.Log("ゲームID: " + item.appId);
                        _logger.Log("入力したユーザーのID: " + item.authorId);
                        _logger.Log("実行中ゲームの所有者ID: " + item.ownerId);
                        _logger.Log("テキスト内容: " + item.data);
                        _logger.Log("状態: " + item.status);
                    }
                },
                error =>
                {
                    _logger.Error("RequestGetInspection 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<UserText>>().
                Select(_ => Unit.Default);
        }


        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の ユーザー入力文情報を更新テスト
        /// </summary>
        /// <returns>The request put inspection.</returns>
        private IObservable<Unit> TestRequestPutInspection()
        {
            // Overwrites the text of one stored user text. The local copy in _userTexts is not
            // changed.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestPutInspection 開始");

                    // Takes the last stored user text, or throws TestException if none exists.
                    var userText = CheckAndGetSomeUserText();

                    // A new Guid is appended so every run sends text that differs from the
                    // previous one.
                    return RestApiHelper.Request.PutInspection(userText.textId, "変更されたユーザーテキスト" + Guid.NewGuid());
                }).
                Do(result =>
                {
                    _logger.Log("RequestPutInspection 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);
                },
                error =>
                {
                    _logger.Error("RequestPutInspection 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Unit>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の ユーザー入力文情報を追加テスト
        /// </summary>
        /// <returns>The request post inspection.</returns>
        private IObservable<Unit> TestRequestPostInspection()
        {
            // Creates a new user text. This is the only test that fills _userTexts, so it must run
            // before put, get and delete.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestPostInspection 開始");

                    // The Guid makes each posted text distinct across runs.
                    return RestApiHelper.Request.PostInspection("ユーザーテキストのテスト " + Guid.NewGuid());
                }).
                Do(result =>
                {
                    _logger.Log("RequestPostInspection 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    var entry = result.GetFirstEntry();
                    _logger.Log("ユーザー入力文ID: " + entry.textId);
                    _logger.Log("ゲームID: " + entry.appId);
                    _logger.Log("入力したユーザーのID: " + entry.authorId);
                    _logger.Log("実行中ゲームの所有者ID: " + entry.ownerId);
                    _logger.Log("テキスト内容: " + entry.data);
                    _logger.Log("状態: " + entry.status);

                    // Keyed by textId, so the entry is added once; the count change enables the
                    // inspection buttons.
                    _userTexts[entry.textId] = entry;
                },
                error =>
                {
                    _logger.Error("RequestPostInspection 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<UserText>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト: 自分本人のユーザー入力文情報を削除テスト
        /// </summary>
        /// <returns>The request delete inspection.</returns>
        private IObservable<Unit> TestRequestDeleteInspection()
        {
            // Deletes up to three stored user texts, dropping them from _userTexts before the
            // request is sent.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestDeleteInspection 開始");

                    // A list snapshot: removing entries from the dictionary below does not change
                    // this list, so both Take calls see the same first three texts.
                    var userTexts = CheckAndGetUserTexts();
                    // Math.Min caps the count at the number stored. For example, with 5 texts the
                    // first three are chosen, and with 2 texts both are.
                    var targetUserTextIds = userTexts.Take(Math.Min(3, userTexts.Count)).Select(x => x.textId);
                    // Local removal happens before the request, so the entries are gone from
                    // _userTexts even when the delete call then fails. If the dictionary becomes
                    // empty, the inspection buttons turn off.
                    targetUserTextIds.ToList().ForEach(x => _userTexts.Remove(x));

                    // Sends the same ids that were just removed, taken again from the snapshot
                    // list.
                    return RestApiHelper.Request.DeleteInspection(
                        userTexts.Take(Math.Min(3, userTexts.Count)).Select(x => x.textId));
                }).
                Do(result =>
                {
                    _logger.Log("RequestDeleteInspection 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Total Results: " + result.totalResults);
                    _logger.Log("Items Per Page: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);
                },
                error =>
                {
                    _logger.Error("RequestDeleteInspection 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Unit>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の 禁止リスト取得テスト
        /// </summary>
        /// <returns>The request get ignorelist.</returns>
        private IObservable<Unit> TestRequestGetIgnorelist()
        {
            // Request-path ignore-list fetch for the logged-in user's id; each target id becomes a
            // candidate.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetIgnorelist 開始");

                    var userId = SdkPlugin.loginInfo.userId;

                    return RestApiHelper.Request.GetIgnorelist(userId);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry()) {
                        _logger.Log("禁止リスト所持者ユーザーのID: " + item.id);
                        _logger.Log("禁止リスト対象者ユーザーのID: " + item.ignorelistId);
                        // Added without a duplicate check, as in the batch version.
                        _ignoreTargetIds.Add(item.ignorelistId);
                    }
                },
                error =>
                {
                    _logger.Error("RequestGetIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Ignorelist>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の 指定したユーザーが禁止リストに含まれているか取得テスト
        /// </summary>
        /// <returns>The request exists in ignorelist.</returns>
        private IObservable<Unit> TestRequestExistsInIgnorelist()
        {
            // Checks whether the last candidate id is on the user's ignore list, passing the user
            // id explicitly.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestExistsInIgnorelist 開始");

                    var userId = SdkPlugin.loginInfo.userId;
                    // With no candidates this throws TestException, and the test ends as a logged
                    // failure.
                    var ignoreTargetId = CheckAndGetSomeIgnoreTargetId();
                    _logger.LogFormat("ユーザー(ID:{0})の禁止リストにユーザー(ID:{1})が含まれているか", userId, ignoreTargetId);

                    return RestApiHelper.Request.ExistsInIgnorelist(userId, ignoreTargetId);
                }).
                Do(result =>
                {
                    _logger.Log("RequestExistsInIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    _logger.LogFormat("結果: 含まれて" + (result.GetFirstEntry() ? "いる" : "いない"));
                },
                error =>
                {
                    _logger.Error("RequestExistsInIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<bool>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト: 自分本人の 禁止リスト取得テスト
        /// </summary>
        /// <returns>The request get my ignorelist.</returns>
        private IObservable<Unit> TestRequestGetMyIgnorelist()
        {
            // Fetches the user's own ignore list without passing an id.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetMyIgnorelist 開始");

                    // No id argument is passed; the helper targets the logged-in user.
                    return RestApiHelper.Request.GetMyIgnorelist();
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetMyIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    foreach (var item in result.GetEntry()) {
                        _logger.Log("禁止リスト所持者ユーザーのID: " + item.id);
                        _logger.Log("禁止リスト対象者ユーザーのID: " + item.ignorelistId);
                        // Each target id is added to the candidates, which can enable the
                        // exists-check buttons.
                        _ignoreTargetIds.Add(item.ignorelistId);
                    }
                },
                error =>
                {
                    _logger.Error("RequestGetMyIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Ignorelist>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人の 指定したユーザーが禁止リストに含まれているか取得テスト
        /// </summary>
        /// <returns>The request exists in my ignorelist.</returns>
        private IObservable<Unit> TestRequestExistsInMyIgnorelist()
        {
            // Checks the last candidate against the user's own ignore list.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestExistsInMyIgnorelist 開始");

                    // Reads the candidate list, which an earlier friend or ignore-list fetch must
                    // have filled.
                    var ignoreTargetId = CheckAndGetSomeIgnoreTargetId();
                    _logger.LogFormat("自分(ID:{0})の禁止リストにユーザー(ID:{1})が含まれているか", SdkPlugin.loginInfo.userId, ignoreTargetId);

                    return RestApiHelper.Request.ExistsInMyIgnorelist(ignoreTargetId);
                }).
                Do(result =>
                {
                    _logger.Log("RequestExistsInMyIgnorelist 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);
                    _logger.Log("Start Index: " + result.startIndex);

                    _logger.LogFormat("結果: 含まれて" + (result.GetFirstEntry() ? "いる" : "いない"));
                },
                error =>
                {
                    _logger.Error("RequestExistsInMyIgnorelist 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<bool>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: リクエスト 自分本人のフレンドのサムネイル情報取得テスト
        /// </summary>
        /// <returns>The request get thumbnail.</returns>
        private IObservable<Unit> TestRequestGetThumbnail()
        {
            // Request-path thumbnail fetch for every stored friend at the Huge size.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.Log("RequestGetThumbnail 開始");

                    var parameterBuilder = new ThumbnailQueryParameterBuilder();
                    parameterBuilder.size = Thumbnail.Size.Huge;

                    // All friend ids are sent; an empty friend list throws before the call.
                    return RestApiHelper.Request.GetThumbnail(CheckAndGetFriendIds(), parameterBuilder);
                }).
                Do(result =>
                {
                    _logger.Log("RequestGetThumbnail 成功");
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("Http Status Code: " + result.statusCode);
                    _logger.Log("totalResults: " + result.totalResults);
                    _logger.Log("itemsPerPage: " + result.itemsPerPage);

                    foreach (var item in result.GetEntry()) {
                        _logger.Log("ユーザーのID: " + item.id);
                        _logger.Log("ユーザーのプロフィール画像URL: " + item.url);
                    }
                },
                error =>
                {
                    _logger.Error("RequestGetThumbnail 失敗");
                    DumpError(error);
                }).
                CatchIgnore<RestApiResult<Thumbnail>>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.0.0対応: 招待ページを開くテスト
        /// </summary>
        /// <returns>The open invite view.</returns>
        private IObservable<Unit> TestOpenInviteView()
        {
            // Opens the invite web view and logs the event it reports back.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.LogFormat("{0} 開始", "OpenInviteView");

                    // The web view is opened from within the deferred body, so each click opens it
                    // again.
                    return SdkPlugin.OpenInviteViewAsObservable();
                }).
                Do(result =>
                {
                    _logger.LogFormat("{0} 成功", "OpenInviteView");
                    _logger.Log("Event: " + result.kind);
                    _logger.Log("Results: ");
                    // Each returned value is logged as a user id.
                    foreach (var item in result.values)
                    {
                        _logger.Log("\tUser ID: " + item);
                    }
                    _logger.Log("Message: " + result.message);
                },
                error =>
                {
                    _logger.ErrorFormat("{0} 失敗", "OpenInviteView");
                    DumpError(error);
                }).
                CatchIgnore<WebViewEvent>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// v2.5.0対応: 支払いページを開くテスト
        /// </summary>
        /// <returns>The open payment view.</returns>
        private IObservable<Unit> TestOpenPaymentView()
        {
            // Opens the payment web view for the stored payment and logs the event it reports
            // back.
            return Observable.
                Defer(() =>
                {
                    _logger.Log(string.Empty);
                    _logger.LogFormat("{0} 開始", "OpenPaymentView");

                    // CheckAndGetPayment throws when no payment is stored, so the view is not
                    // opened and the failure is logged.
                    return SdkPlugin.OpenPaymentViewAsObservable(CheckAndGetPayment());
                }).
                Do(result =>
                {
                    _logger.LogFormat("{0} 成功", "OpenPaymentView");
                    _logger.Log("Event: " + result.kind);
                    _logger.Log("Result: " + result.value);
                    _logger.Log("Message: " + result.message);
                },
                error =>
                {
                    _logger.ErrorFormat("{0} 失敗", "OpenPaymentView");
                    DumpError(error);
                }).
                CatchIgnore<WebViewEvent>().
                Select(_ => Unit.Default);
        }

        /// <summary>
        /// Thrown by the CheckAndGet helpers when required state is missing. Inside a Defer body it
        /// becomes the test's error, which is logged and then swallowed by CatchIgnore.
        /// </summary>
        class TestException : Exception
        {
            public TestException(string message) : base(message) {}
            public TestException(string message, Exception innerException) : base(message, innerException) {}
        }

        /// <summary>
        /// Logs the extra details of a failed test. It adds an HTTP status line when one is
        /// available, then logs the exception itself, which the log view colours magenta.
        /// </summary>
        private void DumpError(Exception error) {
            // Only a WebException can carry an HTTP response; any other error skips straight to
            // the exception log.
            var webException = error as System.Net.WebException;
            if (webException != null) {

                var httpWebResonse = webException.Response as System.Net.HttpWebResponse;
                if (httpWebResonse != null) {
                    // The enum is cast to its number, so for example HttpStatusCode.NotFound is
                    // logged as 404.
                    _logger.Error("Http Status Code: " + (int)httpWebResonse.StatusCode);
                }
            }

            // Runs for every error, including TestException, whose message tells which state is
            // missing.
            _logger.Exception(error);
        }

        /// <summary>
        /// Returns every stored friend id as a new list. When none are stored it throws
        /// TestException, so callers inside Defer fail as a logged test error.
        /// </summary>
        private List<string> CheckAndGetFriendIds()
        {
            if (_myFriends.Count == 0) {
                throw new TestException("フレンドリストが未取得です");
            }
            // ToList takes a snapshot, so later changes to _myFriends do not affect the list
            // returned to the caller.
            return _myFriends.Select(x => x.Value.id).ToList();
        }

        /// <summary>
        /// Picks one friend for the single-friend tests.
        /// </summary>
        private string CheckAndGetSomeFriendId()
        {
            var ids = CheckAndGetFriendIds();
            // Returns the last id in the dictionary's enumeration order. The list is never empty
            // here, because the helper above throws first.
            return ids[ids.Count - 1];
        }

        /// <summary>
        /// Returns the stored payment, or throws TestException while none has been created.
        /// </summary>
        private Payment CheckAndGetPayment()
        {
            if (_payment.Value == null) {
                throw new TestException("Paymentが未登録です");
            }

            return _payment.Value;
        }

        /// <summary>
        /// Returns a snapshot of every stored user text, or throws TestException when the
        /// dictionary is empty.
        /// </summary>
        private List<UserText> CheckAndGetUserTexts()
        {
            if (_userTexts.Count == 0) {
                throw new TestException("UserTextが未登録です");
            }
            // Values are copied into a new list, so callers can remove from _userTexts while still
            // reading this list.
            return _userTexts.Select(x => x.Value).ToList();
        }

        /// <summary>
        /// Picks one user text for the put test.
        /// </summary>
        private UserText CheckAndGetSomeUserText()
        {
            var items = CheckAndGetUserTexts();
            // The last text in the dictionary's enumeration order; the list is never empty at this
            // point.
            return items[items.Count - 1];
        }

        /// <summary>
        /// Returns the candidate id used by every exists check, or throws when there are no
        /// candidates.
        /// </summary>
        private string CheckAndGetSomeIgnoreTargetId() {
            if (_ignoreTargetIds.Count == 0) {
                throw new TestException("禁止リストの候補となるユーザーIDが未取得です");
            }
            // The collection keeps insertion order, so this is the most recently added candidate.
            return _ignoreTargetIds[_ignoreTargetIds.Count - 1];
        }

        /// <summary>
        /// Called from ShowLoading's deferred body, on the thread where the click subscribes.
        /// </summary>
        private void BeginLoading() {
            loadingView.gameObject.SetActive(true);
        }

        private void EndLoading() {
            loadingView.gameObject.SetActive(false);
        }

        /// <summary>
        /// Wraps a test so the overlay is shown while it runs. The overlay turns on when the
        /// wrapper is subscribed and off when the test completes or is disposed.
        /// </summary>
        private IObservable<Unit> ShowLoading(IObservable<Unit> task) {
            // Defer moves BeginLoading to subscription time, so each click shows the overlay again
            // instead of showing it once when Awake builds the wrapper.
            return Observable.Defer(() => {
                BeginLoading();
                return task;
            }).ObserveOnMainThread().Finally(() => {
                EndLoading();
            });
        }
    }
}
