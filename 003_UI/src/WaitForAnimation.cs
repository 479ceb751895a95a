using UnityEngine;

/// <summary>
/// Yields until the animator's current state on the layer has played to its end (and no
/// transition is running).
/// </summary>
public class WaitForAnimation : CustomYieldInstruction
{
    private readonly Animator _animator;
    private readonly int _layerIndex;

    public WaitForAnimation(Animator animator, int layerIndex)
    {
        _animator = animator;
        _layerIndex = layerIndex;
    }

    public override bool keepWaiting
    {
        get
        {
            // A disabled or missing animator never advances, so there is nothing to wait for.
            if (_animator == null || !_animator.isActiveAndEnabled) return false;
            return _animator.IsInTransition(_layerIndex)
                || _animator.GetCurrentAnimatorStateInfo(_layerIndex).normalizedTime < 1f;
        }
    }
}
