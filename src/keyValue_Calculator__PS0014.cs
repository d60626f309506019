using UnityEngine;

/// <summary>
/// Lets other code change integer values in cCombo's cluster by writing text commands. Awake adds a
/// value named CalculatorKey, and LateUpdate reads its entries and applies each one. A command has
/// the form "Key+N" or "Key-N" using the configured separators: the named key's first entry is
/// parsed as an integer, N is added or subtracted, and the result is written back as text. Commands
/// matching neither form are logged as errors.
/// </summary>
public class keyValue_Calculator__PS0014 : MonoBehaviour {
    public CharacterCombo__PS0006 cCombo;
    public int keyNo = 0;
    public string CalculatorKey = "stringCalculator";
    public string PlusSepatator = "+";
    public string MinusSepatator = "-";

    void Awake() {
        createKeyValue();
    }

    private void createKeyValue() {
        // keyNo comes from CalculatorKey, the same name given to the new value, and Cal looks that
        // value up by keyNo.
        this.keyNo = ZENRIVAN.KeyReg.Manager.keyReg(this.CalculatorKey);
        this.cCombo.Awake ();
        this.cCombo.kvCluster.Add (new ZENRIVAN.KeyValue.Perm_KeyValue(this.CalculatorKey));
    }
    private void checkReqruied() {
        // Logs only the first missing setting, checked in the order cCombo, CalculatorKey,
        // PlusSepatator, MinusSepatator, and then stops.
        if (this.cCombo == null) {
            Debug.LogError (
                string.Format("{0} 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)"
                ,"cCombo" , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "keyValue_Calculator__PS0014"));
            return;
        }
        if (string.IsNullOrEmpty (this.CalculatorKey)) {
            Debug.LogError(
                string.Format("{0} 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)"
                , "CalculatorKey", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject), "keyValue_Calculator__PS0014"));
            return;
        }
        if (string.IsNullOrEmpty (this.PlusSepatator)) {
            Debug.LogError(
                string.Format("{0} 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)"
                , "PlusSepatator", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject), "keyValue_Calculator__PS0014"));
            return;
        }
        if (string.IsNullOrEmpty (this.MinusSepatator)) {
            Debug.LogError(
                string.Format("{0} 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)"
                , "MinusSepatator", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject), "keyValue_Calculator__PS0014"));
            return;
        }
    }

    void LateUpdate() {
        Cal();
    }
    private void Cal() {
        string[] CalcStrs = this.cCombo.kvCluster.get_data<string>(keyNo);
        // A missing or empty command list means there is nothing to do this frame.
        if (CalcStrs == null || CalcStrs.Length == 0) { return; }

        foreach (string cmd in CalcStrs) {
            // Plus is tried first: "HP-5" does not split on "+" and falls through to Minus, while
            // "HP+-5" splits into "HP" and "-5" and so subtracts 5 through Plus.
            if (Plus(cmd)) { continue; }
            else if (Minus(cmd)) { continue; }
            else { Debug.LogError(
                string.Format("‘{0}’ 커맨드를 처리할 연산 메소드는 없습니다.\n('{1}’ 게임오브젝트 속, ‘{2}’ 커맨드)"
                , cmd , ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "keyValue_Calculator__PS0014")); }
        }
    }
    private bool Plus(string _cmd) {
        string[] sepattors = _cmd.Split(new string[] { PlusSepatator }, System.StringSplitOptions.None);
        // Exactly two parts are required, so "HP" with no separator or "A+B+C" with two separators
        // is refused and left for the next method.
        if ( sepattors.Length != 2 ) { return false; }

        int firstKeyNo = ZENRIVAN.KeyReg.Manager.keyReg(sepattors[0]);
        string firstSting = this.cCombo.kvCluster.ref_data<string>(firstKeyNo)[0];
        int nowIntergerOne = 0;
        // A current value or an amount that does not parse counts as 0, so a stored "abc" plus 3
        // becomes "3".
        int.TryParse(firstSting , out nowIntergerOne);

        int secondInterger = 0;
        int.TryParse(sepattors[1] , out secondInterger);

        // int addition is unchecked by default, so a sum past int.MaxValue wraps to a negative
        // number.
        int resultInterger = nowIntergerOne + secondInterger;
        this.cCombo.kvCluster.Set_data(firstKeyNo, resultInterger + string.Empty);
        return true;
    }
    private bool Minus(string _cmd) {
        string[] sepattors = _cmd.Split(new string[] { MinusSepatator }, System.StringSplitOptions.None);
        // Follows the same rules as Plus with the minus separator; "10" stored under HP and the
        // command "HP-3" leave "7".
        if (sepattors.Length != 2) { return false; }

        int firstKeyNo = ZENRIVAN.KeyReg.Manager.keyReg(sepattors[0]);
        string firstSting = this.cCombo.kvCluster.ref_data<string>(firstKeyNo)[0];
        int nowIntergerOne = 0;
        int.TryParse(firstSting, out nowIntergerOne);

        int secondInterger = 0;
        int.TryParse(sepattors[1], out secondInterger);

        int resultInterger = nowIntergerOne - secondInterger;
        this.cCombo.kvCluster.Set_data(firstKeyNo, resultInterger + string.Empty);
        return true;
    }
}
