/*
 * Watches a character's HP value and, once it is zero or below, tears down its fight behaviour.
 * The IgnoreObj__nL__PS0018 children tagged with the Death data name get Ignore_All, each
 * Region__PS0008, AI__PS0017 and Plan__PS0017 found under this object is destroyed, and this
 * component removes itself. Awake fills the component list and Start the ignore list, each once,
 * so children added later are not included.
 */
using UnityEngine;
using System.Collections.Generic;

public class Death_DeleteComp__PS0009 : MonoBehaviour {

    [SerializeField]
    private CharacterCombo__PS0006 cCombo;
    [SerializeField]
    private int kNO_HP;
    [SerializeField]
    private IgnoreObj__nL__PS0018[] ref_DeathIgnores;

    [SerializeField]
    private string Key_HP = "HP";
    [SerializeField]
    private string death_ignoreDataName = "Death";

    [SerializeField]
    private List<MonoBehaviour> Searched_DeleteTarget_Comps = new List<MonoBehaviour>();

    void Awake() {
        // Turns the HP key name into the number that check_Death passes to ref_data.
        this.kNO_HP = ZENRIVAN.KeyReg.Manager.keyReg(Key_HP);
        Searched_DeleteTarget_Comps.AddRange(
            GetComponentsInChildren<Region__PS0008>()
        );
        Searched_DeleteTarget_Comps.AddRange(
            GetComponentsInChildren<AI__PS0017>()
        );
        Searched_DeleteTarget_Comps.AddRange(
            GetComponentsInChildren<Plan__PS0017>()
        );
    }
    /// <summary>
    /// Returns true after logging which setting is empty, when cCombo or Key_HP is missing; false
    /// means both are set.
    /// </summary>
    private bool checkRequired() {
        if (this.cCombo == null) {
            Debug.LogError(
                string.Format("‘{0}’ 값을 설정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’ 컴포넌트"
                ,"cCombo" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "Death_DeleteComp__PS0009"));
            return true;
        }
        if (string.IsNullOrEmpty(this.Key_HP)) {
            Debug.LogError(
                string.Format("‘{0}’ 값을 설정하지 않았습니다.\n’{1}’게임오브젝트 속, ‘{2}’ 컴포넌트"
                , "Key_HP", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject), "Death_DeleteComp__PS0009"));
            return true;
        }
        return false;
    }
    void Start() {
        List<IgnoreObj__nL__PS0018> _IgnoreObj = new List<IgnoreObj__nL__PS0018>();
        IgnoreObj__nL__PS0018[] ignores = GetComponentsInChildren<IgnoreObj__nL__PS0018>();
        foreach (IgnoreObj__nL__PS0018 ignore in ignores) {
            // Only ignores whose DataName equals death_ignoreDataName, "Death" by default, are
            // kept.
            if (ignore.DataName == this.death_ignoreDataName) {
                _IgnoreObj.Add(ignore);
            }
        }
        this.ref_DeathIgnores = _IgnoreObj.ToArray();
    }

    void LateUpdate() {
        check_Death();
    }
    private void check_Death() {
        string hp = this.cCombo.kvCluster.ref_data<string>(kNO_HP)[0];
        float nowHP = 0f;
        // A value that does not parse leaves nowHP at 0, so it counts as dead.
        float.TryParse(hp, out nowHP);
        if (nowHP > 0) { return; }

        if (this.ref_DeathIgnores != null) {
            foreach (IgnoreObj__nL__PS0018 _ignore in this.ref_DeathIgnores) {
                _ignore.Ignore_All();
            }
        }

        foreach (MonoBehaviour comp in this.Searched_DeleteTarget_Comps) {
            Destroy(comp);
        }
        // Destroying this component ends the LateUpdate checks, so the teardown runs once.
        Destroy(this);
    }
}
