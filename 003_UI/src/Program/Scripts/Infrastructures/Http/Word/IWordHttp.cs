/*
 * Keyword contract: GetList emits every Word, and See sends one Word and emits a Word in return.
 * Word is written in full because the enclosing namespace is also named Word.
 */
using System;
using System.Collections.Generic;
using Program.Scripts.Domains.Word;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.Word
{
    public interface IWordHttp
    {
        /// <summary>
        /// キーワード情報を返します
        /// </summary>
        /// <returns>キーワード集</returns>
        IObservable<List<Program.Scripts.Domains.Word.Word>> GetList();
        /// <summary>
        /// キーワードの認知度を高める
        /// </summary>
        /// <param name="word">確認するキーワード</param>
        /// <returns></returns>
        IObservable<Program.Scripts.Domains.Word.Word> See(Program.Scripts.Domains.Word.Word word);
    }
}
