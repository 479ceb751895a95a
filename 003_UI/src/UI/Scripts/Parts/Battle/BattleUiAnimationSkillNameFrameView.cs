/*
 * Shows a skill name frame. Awake wraps the Animator in an AnimatorController and leaves the
 * Animator disabled. PlayAnimation writes the name into the text and then plays the frame state
 * through the controller. PlayAnimation therefore depends on Awake having created the controller
 * first.
 */
namespace UI.Scripts.Parts.Battle
{
    using UI.Scripts.Utils;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;

    public class BattleUiAnimationSkillNameFrameView : MonoBehaviour
    {
        private const string ANIMATION_STATE_NAME = "BattleUiAnimation_SkillNameFrame";
        [SerializeField, Header("スキル名枠アニメータ")]
        private Animator _animator;
        [SerializeField, Header("スキル名テキスト")]
        private Text _skillNameText;
        private AnimatorController _animatorController;

        public BattleUiAnimationSkillNameFrameView()
        {
        }

        private void Awake()
        {
            this._animatorController = new AnimatorController(this._animator).AddTo(this);
            this._animatorController.Target.enabled = false;
        }

        public void PlayAnimation(string skillName)
        {
            // The text is set before the state plays, so the frame appears with the new name
            // already in place.
            this._skillNameText.text = skillName;
            this._animatorController.Play("BattleUiAnimation_SkillNameFrame");
        }
    }
}
