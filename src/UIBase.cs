/*
 * Base for UI panels: InitAwake collects the alpha, position and scale tweens below the panel, and
 * PlayAni and PlayAniResverse run them all. It also enables or disables child buttons and adds or
 * removes click handlers. If InitAwake was never called, the tween arrays stay null and both play
 * methods do nothing.
 */
using UnityEngine;

public class UIBase : MonoBehaviour 
{
    protected TweenAlpha[] TweenAp;
    protected TweenPosition[] TweenPs;
    protected TweenScale[] TweenSs;

	private float[] from;
    private float[] to;

    /// <summary>
    /// Uses the tweens found at call time; tweens added later are not picked up until this runs
    /// again.
    /// </summary>
    protected virtual void InitAwake()
    {
        TweenAp = this.transform.GetComponentsInChildren<TweenAlpha>();
        TweenPs = this.transform.GetComponentsInChildren<TweenPosition>();
        TweenSs = this.transform.GetComponentsInChildren<TweenScale>();
    }

    /// <summary>
    /// Each tween is reset before playing, so every call starts from the tween's start value even
    /// if it finished earlier.
    /// </summary>
    protected void PlayAni()
    {
        if (TweenAp != null)
        {
            for (int i = 0; i < TweenAp.Length; i++)
            {
                TweenAp[i].ResetToBeginning();
                TweenAp[i].PlayForward();
            }
        }

        if (TweenPs != null)
        {
            for (int i = 0; i < TweenPs.Length; i++)
            {
                TweenPs[i].ResetToBeginning();
                TweenPs[i].PlayForward();
            }
        }

        if (TweenPs != null)
        {
            for (int i = 0; i < TweenPs.Length; i++)
            {
                TweenPs[i].ResetToBeginning();
                TweenPs[i].PlayForward();
            }
        }

        if (TweenSs != null)
        {
            for (int i = 0; i < TweenSs.Length; i++)
            {
                TweenSs[i].ResetToBeginning();
                TweenSs[i].PlayForward();
            }
        }

    }

    /// <summary>
    /// No reset here, so each tween runs back from wherever it currently is.
    /// </summary>
    protected void PlayAniResverse()
    {
        if (TweenAp != null)
        {
            for (int i = 0; i < TweenAp.Length; i++)
            {
                TweenAp[i].PlayReverse();
            }
        }

        if (TweenPs != null)
        {
            for (int i = 0; i < TweenPs.Length; i++)
            {
                TweenPs[i].PlayReverse();
            }
        }

        if (TweenSs != null)
        {
            for (int i = 0; i < TweenSs.Length; i++)
            {
                TweenSs[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Covers every UIButton on an active object below this one; GetComponentsInChildren skips
    /// inactive children.
    /// </summary>
    protected void SetButtonsEnable(bool enable)
    {
        UIButton[] buttons = this.transform.GetComponentsInChildren<UIButton>();
        foreach (UIButton button in buttons)
        {
            button.isEnabled = enable;
        }
    }

    /// <summary>
    /// A null button is ignored. Calling this twice with the same pair subscribes the handler
    /// twice, so one click runs it twice.
    /// </summary>
    protected void AddBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
    {
        if (_btn == null)
        {
            return;
        }

        UIEventListener btnListener = UIEventListener.Get(_btn);

        btnListener.onClick += _btnDelegate;
    }

    /// <summary>
    /// Removes one subscription of the handler; removing one that was never added changes nothing.
    /// </summary>
    protected void RemoveBtnDelegateEvent(GameObject _btn, UIEventListener.VoidDelegate _btnDelegate)
    {
        if (_btn == null)
        {
            return;
        }

        UIEventListener btnListener = UIEventListener.Get(_btn);

        btnListener.onClick -= _btnDelegate;
    } 
}
