/*
 * Tweens this object's local position after a delay to a fixed point that is mirrored on x for the
 * attacker.
 */
using DG.Tweening;
using UnityEngine;

public class MoveThis : MonoBehaviour {
	
    public bool OnAttacker;
    public float delayInStart;
    public float animTime = 1.0f;
    public float scaleMul = 1.0f;

    void Start()
    {
        // With OnAttacker true and scaleMul 1 the target is (-750, 236, 0); the move takes
        // animTime minus the delay, so it ends animTime seconds after Start.
        float offset = OnAttacker ? -1 : 1;

        DOTween.Sequence().AppendInterval(delayInStart).Append(transform.DOLocalMove(new Vector3(750f * scaleMul * offset,236 * scaleMul,0), animTime - delayInStart, false)).Play();
    }

}
