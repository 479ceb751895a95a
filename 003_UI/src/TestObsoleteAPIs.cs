/*
 * Runs a fixed sequence of Torvatra API calls once on a background thread and writes each
 * request's result to a supplied logger. Test stores the logger and queues the individual test
 * methods on the thread pool. Each test goes through ExecIgnoreException, so one failing call is
 * logged and the rest still run. Several tests pass data through static fields: the friend list
 * feeds the batch message, the posted payment feeds the payment lookup, and the posted user text
 * is then updated, read and deleted. Because of that, the order of calls inside Test matters.
 */
using TORVATRA.Unity;
using TORVATRA.Unity.Api;
using System;
using System.Collections.Generic;
using UniRx;
using UniRx.Diagnostics;

public static class TestObsoleteAPIs
{
    /// <summary>
    /// Set by Test and read by Log, LogError and ExecIgnoreException, so no test method may run
    /// before Test has assigned it.
    /// </summary>
    private static Logger _logger;

    /// <summary>
    /// Filled by a successful friends request and read by TestBatchApiPostMessage; it stays null if
    /// that request failed or has not run yet.
    /// </summary>
    private static IEnumerable<TorvatraPerson> _friends;
    /// <summary>
    /// Holds the last user text returned by the post or update test; the fetch and delete tests
    /// read its TextId, so they need a successful post first.
    /// </summary>
    private static TorvatraUserText _userText;
    /// <summary>
    /// Holds the last payment returned by TestRequestApiPostPayment; TestBatchApiRequestPayment
    /// reads its PaymentId, so the post must succeed before the lookup.
    /// </summary>
    private static TorvatraPayment _payment;

    /// <summary>
    /// Passes through to the shared logger set by Test.
    /// </summary>
    private static void Log(string message)
    {
        _logger.Log(message);
    }

    /// <summary>
    /// Used where a failed response should be logged but not turned into an exception for
    /// ExecIgnoreException to catch.
    /// </summary>
    private static void LogError(string message)
    {
        _logger.Error(message);
    }

    /// <summary>
    /// Returns as soon as the work is queued; the tests and the final log lines run later on a
    /// thread-pool thread.
    /// </summary>
    public static void Test(Logger logger)
    {
        // Must happen before Observable.Start, because every queued test logs through this static
        // field.
        _logger = logger;

        // Observable.Start runs the whole block as one work item on Scheduler.ThreadPool, so the
        // tests run one after another on that thread and never in parallel.
        Observable.Start(() =>
        {
            // The order below is required: friends before the batch message, post payment before
            // the payment lookup, and post user text before the update, fetches and delete that
            // read _userText.
            ExecIgnoreException(TestBatchApiCheckIgnoredUser);
            ExecIgnoreException(TestRequestApiCheckIgnoredUser);
            ExecIgnoreException(TestBatchApiRequestFriends);
            ExecIgnoreException(TestBatchApiRequestIgnorelist);
            ExecIgnoreException(TestRequestApiRequestIgnorelist);
            ExecIgnoreException(TestBatchApiRequestPerson);
            ExecIgnoreException(TestRequestApiRequestProfile);
            ExecIgnoreException(TestBatchApiRequestThumbnail);
            ExecIgnoreException(TestRequestApiRequestThumbnail);
            ExecIgnoreException(TestRequestApiPostActivity);
            //	makeRequest
            ExecIgnoreException(TestRequestApiPostMakeRequest);
            // Runs after TestBatchApiRequestFriends, so the batch message can include the friends
            // stored in _friends.
            ExecIgnoreException(TestBatchApiPostMessage);
            ExecIgnoreException(TestRequestApiPostMessage);
            // The payment post stores _payment, which the next call needs for its lookup.
            ExecIgnoreException(TestRequestApiPostPayment);
            ExecIgnoreException(TestBatchApiRequestPayment);
            // User text steps are chained in order: create, update, read twice, then delete the
            // text whose id is in _userText.
            ExecIgnoreException(TestRequestApiPostUserText);
            ExecIgnoreException(TestRequestApiUpdateUserText);
            ExecIgnoreException(TestBatchApiRequestUserText);
            ExecIgnoreException(TestRequestApiRequestUserText);
            ExecIgnoreException(TestRequestApiDeleteUserText);
        }, Scheduler.ThreadPool).Subscribe(_ =>
        {
            // The success handler runs once after the block finishes, whether or not some
            // individual tests failed, because their exceptions never leave ExecIgnoreException.
            logger.Log("========================================");
            logger.Log("終了");
        }, ex =>
        {
            // Exceptions thrown by a test are caught inside, so only an exception raised outside
            // the per-test wrappers reaches this handler.
            logger.Exception(ex);
        });
    }

    /// <summary>
    /// Logs any exception with its details and returns normally, so a failing test, including a
    /// null _userText or _payment or an empty Persons list, does not stop the rest of the sequence.
    /// </summary>
    private static void ExecIgnoreException(Action action)
    {
        try
        {
            action();
        }
        catch (Exception ex)
        {
            _logger.Exception(ex);
        }
    }

    #region テストメソッド

    /// <summary>
    /// Asks the batch API whether the configured user has the fixed target id on their ignore list,
    /// then reads a non-empty result as "listed".
    /// </summary>
    private static void TestBatchApiCheckIgnoredUser()
    {
        Log("========================================");
        Log("禁止リストチェック");

        // The owner here is Torvatra.Settings.UserId, while the other batch tests use
        // SdkPlugin.loginInfo.userId.
        TorvatraIgnorelistRequest        request = Torvatra.BatchApi.CheckIgnoredUserBy(Torvatra.Settings.UserId, "10000022");
        TorvatraIgnorelistResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            // Any item in Ignorelist counts as listed; zero items means the target is not on the
            // list.
            if (response.Ignorelist.Count > 0)
            {
                Log("禁止リストに入っている");
            }
            else
            {
                Log("禁止リストに入ってない");
            }
        }
        else
        {
            // Turning the error message into an exception hands the failure to
            // ExecIgnoreException, which logs it with the exception details.
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Same check through RequestApi, which takes only the target id and does not take an owner id.
    /// </summary>
    private static void TestRequestApiCheckIgnoredUser()
    {
        Log("========================================");
        Log("禁止リストチェック");

        TorvatraIgnorelistRequest        request = Torvatra.RequestApi.CheckIgnoredUser("10000022");
        TorvatraIgnorelistResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            if (response.Ignorelist.Count > 0)
            {
                Log("禁止リストに入っている");
            }
            else
            {
                Log("禁止リストに入ってない");
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Deletes the user text stored by the post or update test and logs the texts the server
    /// returns; if _userText is null, the TextId access throws and the wrapper logs it.
    /// </summary>
    private static void TestRequestApiDeleteUserText()
    {
        Log("========================================");
        Log("ユーザーテキスト削除");
        TorvatraInspectionRequest request = Torvatra.RequestApi.DeleteUserText(_userText.TextId);
        TorvatraInspectionResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraUserText userText in response.UserTexts)
            {
                Log("-------------");
                Log("テキストID: " + userText.TextId);
                Log("アプリID: " + userText.AppId);
                Log("Author ID: " + userText.AuthorId);
                Log("Owner ID: " + userText.OwnerId);
                Log("データ: " + userText.Data);
                Log("ステータス: " + userText.Status);
                Log("作成日時: " + userText.CreatedTime);
                Log("更新日時: " + userText.ModifiedTime);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Gets the login user's friends through the batch API, logs the totals and each person, and
    /// keeps the list for the later batch message.
    /// </summary>
    private static void TestBatchApiRequestFriends()
    {
        Log("========================================");
        Log("フレンド取得");

        TorvatraPeopleRequest  request = Torvatra.BatchApi.RequestFriends(SdkPlugin.loginInfo.userId);
        TorvatraPeopleResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            Log("フレンド数: " + response.TotalResults);
            Log("ItemsPerPage: " + response.ItemsPerPage);
            foreach (TorvatraPerson person in response.Persons)
            {
                Log("------------");
                Log("ユーザーId: " + person.Id);
                Log("表示名: " + person.DisplayName);
                Log("ニックネーム: " + person.Nickname);
            }

            // Stored only on success, so a failed request leaves _friends unchanged, which is null
            // unless another friends call succeeded earlier.
            _friends = response.Persons;
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// RequestApi version of the friends fetch; it takes no user id and also overwrites _friends
    /// when it succeeds.
    /// </summary>
    private static void TestRequestApiRequestFriends()
    {
        Log("========================================");
        Log("フレンド取得");

        TorvatraPeopleRequest  request = Torvatra.RequestApi.RequestFriends();
        TorvatraPeopleResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            Log("フレンド数: " + response.TotalResults);
            Log("ItemsPerPage: " + response.ItemsPerPage);
            foreach (TorvatraPerson person in response.Persons)
            {
                Log("------------");
                Log("ユーザーId: " + person.Id);
                Log("表示名: " + person.DisplayName);
                Log("ニックネーム: " + person.Nickname);
            }

            _friends = response.Persons;
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Requests the login user's ignore list through the batch API, passing 0 and 20 as the paging
    /// arguments, and logs every owner/target pair.
    /// </summary>
    private static void TestBatchApiRequestIgnorelist()
    {
        Log("========================================");
        Log("禁止リスト取得");

        TorvatraIgnorelistRequest  request = Torvatra.BatchApi.RequestIgnorelist(SdkPlugin.loginInfo.userId, 0, 20);
        TorvatraIgnorelistResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);
        // TotalResults and ItemsPerPage are logged before IsSuccess is checked, so they also
        // appear for failed responses.
        Log("アイテム数: " + response.TotalResults);
        Log("ItemsPerPage: " + response.ItemsPerPage);

        if (response.IsSuccess)
        {
            foreach (TorvatraIgnorelistItem item in response.Ignorelist)
            {
                Log("------------");
                Log("所有者Id: " + item.OwnerId);
                Log("対象Id: " + item.TargetId);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// RequestApi form of the ignore-list fetch with the same 0 and 20 paging values and no user
    /// id.
    /// </summary>
    private static void TestRequestApiRequestIgnorelist()
    {
        Log("========================================");
        Log("禁止リスト取得");

        TorvatraIgnorelistRequest  request = Torvatra.RequestApi.RequestIgnorelist(0, 20);
        TorvatraIgnorelistResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);
        Log("アイテム数: " + response.TotalResults);
        Log("ItemsPerPage: " + response.ItemsPerPage);

        if (response.IsSuccess)
        {
            foreach (TorvatraIgnorelistItem item in response.Ignorelist)
            {
                Log("------------");
                Log("所有者Id: " + item.OwnerId);
                Log("対象Id: " + item.TargetId);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Looks up the payment created by TestRequestApiPostPayment and logs every payment and its
    /// items, nested one tab deeper.
    /// </summary>
    private static void TestBatchApiRequestPayment()
    {
        Log("========================================");
        Log("ペイメント取得");

        // Reads _payment.PaymentId, so if the payment post failed, this line throws before any
        // request is sent.
        TorvatraPaymentRequest  request = Torvatra.BatchApi.RequestPayment(SdkPlugin.loginInfo.userId, _payment.PaymentId);
        TorvatraPaymentResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraPayment payment in response.Payments)
            {
                Log("------------");
                Log("アプリID: " + payment.AppId);
                Log("ペイメントID: " + payment.PaymentId);
                Log("ステータス: " + payment.Status);
                Log("メッセージ: " + payment.Message);
                Log("注文日時: " + payment.OrderedTime);
                Log("決済日時: " + payment.ExecutedTime);
                foreach (TorvatraPaymentItem paymentItem in payment.PaymentItems)
                {
                    Log("\t-------------");
                    Log("\tアイテム名: " + paymentItem.ItemName);
                    Log("\t単価: " + paymentItem.UnitPrice);
                    Log("\t個数: " + paymentItem.Quantity);
                    Log("\t説明: " + paymentItem.Description);
                }
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Gets the login user's own profile through the batch API and logs its fields.
    /// </summary>
    private static void TestBatchApiRequestPerson()
    {
        Log("========================================");
        Log("プロフィール取得");

        TorvatraPeopleRequest  request = Torvatra.BatchApi.RequestPerson(SdkPlugin.loginInfo.userId);
        TorvatraPeopleResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            // Only the first person is read; an empty Persons list on success throws here and the
            // wrapper logs it.
            TorvatraPerson person = response.Persons[0];
            Log("ユーザーId: " + person.Id);
            Log("表示名: " + person.DisplayName);
            Log("ニックネーム: " + person.Nickname);
            Log("自己紹介: " + person.AboutMe);
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// RequestApi profile fetch; it takes no user id and reads only Persons[0], as the batch
    /// version does.
    /// </summary>
    private static void TestRequestApiRequestProfile()
    {
        Log("========================================");
        Log("プロフィール取得");

        TorvatraPeopleRequest  request = Torvatra.RequestApi.RequestProfile();
        TorvatraPeopleResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            TorvatraPerson person = response.Persons[0];
            Log("ユーザーId: " + person.Id);
            Log("表示名: " + person.DisplayName);
            Log("ニックネーム: " + person.Nickname);
            Log("自己紹介: " + person.AboutMe);
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Requests the login user's thumbnails at ThumbnailSize.Normal and logs each id and URL.
    /// </summary>
    private static void TestBatchApiRequestThumbnail()
    {
        Log("========================================");
        Log("サムネイル取得");

        TorvatraThumbnailRequest  request = Torvatra.BatchApi.RequestThumbnail(SdkPlugin.loginInfo.userId, ThumbnailSize.Normal, false);
        TorvatraThumbnailResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraThumbnail thumbnail in response.Thumbnails)
            {
                Log("-----------------------------");
                Log("サムネイルID: " + thumbnail.Id);
                Log("サムネイルURL: " + thumbnail.Url);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Unlike most RequestApi calls here, this one takes the user id explicitly and passes the same
    /// arguments as the batch version.
    /// </summary>
    private static void TestRequestApiRequestThumbnail()
    {
        Log("========================================");
        Log("サムネイル取得");

        TorvatraThumbnailRequest  request = Torvatra.RequestApi.RequestThumbnail(SdkPlugin.loginInfo.userId, ThumbnailSize.Normal, false);
        TorvatraThumbnailResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraThumbnail thumbnail in response.Thumbnails)
            {
                Log("-----------------------------");
                Log("サムネイルID: " + thumbnail.Id);
                Log("サムネイルURL: " + thumbnail.Url);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Reads back the user text stored in _userText through the batch API and logs each returned
    /// entry.
    /// </summary>
    private static void TestBatchApiRequestUserText()
    {
        Log("========================================");
        Log("ユーザーテキスト取得");
        TorvatraInspectionRequest request = Torvatra.BatchApi.RequestUserText(_userText.TextId);
        TorvatraInspectionResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraUserText userText in response.UserTexts)
            {
                Log("-------------");
                Log("テキストID: " + userText.TextId);
                Log("アプリID: " + userText.AppId);
                Log("Author ID: " + userText.AuthorId);
                Log("Owner ID: " + userText.OwnerId);
                Log("データ: " + userText.Data);
                Log("ステータス: " + userText.Status);
                Log("作成日時: " + userText.CreatedTime);
                Log("更新日時: " + userText.ModifiedTime);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// RequestApi version of the same read, again keyed by _userText.TextId.
    /// </summary>
    private static void TestRequestApiRequestUserText()
    {
        Log("========================================");
        Log("ユーザーテキスト取得");
        TorvatraInspectionRequest request = Torvatra.RequestApi.RequestUserText(_userText.TextId);
        TorvatraInspectionResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraUserText userText in response.UserTexts)
            {
                Log("-------------");
                Log("テキストID: " + userText.TextId);
                Log("アプリID: " + userText.AppId);
                Log("Author ID: " + userText.AuthorId);
                Log("Owner ID: " + userText.OwnerId);
                Log("データ: " + userText.Data);
                Log("ステータス: " + userText.Status);
                Log("作成日時: " + userText.CreatedTime);
                Log("更新日時: " + userText.ModifiedTime);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Posts an activity with only a title; a failure is written with LogError instead of being
    /// thrown, so the wrapper records no exception for it.
    /// </summary>
    private static void TestRequestApiPostActivity()
    {
        Log("========================================");
        Log("アクティビティ送信");
        // Only the title is given; the other three arguments are passed as null.
        TorvatraActivityRequest  request = Torvatra.RequestApi.PostActivity("タイトル", null, null, null);
        TorvatraActivityResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (!response.IsSuccess)
        {
            LogError(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Sends a makeRequest to a fixed callback URL with two form values and logs both the SDK
    /// response code and the code returned by the remote server.
    /// </summary>
    private static void TestRequestApiPostMakeRequest()
    {
        Log("========================================");
        Log("makeRequest送信");

        var           callbackUrl = "http://callback.example/sg/sbx-app/payment_callback.php?name=common1";
        // Dictionary.Add throws on a duplicate key, so each parameter name must appear once; one
        // value is non-ASCII and so exercises encoding of the form data.
        var           param       = new Dictionary<string, string>();
        param.Add("key1", "value1");
        param.Add("key2", "バリュー２");
        TorvatraMakeRequest  request = Torvatra.RequestApi.PostMakeRequest(callbackUrl, param);
        TorvatraMakeResponse response = request.Execute();

        Log("レスポンスコード : " + response.ResponseCode);

        if (response.IsSuccess)
        {
            Log("CallBackURL : " + callbackUrl);
            // ResponseCode is the result of the SDK call, while Code and Data come from the remote
            // server's reply, so the two codes can differ.
            Log("OSAPIサーバー レスポンスコード : " + response.Code);
            Log("postData : " + response.Data);
        }
        else
        {
            //makeResponseで失敗した場合はここに入る
            throw new Exception(response.ErrorMessage);
        }
    }
    #endregion

    /// <summary>
    /// Sends a message to the login user plus every friend kept in _friends, with one link for each
    /// of the three URL types.
    /// </summary>
    private static void TestBatchApiPostMessage()
    {
        Log("========================================");
        Log("メッセージ送信");

        var           targetUserIdList = new List<string>();
        targetUserIdList.Add(SdkPlugin.loginInfo.userId);
        // Without a successful friends fetch, the message goes to the login user alone.
        if (_friends != null)
        {
            foreach (TorvatraPerson friend in _friends)
            {
                targetUserIdList.Add(friend.Id);
            }
        }

        var           urlList = new List<TorvatraUrl>();
        // The Canvas entry is a query string whose appParams value is escaped with
        // NetUtility.EscapeUriString, while the Touch and Mobile entries are plain absolute URLs.
        urlList.Add(new TorvatraUrl(UrlType.Canvas, "?appParams=" + NetUtility.EscapeUriString("http://example.com")));
        urlList.Add(new TorvatraUrl(UrlType.Touch, "http://sp.example.com"));
        urlList.Add(new TorvatraUrl(UrlType.Mobile, "http://p.example.com"));
        TorvatraMessageRequest  request = Torvatra.BatchApi.PostMessage("テストタイトル", "本文", targetUserIdList, urlList);
        TorvatraMessageResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        // A failed batch message is only logged as an error and not thrown, unlike the RequestApi
        // version below.
        if (!response.IsSuccess)
        {
            LogError(response.ErrorMessage);
        }
    }

    /// <summary>
    /// RequestApi form of the message test; it always targets only the login user and ignores
    /// _friends.
    /// </summary>
    private static void TestRequestApiPostMessage()
    {
        Log("========================================");
        Log("メッセージ送信");

        var           targetUserIdList = new List<string>();
        targetUserIdList.Add(SdkPlugin.loginInfo.userId);

        var           urlList = new List<TorvatraUrl>();
        urlList.Add(new TorvatraUrl(UrlType.Canvas, "?appParams=" + NetUtility.EscapeUriString("http://example.com")));
        urlList.Add(new TorvatraUrl(UrlType.Touch, "http://sp.example.com"));
        urlList.Add(new TorvatraUrl(UrlType.Mobile, "http://p.example.com"));
        TorvatraMessageRequest  request = Torvatra.RequestApi.PostMessage("テストタイトル", "本文", targetUserIdList, urlList);
        TorvatraMessageResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        // Here a failure is thrown, so it reaches the ExecIgnoreException log together with the
        // exception details.
        if (!response.IsSuccess)
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Builds a payment with two items, posts it, logs each payment the server returns, and keeps
    /// the last one for the batch lookup.
    /// </summary>
    private static void TestRequestApiPostPayment()
    {
        Log("========================================");
        Log("ペイメント送信");

        var payment = new TorvatraPayment();
        payment.CallbackUrl = "http://example.com/callback";
        payment.FinishPageUrl = "http://example.com/finish";
        payment.Message = "テストペイメント";
        var paymentItem = new TorvatraPaymentItem();
        paymentItem.ItemId = "ex101";
        paymentItem.ItemName = "アイテム1";
        // Both items cost 10 each; with quantities 1 and 2 the line amounts are 10 and 20.
        paymentItem.UnitPrice = 10;
        paymentItem.Quantity = 1;
        paymentItem.ImageUrl = "http://example.com/ex101.jpg";
        paymentItem.Description = "アイテム1説明";
        payment.PaymentItems.Add(paymentItem);
        // A new item object is created for the second entry, so the first item already added to
        // the list is not changed.
        paymentItem = new TorvatraPaymentItem();
        paymentItem.ItemId = "ex202";
        paymentItem.ItemName = "アイテム2";
        paymentItem.UnitPrice = 10;
        paymentItem.Quantity = 2;
        paymentItem.ImageUrl = "http://example.com/ex202.jpg";
        paymentItem.Description = "アイテム2説明";
        payment.PaymentItems.Add(paymentItem);

        TorvatraPaymentRequest  request = Torvatra.RequestApi.PostPayment(payment);
        TorvatraPaymentResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraPayment newPayment in response.Payments)
            {
                // If several payments come back, each one overwrites _payment, so the lookup uses
                // the last payment returned.
                _payment = newPayment;
                Log("------------");
                Log("アプリID: " + newPayment.AppId);
                Log("ペイメントID: " + newPayment.PaymentId);
                Log("ステータス: " + newPayment.Status);
                Log("メッセージ: " + newPayment.Message);
                Log("注文日時: " + newPayment.OrderedTime);
                Log("決済日時: " + newPayment.ExecutedTime);
                foreach (TorvatraPaymentItem newPaymentItem in newPayment.PaymentItems)
                {
                    Log("\t-------------");
                    Log("\tアイテム名: " + newPaymentItem.ItemName);
                    Log("\t単価: " + newPaymentItem.UnitPrice);
                    Log("\t個数: " + newPaymentItem.Quantity);
                    Log("\t説明: " + newPaymentItem.Description);
                }
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Posts a new user text and stores the returned entry so the update, read and delete tests can
    /// use its TextId.
    /// </summary>
    private static void TestRequestApiPostUserText()
    {
        Log("========================================");
        Log("ユーザーテキスト送信");
        TorvatraInspectionRequest request = Torvatra.RequestApi.PostUserText("テキスト");
        TorvatraInspectionResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraUserText userText in response.UserTexts)
            {
                // With more than one returned entry, the last one is kept.
                _userText = userText;
                Log("-------------");
                Log("テキストID: " + userText.TextId);
                Log("アプリID: " + userText.AppId);
                Log("Author ID: " + userText.AuthorId);
                Log("Owner ID: " + userText.OwnerId);
                Log("データ: " + userText.Data);
                Log("ステータス: " + userText.Status);
                Log("作成日時: " + userText.CreatedTime);
                Log("更新日時: " + userText.ModifiedTime);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }

    /// <summary>
    /// Updates the stored user text and replaces _userText with the server's returned version.
    /// </summary>
    private static void TestRequestApiUpdateUserText()
    {
        Log("========================================");
        Log("ユーザーテキスト更新");
        // default(DateTime) is DateTime.MinValue, so the appended suffix is the same on every run
        // rather than the current time.
        TorvatraInspectionRequest request = Torvatra.RequestApi.UpdateUserText(_userText.TextId, "本文 " + default(DateTime));
        TorvatraInspectionResponse response = request.Execute();

        Log("レスポンスコード: " + response.ResponseCode);

        if (response.IsSuccess)
        {
            foreach (TorvatraUserText userText in response.UserTexts)
            {
                // Keeping the updated entry means the read and delete tests after this use the
                // text as the server returned it after the update.
                _userText = userText;
                Log("-------------");
                Log("テキストID: " + userText.TextId);
                Log("アプリID: " + userText.AppId);
                Log("Author ID: " + userText.AuthorId);
                Log("Owner ID: " + userText.OwnerId);
                Log("データ: " + userText.Data);
                Log("ステータス: " + userText.Status);
                Log("作成日時: " + userText.CreatedTime);
                Log("更新日時: " + userText.ModifiedTime);
            }
        }
        else
        {
            throw new Exception(response.ErrorMessage);
        }
    }
}
