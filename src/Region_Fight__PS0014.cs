/*
 * A fight region that shares its CharacterCombo__PS0006's key-value cluster and, on Awake, makes
 * sure that cluster holds every value the fight callers write, seeding missing ones with defaults.
 * Keys supplies the numbers used for lookups, KeyString the names used when creating values, and
 * Values the direction labels written for the attacker's bearing. Setting isNoCCombo skips the
 * cluster setup entirely.
 */
using UnityEngine;

public class Region_Fight__PS0014 : Region__PS0008 {
    public CharacterCombo__PS0006 cCombo;
    [SerializeField]
    private bool isNoCCombo = false;
    public ZENRIVAN.KeyValue.Cluster kvCluster;

    [SerializeField]
    private bool isCreateKeyValues = true;

    public class Keys {
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_TouchedPart;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_TouchedType;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_TouchedWType;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_TouchedPowerString;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_AttackerAngle;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_AttackerAngleString;
        [ZENRIVAN.KeyReg.Marker]
        public static readonly int FS_HitPower;

        /// <summary>
        /// C# runs this static constructor before the first read of any Keys field, so the
        /// registration call always comes before a key number is used.
        /// </summary>
        static Keys() {
            ZENRIVAN.KeyReg.Manager.keyReg(typeof(Keys));
        }
    }
    /// <summary>
    /// Each name matches the Keys field of the same name and is used only when checkKeyValue
    /// creates a missing value.
    /// </summary>
    private class KeyString {
        public const string FS_TouchedPart = "FS_TouchedPart";
        public const string FS_TouchedType = "FS_TouchedType";
        public const string FS_TouchedWType = "FS_TouchedWType";
        public const string FS_TouchedPowerString = "FS_TouchedPowerString";
        public const string FS_AttackerAngle = "FS_AttackerAngle";
        public const string FS_AttackerAngleString = "FS_AttackerAngleString";
        public const string FS_HitPower = "FS_HitPower";
    }
    /// <summary>
    /// Fight_iCaller__PS0014 writes one of Front or Back and one of Left or Right for each hit.
    /// </summary>
    public class Values {
        public const string Front = "Front";
        public const string Back = "Back";

        public const string Left = "Left";
        public const string Right = "Right";
    }

    void Awake() {
        base.Awake();
        if (!this.isNoCCombo) {
            // cCombo.Awake is called here, before its kvCluster is read, rather than relying on
            // the order Unity runs Awake methods in.
            this.cCombo.Awake();
            this.kvCluster = this.cCombo.kvCluster;
            checkKeyValue(this.isCreateKeyValues);
        }
    }
    /// <summary>
    /// Only logs an error and changes nothing.
    /// </summary>
    private void checkRequired() {
        if (!this.isNoCCombo && this.cCombo == null) {
            Debug.LogError(
                string.Format("{0}컴포넌트 ({1}게임 오브젝트 속)에 cCombo값을 설정하지 않았습니다."
                , "Region_Fight__PS0014" , this.name));
        }
    }

    /// <summary>
    /// Each of the seven values is added only when it is absent and _isCreateKeyValues is true;
    /// existing values keep their data, and passing false adds nothing.
    /// </summary>
    public void checkKeyValue(bool _isCreateKeyValues) {
        if (kvCluster.get_keyValue(Keys.FS_TouchedPart) == null && _isCreateKeyValues) {
            // The defaults are "None" for the part, type, weapon type and angle labels, "0" for
            // the angle and power string, and "Normal" for FS_HitPower.
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_TouchedPart);
            keyValue.Set_data("None");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_TouchedType) == null && _isCreateKeyValues) {
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_TouchedType);
            keyValue.Set_data("None");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_TouchedWType) == null && _isCreateKeyValues) {
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_TouchedWType);
            keyValue.Set_data("None");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_AttackerAngle) == null && _isCreateKeyValues) {
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_AttackerAngle);
            keyValue.Set_data("0");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_AttackerAngleString) == null && _isCreateKeyValues) {
            // FS_AttackerAngleString is the only value created as a Perm_KeyValue; the rest are
            // Late_KeyValue.
            ZENRIVAN.KeyValue.Perm_KeyValue keyValue = new ZENRIVAN.KeyValue.Perm_KeyValue(KeyString.FS_AttackerAngleString);
            keyValue.Set_data("None");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_HitPower) == null && _isCreateKeyValues) {
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_HitPower);
            keyValue.Set_data("Normal");
            this.kvCluster.Add(keyValue);
        }
        if (kvCluster.get_keyValue(Keys.FS_TouchedPowerString) == null && _isCreateKeyValues) {
            ZENRIVAN.KeyValue.Late_KeyValue keyValue = new ZENRIVAN.KeyValue.Late_KeyValue(KeyString.FS_TouchedPowerString);
            keyValue.Set_data("0");
            this.kvCluster.Add(keyValue);
        }
    }
}
