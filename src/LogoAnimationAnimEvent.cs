using UnityEngine;

/// <summary>
/// Sits on the logo panel next to its Animator.
/// </summary>
public class LogoAnimationAnimEvent : MonoBehaviour
{
    public void CloseLogoMenu()
    {
        GetComponent<Animator>().Play("Base Layer.CloseLogo", -1, 0f);
    }
}
