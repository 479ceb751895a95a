/*
 * Serializable, obsolete data holder for a posted text: string ids, content, a status and two
 * nullable timestamps. An implicit conversion copies every field from the UserText type. Both
 * timestamps carry a TypeConverter whose nested subclass of TorvatraDateTimeConverter pins the
 * date format.
 */
namespace TORVATRA.Unity.Api
{
    using System;
    using System.ComponentModel;

    using Json;

    /// <summary>
    /// テキスト投稿に使うための構造体
    /// </summary>
    /// <seealso cref="Torvatra"/>
    [Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
    [Serializable]
    public class TorvatraUserText
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TorvatraUserText"/> class.
        /// </summary>
        public TorvatraUserText()
        {
        }

        /// <summary>
        /// テキストのIDを取得・設定する
        /// </summary>
        public string TextId { get; set; }

        /// <summary>
        /// アプリケーションIDを取得・設定する
        /// </summary>
        public string AppId { get; set; }

        /// <summary>
        /// 作成者IDを取得・設定する
        /// </summary>
        public string AuthorId { get; set; }

        /// <summary>
        /// 所有者IDを取得・設定する
        /// </summary>
        public string OwnerId { get; set; }

        /// <summary>
        /// 内容を取得・設定する
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// テキストのステータスを取得・設定する
        /// </summary>
        public UserTextStatus Status { get; set; }

        /// <summary>
        /// 作成日を取得・設定する
        /// </summary>
        [TypeConverter(typeof(CustomDateTimeConverter))]
        public DateTime? CreatedTime { get; set; }

        /// <summary>
        /// 更新日を取得・設定する
        /// </summary>
        [TypeConverter(typeof(CustomDateTimeConverter))]
        public DateTime? ModifiedTime { get; set; }

        /// <summary>
        /// UserText型からDmmUserText型への暗黙的な型変換を確立
        /// </summary>
        /// <param name="other">UserText型の変数</param>
        /// <returns>TorvatraUserText型</returns>
        public static implicit operator TorvatraUserText(UserText other)
        {
            // The status is converted by number, so a stored 2 becomes whichever UserTextStatus
            // member has the value 2, whatever its name; ctime and mtime are copied as they are.
            return new TorvatraUserText
            {
                TextId = other.textId,
                AppId = other.appId,
                AuthorId = other.authorId,
                OwnerId = other.ownerId,
                Data = other.data,
                Status = (UserTextStatus)other.status.Value,
                CreatedTime = other.ctime,
                ModifiedTime = other.mtime
            };
        }
        
        /// <summary>
        /// Nested and private, so this format applies only to the two timestamp properties of this
        /// class that name it.
        /// </summary>
        private class CustomDateTimeConverter : TorvatraDateTimeConverter
        {
            public override string FormatString
            {
                get
                {
                    // Reads yield this fixed pattern whatever was assigned: four-digit year, then
                    // month and day, a literal T, then 24-hour time to whole seconds, with no
                    // fraction or offset.
                    return "yyyy-MM-dd\\THH:mm:ss";
                }

                set
                {
                    base.FormatString = value;
                }
            }
        }
    }
}
