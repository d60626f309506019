/*
 * Writes the number of Runner__PS0013 objects passed to it into the DropWeapons value of cCombo's
 * cluster, as text, so two runners give "2" and none gives "None". get_InformationString returns a
 * fixed description of that key.
 */
using UnityEngine;

public class Search_Weapon__PS0014 : FinderCaller__PS0013 {
    private class Keys {
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int DropWeapons;

        static Keys() {
            ZENRIVAN.KeyReg.Manager.keyReg(typeof(Keys));
        }
    }
    private class Values {
        public const string None = "None";
    }

    public CharacterCombo__PS0006 cCombo;
    private ZENRIVAN.KeyValue.Cluster kvCluster;

    void Awake() {
        // cCombo must be assigned before Awake; the cluster is taken once here and reused for
        // every update.
        this.kvCluster = this.cCombo.kvCluster;
    }

    private void Check_Required() {
        if (this.cCombo == null) {
            Debug.LogError(
                "{0} 객체 속, Search_Weapon__PS0014 컴포넌트에 cCombo값을 설정하지 않았습니다.");
        }
    }

    public override void update_AvaliableOwnership(Runner__PS0013[] Runners) {
        if (Runners.Length == 0) { 
            kvCluster.Set_data(Keys.DropWeapons , Values.None );
        }
        else { kvCluster.Set_data(Keys.DropWeapons , Runners.Length.ToString()); }
    }

    public string get_InformationString() {
        string str = string.Empty;
        
        str = string.Format("DropWeapons 키에 드랍된 웨폰 정보 개시.");
        str += string.Format("\n장착 가능 웨폰들이 있을 경우 해당 웨폰들의 숫자를 표시하고, 없을 때는 '{0}'을 표시합니다." , Values.None);

        return str;
    }
}
