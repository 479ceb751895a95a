using UnityEngine;
using UnityEngine.UI;

namespace Utage
{
    /// <summary>
    /// SimpleMovieTex: shows the movie texture named in Arg1 over the scene, with a button that
    /// switches it between its own size and the zoom given in Arg2 (2 when left empty). The
    /// scenario goes on while it shows; closing it (CloseMovieTextureAll) hides it again.
    /// </summary>
    internal class AdvCommandSimpleMovieTex : AdvCommand
    {
        private readonly string _movieName;
        private readonly float _zoomScale;
        private readonly CustomCommandSimpleMovieObjects _objects;
        private readonly Image _zoomInImage;
        private readonly Image _zoomOutImage;
        private bool _isDefaultScale = true;

        public AdvCommandSimpleMovieTex(StringGridRow row, CustomCommandSimpleMovieObjects objects, Image zoomInImage, Image zoomOutImage)
            : base(row)
        {
            _movieName = ParseCell<string>(AdvColumnName.Arg1);
            _zoomScale = ParseCellOptional<float>(AdvColumnName.Arg2, 2f);
            _objects = objects;
            _zoomInImage = zoomInImage;
            _zoomOutImage = zoomOutImage;
        }

        /// <summary>
        /// True from the start of the command until the movie has been hidden again.
        /// </summary>
        public bool isReady { get; private set; }

        public bool MoviePlay { get; set; }

        public override void DoCommand(AdvEngine engine)
        {
            Debug.LogFormat("SimpleMovieTex: {0}", _movieName);
            _objects.MovieTextureObject.SetActive(true);
            _objects.ScaleButton.SetActive(true);
            _isDefaultScale = true;
            ApplyScale();
            MoviePlay = true;
            isReady = true;
        }

        /// <summary>
        /// Called every frame while ready; hides the movie once it has been stopped.
        /// </summary>
        public void Update()
        {
            if (MoviePlay) return;
            _objects.MovieTextureObject.SetActive(false);
            isReady = false;
        }

        /// <summary>
        /// Sets the size the button asks for: zoomed when at its own size, back otherwise.
        /// </summary>
        public void onClickScaleButton()
        {
            var scale = _isDefaultScale ? _zoomScale : 1f;
            _objects.MovieTextureObject.transform.localScale = new Vector3(scale, scale, 1f);
        }

        public void SwitchDefaultScaleFlag()
        {
            _isDefaultScale = !_isDefaultScale;
            ApplyScale();
        }

        /// <summary>
        /// The button shows what a tap will do: zoom in at the own size, zoom out when zoomed.
        /// </summary>
        private void ApplyScale()
        {
            if (_isDefaultScale)
            {
                _objects.MovieTextureObject.transform.localScale = Vector3.one;
            }
            if (_zoomInImage != null) _zoomInImage.gameObject.SetActive(_isDefaultScale);
            if (_zoomOutImage != null) _zoomOutImage.gameObject.SetActive(!_isDefaultScale);
        }
    }
}
