/*
 * Tutorial progress round trip: GetTutorial loads a TutorialModel and PersistTutorial sends a
 * model back, emitting only Unit. TutorialModel is reached through global:: because the enclosing
 * namespace also ends in Tutorial.
 */
using Program.Scripts.Domains.MessageWindow;
using Tutorial;
using UniRx;
using UnityEngine;

namespace Program.Scripts.Infrastructures.Http.Tutorial
{
    public interface ITutorialHttp
    {

        /// <summary>
        /// サーバからチュートリアル情報を取得する
        /// </summary>
        /// <returns>TutorialModel</returns>
        IObservable<global::Tutorial.TutorialModel> GetTutorial();
        
        /// <summary>
        /// TutorialModelをサーバに渡しチュートリアル情報を更新する
        /// </summary>
        IObservable<Unit> PersistTutorial(global::Tutorial.TutorialModel tutorialModel);
    }
}
