/*
 * Attached to each spawned effect: it registers in the named effect list so RemoveEffect can find
 * it by caller and tag, and it destroys its game object once its accumulated run time reaches
 * SelfDestroyTime.
 */
using UnityEngine;

public class EffectTag__PS0024 : OneData__PS0016
{
    /// <summary>
    /// Zero or below keeps the effect until a command removes it.
    /// </summary>
    public float SelfDestroyTime = 0f;
    public string CallerObjName = string.Empty;
    public string TagName = string.Empty;

    [SerializeField]
    private string EffectListName = "Effecs";
    private NamedList__PS0016 nList;


    [SerializeField]
    private float RunTime = 0f;

    void Awake()
    {
        nList = NamedList__PS0016.AddList(EffectListName);
        nList.Add_Data(gameObject, this);
    }

    void LateUpdate()
    {
        if (gameObject != null)
        {
            checkTimeOver();
        }
    }

    void checkTimeOver()
    {
        if (SelfDestroyTime <= 0f)
        {
            return;
        }

        // The time is checked before it is added, so destruction happens on the frame after the
        // total reaches the limit.
        if (RunTime >= SelfDestroyTime)
        {
            Destroy(gameObject);
            return;
        }

        RunTime += Time.deltaTime;
    }

    public override void Loat_Form_psXml(string _psXml)
    {
    }
}
