/*
 * Declares SelectScreen as a plain class that has no members and derives from nothing.
 */
using UI.Scripts.Page;
using UI.Scripts.Parts;
using UI.Scripts.Route;
using UI.Scripts.UIEnum;
using UtageExtensions;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI.Scripts.SubPage
{
    public class SelectScreen
    {
    }
}
