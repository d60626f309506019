/*
 * Owns the RegionPart__PS0008 colliders of one region and initialises them once. It keeps them
 * aligned through a late-update callback registered with GlobalMessageLoopper__PS0000 and holds
 * the optional entry and exit methods that the parts call. Parts no longer sit under the region,
 * so they are destroyed along with it.
 */
using ZENRIVAN.GlobalMethod;
using UnityEngine;

public class Region__PS0008 : MonoBehaviour
{
    public delegate void del_RegionMethod(RegionPart__PS0008 _rp, IntruderPart__PS0008 _ip);

    public string RegionName = string.Empty;
    public string EntryMethodName = string.Empty;
    public string ExitMethodName = string.Empty;

    public RegionPart__PS0008[] Parts = null;

    public int GLateUpdate_Priority = 300;
    public bool isLateUpdate_Positionning;

    public Manager<del_RegionMethod> EntryMethod;
    public Manager<del_RegionMethod> ExitMethod;

    private bool isInit;

    public void Awake()
    {
        // Awake is public and can be called again; the flag keeps the parts from being reparented
        // or given a second marker.
        if (isInit == true) { return; }

        // Must come before Init_AllParts, which moves the parts out from under this object.
        Parts = GetComponentsInChildren<RegionPart__PS0008>();
        Init_AllParts();
        createGlobalMethod();
        GlobalMessageLoopper__PS0000.reg_Looper(GLateUpdate_Priority, GMLoop.LooperKinds.LateUpdate, this, G_LateUpdate);

        isInit = true;
    }

    void createGlobalMethod()
    {
        // An empty name leaves the method null, and the parts then skip that call.
        if (string.IsNullOrEmpty(EntryMethodName) == false)
        {
            EntryMethod = new Manager<del_RegionMethod>(EntryMethodName);
        }

        if (string.IsNullOrEmpty(ExitMethodName) == false)
        {
            ExitMethod = new Manager<del_RegionMethod>(ExitMethodName);
        }
    }

    void Init_AllParts()
    {
        foreach (RegionPart__PS0008 rp in Parts)
        {
            rp.Init(this);

            if (rp.Ignore != null)
            {
                rp.Ignore.Awake();
                rp.Ignore.Ignore_All();
            }
        }
    }

    #region Parts On & Off Control
    public void Enable_AllParts()
    {
        foreach (RegionPart__PS0008 rp in Parts)
        {
            rp.collider.enabled = true;

            if (rp.Ignore != null)
            {
                rp.Ignore.Ignore_All();
            }
        }

    }

    public void Disable_AllParts()
    {
        foreach (RegionPart__PS0008 rp in Parts)
        {
            rp.collider.enabled = false;
        }
    }

    #endregion

    private void G_LateUpdate()
    {
        foreach (RegionPart__PS0008 rp in Parts)
        {
            rp.Positionning();
        }
    }

    void OnDestroy()
    {
        foreach (RegionPart__PS0008 rp in Parts)
        {
            // Unity reports a destroyed object as null, so parts already gone are skipped.
            if (rp != null)
            {
                Destroy(rp.gameObject);
            }
        }
    }
}
