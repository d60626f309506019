/*
 * Keeps a character's equip halls, each with a key in a shared Cluster that holds the equipped
 * weapon's wType or "None". Equip clears every hall sharing a required body part with the target,
 * plus any hall still holding the weapon. It then creates a maker object at the hall, parents the
 * weapon to it and records the weapon and its type. Init registers a late-update loop that asks
 * each hall to position its weapon every frame. ListUp rebuilds the hall and body-part lists from
 * children, outside play mode only. Init must run before Equip or disArmed, because they write to
 * kvCluster.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using UnityEngine;

using ZENRIVAN.KeyValue;

public class EquipmentSystem__PS0009 : MonoBehaviour
{
    /// <summary>
    /// Value stored in a hall's key whenever it holds no weapon.
    /// </summary>
    public const string value_noEquip = "None";
    public CharacterCombo__PS0006 cCombo;
    public bool isLateUpdatePositioning = false;
    public int GLateUpdate_Priority = 200;

    [HideInInspector]
    public List<string> ehKeyNameList = new List<string>();
    [HideInInspector]
    public List<EquipHall__PS0009> ehList = new List<EquipHall__PS0009>();
    public List<string> BodyPartsList = new List<string>();
    [HideInInspector]
    public bool isAuto_eh_ListUp = true;

    /// <summary>
    /// Set once by Init. A non-null value also marks that Init has already run.
    /// </summary>
    private Cluster kvCluster;

    /// <summary>
    /// Without cCombo, Awake only warns and Init must be called from outside. With cCombo,
    /// cCombo.Awake runs before its kvCluster is read.
    /// </summary>
    public void Awake()
    {
        if (cCombo == null)
        {
            Debug.LogWarning(string.Format("{0} 컴포넌트에( {1} 게임 오브젝트 속) 'cCombo' 변수를 설정하지 않아, 외부 초기화를 직접해야합니다.", "EquipmentSystem__PS0009", name));
            return;
        }

        cCombo.Awake();
        Init(cCombo.kvCluster);
    }

    public void Init(Cluster _kvCluster)
    {
        // A second Init is ignored, so keys and the loop registration are added only once.
        if (kvCluster != null)
            return;

        kvCluster = _kvCluster;

        foreach (EquipHall__PS0009 eh in ehList)
        {
            // One key per hall, named after its keyName and starting at "None".
            Late_KeyValue kv = new Late_KeyValue(eh.keyName);
            kv.Set_data(value_noEquip);
            kvCluster.Add(kv);
        }

        GlobalMessageLoopper__PS0000.reg_Looper(GLateUpdate_Priority, GMLoop.LooperKinds.LateUpdate, this, G_LateUpdate);
    }

    /// <summary>
    /// Runs each late update after registration, with GLateUpdate_Priority, and moves every hall's
    /// weapon.
    /// </summary>
    private void G_LateUpdate()
    {
        foreach (EquipHall__PS0009 eh in ehList)
        {
            eh.Positionning_Weapon();
        }
    }

    /// <summary>
    /// 무기 이퀍 한다.
    /// </summary>
    /// <param name="_eWeapon">Eweapon.</param>
    public string Equip(EquipWeapon__PS0009 _eWeapon, out EquipWeapon__PS0009[] _disArmed)
    {
        // Returns an empty string on success, otherwise a message. It prefers the first available
        // hall with no weapon and falls back to the first available hall. For example, with halls
        // [Back, Hand] where only Back is occupied, Hand is chosen; with both occupied, Back is
        // chosen and its weapon is disarmed.
        _disArmed = new EquipWeapon__PS0009[0];

        WeaponHall__PS0009[] avaliablesWH = get_Avaliable_Halls(_eWeapon);
        if(avaliablesWH.Length == 0)
        {
            return "장착가능한 웨폰홀이 하나도 없습니다.";
        }
			
        WeaponHall__PS0009 ewHall = null;
        foreach(WeaponHall__PS0009 wh in avaliablesWH)
        {
            EquipHall__PS0009 eh = get_EquipHall(wh);
            if(eh.EquipedWeapon == null)
            {
                ewHall = wh;
                break;
            }
        }

        if (ewHall == null)
            ewHall = avaliablesWH[0];

        return Equip(_eWeapon, ewHall, out _disArmed);
    }

    /// <summary>
    /// 무기 이퀍 한다.
    /// </summary>
    /// <param name="_eWeapon">Eweapon.</param>
    /// <param name="_eHall">Ehall.</param>
    /// <param name="_disArmed">Disarmed.</param>
    public string Equip(EquipWeapon__PS0009 _eWeapon, WeaponHall__PS0009 _eHall, out EquipWeapon__PS0009[] _disArmed)
    {
        _disArmed = new EquipWeapon__PS0009[0];

        // Returns a message when the WeaponHall's EquipHallName matches no hall in ehList.
        EquipHall__PS0009 ehall = get_EquipHall(_eHall);

        if (ehall == null)
        {
            return string.Format("{0} 홀은 존재 하지 않습니다.", _eHall.HallName);
        }           

        List<EquipWeapon__PS0009> disList = new List<EquipWeapon__PS0009>();

        // Empty body-part pieces are skipped. Every hall sharing any listed part is cleared,
        // including the target hall when it lists parts itself.
        string[] bodyParts = ehall.get_requiredBodyParts();

        foreach (string vv in bodyParts)
        {
            if (string.IsNullOrEmpty(vv))
                continue;

            disList.AddRange(disArmed(vv));
        }

        // A hall that still holds this weapon lets it go, so its old maker goes with it.
        foreach (EquipHall__PS0009 eh in ehList)
        {
            if (eh.EquipedWeapon == _eWeapon)
                disList.Add(disArmed(eh));
        }

        _disArmed = disList.ToArray();

        //포지셔닝 Maker, GameObject생성 및 parent 설정.
        _eWeapon.PositionningMaker = new GameObject(_eWeapon.name + "_Positionning Maker");

        // The new maker takes the hall's world position and rotation. The assigned positioner
        // later moves it, and the weapon follows as its child.
        _eWeapon.PositionningMaker.transform.position = new Vector3(
            _eHall.transform.position.x,
            _eHall.transform.position.y,
            _eHall.transform.position.z
        );

        _eWeapon.PositionningMaker.transform.eulerAngles = new Vector3(
            _eHall.transform.eulerAngles.x,
            _eHall.transform.eulerAngles.y,
            _eHall.transform.eulerAngles.z
        );

        _eWeapon.transform.parent = _eWeapon.PositionningMaker.transform;			

        // EquipHall에 장착되었다는 정보 남기기
        ehall.EquipedWeapon = _eWeapon;

        // The hall's key now holds the weapon's wType instead of "None".
        kvCluster.Set_data(ehall.keyNum, _eWeapon.wType);

        return string.Empty;
    }

    /// <summary>
    /// Clears every hall that lists _bodyPart. Empty halls give null and are left out of the
    /// result.
    /// </summary>
    public EquipWeapon__PS0009[] disArmed(string _bodyPart)
    {
        EquipHall__PS0009[] ehalls = get_EquipHall_from_BodyPart(_bodyPart);

        List<EquipWeapon__PS0009> lewp = new List<EquipWeapon__PS0009>(); 
        foreach (EquipHall__PS0009 vv in ehalls)
        {
            EquipWeapon__PS0009 ewp = disArmed(vv);

            if (ewp != null)
                lewp.Add(ewp);                
        }

        return lewp.ToArray();
    }

    /// <summary>
    /// Returns null when the WeaponHall matches no hall here.
    /// </summary>
    public EquipWeapon__PS0009 disArmed(WeaponHall__PS0009 _wh)
    {
        EquipHall__PS0009 eh = get_EquipHall(_wh);

        if (eh == null)
            return null;
        
        return disArmed(eh);
    }

    /// <summary>
    /// Resets the key to "None" even when the hall was already empty. A held weapon is moved to the
    /// scene root and its maker is destroyed, so the weapon is no longer driven.
    /// </summary>
    public EquipWeapon__PS0009 disArmed(EquipHall__PS0009 _eh)
    {
        EquipWeapon__PS0009 ewp = _eh.EquipedWeapon;
        _eh.EquipedWeapon = null;

        kvCluster.Set_data(_eh.keyNum, value_noEquip);

        if (ewp != null)
        {
            ewp.transform.parent = null;

            Destroy(ewp.PositionningMaker);
            ewp.PositionningMaker = null;
        }

        return ewp;
    }

    /// <summary>
    /// Keeps only the weapon's WeaponHalls whose EquipHallName matches a keyName in ehList, in the
    /// weapon's order.
    /// </summary>
    WeaponHall__PS0009[] get_Avaliable_Halls(EquipWeapon__PS0009 _eWeapon)
    {
        List<WeaponHall__PS0009> avaliablesWH = new List<WeaponHall__PS0009>();
        foreach (WeaponHall__PS0009 whFrag in _eWeapon.whList)
        {
            EquipHall__PS0009 ehFrag = get_EquipHall(whFrag);

            if (ehFrag == null)
                continue;

            avaliablesWH.Add(whFrag);
        }

        return avaliablesWH.ToArray();
    }

    /// <summary>
    /// Matches by comparing the hall's keyName with the WeaponHall's EquipHallName. The first match
    /// wins.
    /// </summary>
    public EquipHall__PS0009 get_EquipHall(WeaponHall__PS0009 _wh)
    {
        foreach (EquipHall__PS0009 eh in ehList)
        {
            if (eh.keyName == _wh.EquipHallName)
                return eh;
        }

        return null;
    }

    public EquipHall__PS0009 get_EquipHall(string _keyName)
    {
        foreach (EquipHall__PS0009 eh in ehList)
        {
            if (eh.keyName == _keyName)
                return eh;
        }

        return null;
    }

    public EquipHall__PS0009[] get_EquipHall_from_BodyPart(string _bodyPart)
    {
        List<EquipHall__PS0009> reehList = new List<EquipHall__PS0009>();

        foreach (EquipHall__PS0009 eh in ehList)
        {
            if (eh.Contain_BodyPart(_bodyPart))
                reehList.Add(eh);
        }

        return reehList.ToArray();
    }

    /// <summary>
    /// Only collects weapons without removing any. Returns null when no hall has _targetHallName.
    /// </summary>
    public EquipWeapon__PS0009[] Disarmed_if_Equiped(string _targetHallName)
    {
        EquipHall__PS0009 targetHall = get_EquipHall(_targetHallName);
        if (targetHall == null)
            return null;

        return Disarmed_if_Equiped(targetHall);
    }

    public EquipWeapon__PS0009[] Disarmed_if_Equiped(EquipHall__PS0009 _targetHall)
    {
        List<EquipWeapon__PS0009> disList = new List<EquipWeapon__PS0009>();

        string[] targetBodyParts = _targetHall.get_requiredBodyParts();

        // Halls are deduplicated, so a hall sharing several parts with the target adds its weapon
        // once.
        List<EquipHall__PS0009> sameHalls = new List<EquipHall__PS0009>();
        foreach (string vv in targetBodyParts)
        {
            EquipHall__PS0009[] ehs = get_EquipHall_from_BodyPart(vv);

            foreach (EquipHall__PS0009 wv in ehs)
            {
                if (sameHalls.Contains(wv) == false)
                    sameHalls.Add(wv);
            }
        }

        foreach (EquipHall__PS0009 wv in sameHalls)
        {
            if (wv.EquipedWeapon == null)
                continue;
            // The result holds weapons from every hall sharing a body part with the target,
            // including the target hall itself if it lists those parts.
            disList.Add(wv.EquipedWeapon);
        }

        return disList.ToArray();
    }

    /// <summary>
    /// 리스트업을 진행한다.
    /// </summary>
    /// <param name="_isAuto">list가 비었을 경우에는 _isAuto가 false라도 자동리스트업을 진행한다.</param>
    public void ListUp(bool _isAuto)
    {
        // Does nothing in play mode, so the lists are only rebuilt outside it.
        if (Application.isPlaying == true)
            return;

        ListUp_EquipHall(_isAuto);
        ListUp_BodyParts(_isAuto);
    }

    private void ListUp_EquipHall(bool _isAuto)
    {
        EquipHall__PS0009[] ehChilds = GetComponentsInChildren<EquipHall__PS0009>();

        // With no child halls and _isAuto true, the existing lists are kept. Otherwise they are
        // rebuilt from the children, possibly empty.
        if (ehChilds.Length == 0 && _isAuto == true)
            return;

        ehList = new List<EquipHall__PS0009>();
        ehKeyNameList = new List<string>();

        foreach (EquipHall__PS0009 eh in ehChilds)
        {
            ehList.Add(eh);
            ehKeyNameList.Add(eh.keyName);
        }
    }

    private void ListUp_BodyParts(bool _isAuto)
    {
        EquipHall__PS0009[] ehChilds = GetComponentsInChildren<EquipHall__PS0009>();

        if (ehChilds.Length == 0 && _isAuto == true)
            return;
        
        // Collects the unique non-empty body parts of all child halls, in child order.
        BodyPartsList = new List<string>();

        foreach(EquipHall__PS0009 ehFrag in ehChilds)
        {
            string[] strs = ehFrag.get_requiredBodyParts();

            foreach (string vv in strs)
            {
                // 비어있는 조각(맨 앞, 맨 뒤, ';;' 사이)은 건너 뛴다.
                if (string.IsNullOrEmpty(vv))
                    continue;

                // 중복된 녀석은 넘어 간다.
                bool isContinue = false;
                foreach (string wv in BodyPartsList)
                {
                    if (wv != vv)
                        continue;

                    isContinue = true;
                    break;
                }

                if (isContinue == true)
                    continue;

                BodyPartsList.Add(vv);
            }
        }
    }

    void OnDestroy()
    {
        Delete_checkWeaopn();
    }

    /// <summary>
    /// Destroys the maker of each equipped weapon flagged Delete_WithOwner. The weapon is its
    /// child, so it is destroyed with it.
    /// </summary>
    void Delete_checkWeaopn()
    {
        foreach (EquipHall__PS0009 vv in ehList)
        {
            if (vv.EquipedWeapon == null)
                continue;

            if (vv.EquipedWeapon.Delete_WithOwner == false)
                continue;

            if (vv.EquipedWeapon.PositionningMaker == null)
                continue;

            Destroy(vv.EquipedWeapon.PositionningMaker);
        }
    }
}
