/*
 * Second detail slide: profile text fields, flavor text, a relic, and a story button whose
 * availability CanReadStory reports.
 */
using Program.Scripts.Domains.Character.Flavor.Relic;

namespace UI.Scripts.Interfaces.Character
{
    public interface IStatusDetailSlideListBViewModel
    {
        string Graduate { get; }

        string Affiliation { get; }

        Program.Scripts.Domains.Character.Flavor.Text Flavor { get; }

        Relic Relic { get; }

        /// <summary>
        /// 物語を読めるかどうか
        /// true : 読める， false : 読めない
        /// </summary>
        bool CanReadStory { get; }

        void OnStoryButton();
    }
}
