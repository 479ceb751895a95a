using UnityEngine;

namespace Utage
{
    /// <summary>
    /// CutAnime: plays the cut animation named in Arg1 in place of the scenario's UI. The UI comes
    /// back, and the skip button goes away, once the animation has been stopped.
    /// </summary>
    internal class AdvCommandCutAnime : AdvCommand
    {
        private readonly string _animeName;
        private readonly CustomCommandSimpleMovieObjects _objects;
        private readonly GameObject _skipDisp;
        private readonly GameObject _skipButton;

        public AdvCommandCutAnime(StringGridRow row, CustomCommandSimpleMovieObjects objects, GameObject skipDisp, GameObject skipButton)
            : base(row)
        {
            _animeName = ParseCell<string>(AdvColumnName.Arg1);
            _objects = objects;
            _skipDisp = skipDisp;
            _skipButton = skipButton;
        }

        /// <summary>
        /// True from the start of the command until the animation has been closed again.
        /// </summary>
        public bool isReady { get; private set; }

        public bool MoviePlay { get; set; }

        public override void DoCommand(AdvEngine engine)
        {
            Debug.LogFormat("CutAnime: {0}", _animeName);
            _objects.Ui.SetActive(false);
            _objects.MovieTextureObject.SetActive(true);
            MoviePlay = true;
            isReady = true;
        }

        /// <summary>
        /// Called every frame while ready; once stopped, hides the animation and gives the UI back.
        /// </summary>
        public void Update()
        {
            if (MoviePlay) return;
            _objects.MovieTextureObject.SetActive(false);
            _objects.Ui.SetActive(true);
            SetSkipVisible(false);
            isReady = false;
        }

        public void DispSkipButton()
        {
            SetSkipVisible(true);
        }

        private void SetSkipVisible(bool visible)
        {
            if (_skipDisp != null) _skipDisp.SetActive(visible);
            if (_skipButton != null) _skipButton.SetActive(visible);
        }
    }
}
