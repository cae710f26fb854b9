using UnityEngine;

/// <summary>
/// Sits on the cross-promotion panel next to its Animator.
/// </summary>
public class CrossPromotionAnimEvent : MonoBehaviour
{
    public void CloseCrossMenu()
    {
        GetComponent<Animator>().Play("Base Layer.CloseCross", -1, 0f);
    }
}
