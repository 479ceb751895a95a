/*
 * Holds a user name in a reactive string so a view can read it and redraw when it changes. If no
 * name is given, the constructor starts it at "0".
 */
using UniRx;

namespace UI.Scripts.Parts
{
    public class SubInformationPlateAUserNameModel
    {
        readonly StringReactiveProperty _userName = new StringReactiveProperty(string.Empty);

        public SubInformationPlateAUserNameModel(string userName = "0")
        {
            _userName.Value = userName;
        }

        public void ChangeUserName(string userName)
        {
            _userName.Value = userName;
        }

        public string GetUserName()
        {
            return _userName.Value;
        }

        /// <summary>
        /// Emits a unit for each change of the name, with the value itself left to GetUserName.
        /// </summary>
        public IObservable<Unit> OnChangeName()
        {
            return _userName.AsUnitObservable();
        }
    }
}
