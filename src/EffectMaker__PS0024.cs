/*
 * Marks a point on a character where effects can spawn. In Awake it registers itself, with its
 * game object, in the named marker list that EffectCmd searches by marker name and owner name.
 */
using UnityEngine;

public class EffectMaker__PS0024 : OneData__PS0016
{
    /// <summary>
    /// EffectCmd matches this object's name against index 3 of the MakerEffect command.
    /// </summary>
    public GameObject OwnObject;

    [SerializeField]
    private string MakerNList_Name = "EffectMakers";
    [HideInInspector]
    public string MakerMemo = string.Empty;


    void Awake()
    {
        NamedList__PS0016 t_nList = NamedList__PS0016.AddList(MakerNList_Name);
        t_nList.Add_Data(gameObject, this);
    }

    void checkRequired()
    {
        if (OwnObject == null)
        {
            Debug.Log(string.Format("'{0}’ 변수에 값을 지정하지 않았습니다.\n(’{1}’ 게임오브젝트, ‘{2}’ 컴포넌트)\t", "OwnObject", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "EffectMaker__PS0024"));
            return;
        }
        
    }

    public override void Loat_Form_psXml(string _psXml)
    {
    }

}
