/*
 * Abstract base for named call targets. The three-argument call_Method drops a repeat of the same
 * animation name and time pair. Otherwise it stores that pair and forwards the option to the
 * subclass's one-argument call_Method.
 */
using UnityEngine;

public abstract class AM_Caller__PS0010 : MonoBehaviour
{
    public LatelyGroup__PS0010 LatelyGroup;

    public string methodName = string.Empty;
    public string methodDescription = string.Empty;

    string lastCallAnim = string.Empty;
    float lastCallTime = -1;

    public void call_Method(string _callAnim, float _callTime, string Option)
    {
        if (lastCallAnim == _callAnim && lastCallTime == _callTime)
            return;

        lastCallAnim = _callAnim;
        lastCallTime = _callTime;

        call_Method(Option);
    }

    public abstract void call_Method(string Option);

    public abstract uint LatelyNum();
}
