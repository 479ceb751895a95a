/*
 * A TorvatraApi whose methods only build and configure request objects; none of them sends
 * anything, so the caller runs Execute or ExecuteAsync on the result. The constructor stores the
 * user id under xoauth_requestor_id in AdditionalParameters. TorvatraRequest reads that entry to
 * add the header to each request made from this Api. Path values such as "@me" and "@self" are
 * passed through as literal segments.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public class TorvatraRequestApi : TorvatraApi
    {
        internal TorvatraRequestApi()
        {
            this.AdditionalParameters["xoauth_requestor_id"] = Torvatra.Settings.UserId;
        }

        public TorvatraPeopleRequest RequestPerson(string pid)
        {
            // Builds people/@me/@friends/{pid}; with a null pid the last segment is left off,
            // which gives the same path as RequestFriends.
            return new TorvatraPeopleRequest(this)
            {
                Guid = "@me",
                Selector = "@friends",
                Pid = pid
            };
        }

        public TorvatraPeopleRequest RequestProfile()
        {
            return new TorvatraPeopleRequest(this)
            {
                Guid = "@me",
                Selector = "@self",
            };
        }

        public TorvatraPeopleRequest RequestFriends()
        {
            return new TorvatraPeopleRequest(this)
            {
                Guid = "@me",
                Selector = "@friends",
            };
        }

        public TorvatraActivityRequest PostActivity(string title, string url, string mobileUrl, string touchUrl)
        {
            // Wraps the four strings in a TorvatraActivity and defers to the overload below, so
            // both paths get Method POST and the AppId from Torvatra.Settings.
            return PostActivity(new TorvatraActivity() { Title = title, Url = url, MobileUrl = mobileUrl, TouchUrl = touchUrl });
        }

        public TorvatraActivityRequest PostActivity(TorvatraActivity activity)
        {
            return new TorvatraActivityRequest(this)
            {
                Method = "POST",
                Activity = activity,
				AppId=Torvatra.Settings.AppId
            };
        }

        public TorvatraMessageRequest PostMessage(string title, string body, List<string> recipients, List<TorvatraUrl> urls)
        {
            // Method POST makes the base request send a JSON body rather than query parameters.
            return new TorvatraMessageRequest(this)
            {
                Method = "POST",
                Message = new TorvatraMessage()
                {
                    Body = body,
                    Title = title,
                    Recipients = recipients,
                    Urls = urls
                }
            };
        }

        public TorvatraPaymentRequest PostPayment(TorvatraPayment payment)
        {
            // Guid, Selector and AppId give the path payment/@me/@self/@app. The Payment set here
            // makes GetJson send Payment.Compat() as the body.
            return new TorvatraPaymentRequest(this)
            {
                Method = "POST",
                Guid = "@me",
                Selector = "@self",
                AppId = "@app",
                Payment = payment
            };
        }

        /// <summary>
        /// 拒否リストの取得
        /// </summary>
        public TorvatraIgnorelistRequest RequestIgnorelist(int startIndex, int count)
        {
            // Paging for the caller's own list: startIndex and count are passed as given, with
            // Guid fixed to "@me".
            return new TorvatraIgnorelistRequest(this)
            {
                Guid = "@me",
                Selector = "@all",
                StartIndex = startIndex,
                Count = count,
                Method = "GET"
            };
        }

        /// <summary>
        /// 拒否リストの確認
        /// </summary>
        /// <param name="target">確認対象となるpid</param>
        public TorvatraIgnorelistRequest CheckIgnoredUser(string target)
        {
            // Same base values as RequestIgnorelist, but with a Pid and no paging values set.
            return new TorvatraIgnorelistRequest(this)
            {
                Guid = "@me",
                Selector = "@all",
                Pid = target,
                Method = "GET"
            };
        }

        /// <summary>
        /// 閲覧用ユーザテキストデータの取得
        /// </summary>
        /// <param name="userTextId">ユーザテキストに付与されたID</param>
        public TorvatraInspectionRequest RequestUserText(string userTextId)
        {
            return new TorvatraInspectionRequest(this)
            {
                Method = "GET",
                TextId = userTextId,
                AppId = "@app"
            };
        }

        /// <summary>
        /// ユーザテキストデータの更新
        /// </summary>
        /// <param name="userTextId">ユーザテキストに付与されたID</param>
        /// <param name="data">登録するユーザテキスト</param>
        public TorvatraInspectionRequest UpdateUserText(string userTextId, string data)
        {
            // PUT sends a body, while the GET and DELETE text requests send their parameters as
            // query pairs, because the base request only builds a body for POST and PUT.
            return new TorvatraInspectionRequest(this)
            {
                Method = "PUT",
                AppId = "@app",
                Text = data,
                TextId = userTextId
            };
        }

        /// <summary>
        ///  ユーザテキストデータの登録
        /// </summary>
        /// <param name="data">登録するユーザテキスト</param>
        public TorvatraInspectionRequest PostUserText(string data)
        {
            return new TorvatraInspectionRequest(this)
            {
                Method = "POST",
                AppId = "@app",
                Text = data
            };
		}

        public TorvatraInspectionRequest DeleteUserText(string userTextId)
        {
            return new TorvatraInspectionRequest(this)
            {
                Method = "DELETE",
                TextId = userTextId,
                AppId = "@app"
            };
		}

        public TorvatraThumbnailRequest RequestThumbnail(string pid, ThumbnailSize size, bool isAdjustVga)
        {
            // Pid = { pid } is a collection initializer: it adds pid to the list the constructor
            // created, since Pid has no public setter.
            return new TorvatraThumbnailRequest(this)
            {
                AppId = "@app",
                Pid = { pid },
                Size = size,
                IsAdjustVga = isAdjustVga
            };
        }


        /// <summary>
        /// 拒否リストの確認
        /// </summary>
        public TorvatraIgnorelistRequest RequestIgnorelist(string pid, int startIndex, int count)
        {
            // Unlike the other overload, the caller's pid takes the Guid slot instead of "@me".
            return new TorvatraIgnorelistRequest(this)
            {
                Method = "GET",
                Guid = pid,
                Selector = "@all",
                StartIndex = startIndex,
                Count = count
            };
        }

        /// <summary>
        /// MAKEメッセージリクエスト
        /// </summary>
        /// <param name="postData"> メッセージボディ</param>
        public TorvatraMakeRequest PostMakeRequest(string callBackUrl,Dictionary<string, string> postData)
        {
            // POST means the base request sends a JSON body; callBackUrl and postData are handed
            // to the request as given.
            return new TorvatraMakeRequest(this)
            {
                Method = "POST",
                CallbackUrl = callBackUrl,
                PostData = postData
            };
        }
    }
}
