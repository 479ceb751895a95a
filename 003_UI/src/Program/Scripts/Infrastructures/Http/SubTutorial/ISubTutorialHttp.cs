/*
 * Per-page sub-tutorial tracking: IsFirstAccess emits whether the user is visiting the given
 * SubTutorialPage for the first time, and NotifyAccess reports that visit as completed, emitting
 * only Unit.
 */
using System;
using UI.Scripts.UIEnum;
using UniRx;

namespace Program.Scripts.Infrastructures.Http.SubTutorial
{
    public interface ISubTutorialHttp
    {
        /// <summary>
        /// ユーザーが初めてサブチュートリアルページを訪れたかどうかを問い合わせる
        /// </summary>
        /// <returns>ユーザーが初めてサブチュートリアルページを訪れたかどうか</returns>
        IObservable<bool> IsFirstAccess(SubTutorialPage page);

        /// <summary>
        /// ユーザーのサブチュートリアルページへのアクセスの完了を通知する
        /// </summary>
        /// <returns></returns>
        IObservable<Unit> NotifyAccess(SubTutorialPage page);
    }
}
