/*
 * Base for all response wrappers. The constructor records the API, source request and status code,
 * keeps the body as ErrorMessage for non-success codes, then calls the subclass's LoadJson.
 * LoadEntry gives subclasses one parsing step that accepts "entry" as either an array or a single
 * object.
 */
using System;
using System.Net;
using System.Text;

namespace TORVATRA.Unity.Api
{
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    public abstract class TorvatraResponse
    {
        public TorvatraResponse(ITorvatraRequest sourceRequest, RawResult response)
        {
            Api = sourceRequest.Api;
            SourceRequest = sourceRequest;
            ResponseCode = (HttpStatusCode)response.statusCode;
            if (!IsSuccess)
            {
                ErrorMessage = Encoding.UTF8.GetString(response.body);
            }
            // LoadJson is virtual and runs inside this constructor, so an override runs before its
            // own class's constructor body and must rely only on what is set above.
            LoadJson(response);
        }


        /// <summary>
        /// Dmmレスポンスが返ってきたDmmAPIへの参照。
        /// </summary>
        public TorvatraApi Api { get; set; }

        public ITorvatraRequest SourceRequest { get; private set; }

        public HttpStatusCode ResponseCode { get; private set; }

        /// <summary>status code が成功以外の場合のエラーメッセージ</summary>
        public string ErrorMessage { get; private set; }

        protected static RestApiResult<T> LoadEntry<T>(RawResult response)
        {
            var text = Encoding.UTF8.GetString(response.body);

            var json = TORVATRA.Unity.Json.JsonMapper.ToObject(text);

            RestApiResult<T> result;
            if (json.Keys.Contains("entry"))
            {
                var entry = json["entry"];
                // An array is read as RestApiResult<T> and a single object as
                // RestApiSimplexResult<T>. Any other shape, or a missing key, gives an empty
                // result whose statusCode is still set below.
                if (entry.IsArray)
                {
                    result = TORVATRA.Unity.Json.JsonMapper.ToObject<RestApiResult<T>>(text);
                }
                else if (entry.IsObject)
                {
                    result = TORVATRA.Unity.Json.JsonMapper.ToObject<RestApiSimplexResult<T>>(text);
                }
                else
                {
                    result = new RestApiResult<T>();
                }
            }
            else
            {
                result = new RestApiResult<T>();
            }

            result.statusCode = response.statusCode;
            return result;
        }

        public bool IsSuccess
        {
            get
            {
                var code = this.ResponseCode;
                // Only 200, 201, 202, 203 and 204 count as success, so 206 or any redirect code is
                // treated as a failure.
                return code == HttpStatusCode.OK ||
                    code == HttpStatusCode.Accepted ||
                    code == HttpStatusCode.Created ||
                    code == HttpStatusCode.NoContent ||
                    code == HttpStatusCode.NonAuthoritativeInformation;
            }
        }

        protected abstract void LoadJson(RawResult response);
    }
}
