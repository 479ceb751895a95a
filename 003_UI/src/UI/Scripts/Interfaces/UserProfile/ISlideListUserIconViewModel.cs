/*
 * A list of user icon entries for one slide list.
 */
using System.Collections.Generic;

namespace UI.Scripts.Interfaces.UserProfile
{
    public interface ISlideListUserIconViewModel
    {
        public List<IUserIconSettingViewModel> UserImageDataList { get; }
    }
}
