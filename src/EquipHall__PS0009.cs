//EquipWeapon__PS0009 컴포넌트 속 WeaponHall__PS0009에 장착되있는 무기의 위치관리를 한다.
using UnityEngine;

public class EquipHall__PS0009 : MonoBehaviour{
    public const string Separator_BPart = ";";

    /// <summary>
    /// Setting the index also calls Init on the chosen positionner with this hall and the current
    /// weapon, so the value must be a valid index into Positionners.
    /// </summary>
    public int PositioningNo { get { return _PositioningNo; } set { _PositioningNo = value; Positionners[_PositioningNo].Init(this, EquipedWeapon); } }
    private int _PositioningNo = 0;

    public Weapon_Positionner__PS0009[] Positionners = null;

    public string keyName = string.Empty;
    /// <summary>
    /// The key is resolved once and cached in _keyNum, where 0 means not yet resolved; an empty
    /// keyName returns 0 without calling the registry.
    /// </summary>
    public int keyNum { get { if (_keyNum == 0) { if (string.IsNullOrEmpty(keyName)) { return 0; } _keyNum = ZENRIVAN.KeyReg.Manager.keyReg(keyName); } return _keyNum; } }
    private int _keyNum = 0;

    public string requiredBodyParts = string.Empty; //Body;Left_Arm    ';'표시로 여러 항목 추가

    public EquipWeapon__PS0009 EquipedWeapon = null;



    void Awake(){}



    void Check_requierdSet()
    {
        if( string.IsNullOrEmpty (keyName) ) 
        {
            string msg = string.Format("no set keyName : '{0}' gameObject under 'EquipHall__PS0009'", name);
            Debug.LogError(msg);
        }

        if( Positionners == null || Positionners.Length == 0 )
        {
            Debug.LogError(string.Format("'{0}’ 를 하나도 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, {2} 컴포넌트)", "Positionners", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(gameObject), "EquipHall__PS0009"));
        }
    }

    public bool Contain_BodyPart(string _bodyPart)
    {
        if( string.IsNullOrEmpty (_bodyPart) ) { return false; }

        // StringSplitOptions.None keeps empty entries; "Body;Left_Arm" gives Body and Left_Arm,
        // and matching is exact and case-sensitive.
        string[] check = requiredBodyParts.Split(new string[1]{ Separator_BPart }, System.StringSplitOptions.None);

        foreach (string s in check)
        {
            if( s == _bodyPart) { return true; }
        }

        return false;
    }

    public string[] get_requiredBodyParts()
    {
        // An empty requiredBodyParts yields a one-element array holding an empty string, not an
        // empty array.
        string[] result = requiredBodyParts.Split(new string[1] { Separator_BPart }, System.StringSplitOptions.None);

        return result;
    }

    public void Positionning_Weapon()
    {
        if( EquipedWeapon == null) { return; }                                          // 부모격은 무기가 없으면 건너뛴다.

        // A true result means the current positionner is done; the index goes back to 0, and the
        // setter re-runs Init on the first positionner.
        if( Positionners[_PositioningNo].Positionning(this, EquipedWeapon) ) { PositioningNo = 0; }


    }

    void OnDisable()
    {
        if (EquipedWeapon != null && EquipedWeapon.PositionningMaker != null)
        {
            // The weapon's marker object is destroyed together with this hall's disabling.
            Destroy(EquipedWeapon.PositionningMaker);
        }
    }
}
