/*
 * Test helper that writes a fixed set of fight values into a character's key-value cluster when a
 * key is pressed. The five inspector enums choose the values. Awake takes the cluster from CCombo,
 * and LateUpdate calls DataPush when PushKey goes down, so the values can be changed in the
 * inspector and pushed again at any time.
 */
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;
using UnityEngine;

public class HitPush__M06 : MonoBehaviour
{
	public enum for_FS_TouchedPart
	{
		Head,
		Body
	}

	public enum for_FS_TouchedType
	{
		Left,
		Right,
		Straight
	}

	public enum for_FS_AttackerAngleString
	{
		Front,
		Back
	}

	public enum for_FS_TouchedPowerString
	{
		Normal,
		Stunned,
		SuperPower
	}

	public enum for_FS_TouchedWType
	{
		Body,
		Missle,
		Sword,
		TwoHandSword
	}

	public CharacterCombo__PS0006 CCombo;

	public string PushKey = "b";

	public for_FS_TouchedPart m_for_FS_TouchedPart;

	public for_FS_TouchedType m_for_FS_TouchedType;

	public for_FS_AttackerAngleString m_for_FS_AttackerAngleString;

	public for_FS_TouchedPowerString m_for_FS_TouchedPowerString;

	public for_FS_TouchedWType m_for_FS_TouchedWType;

	private Cluster kvCluster;

	private void Awake()
	{
		// CCombo must be assigned before Awake. Its own Awake runs first, so kvCluster is read
		// after it.
		CCombo.Awake();
		kvCluster = CCombo.kvCluster;
	}

	private void checkRequired()
	{
		if (CCombo == null)
		{
			Debug.LogError(string.Format("{0} 컴포넌트({1} 게임오브젝트 속)에 {2} 값을 설정하지 않았습니다.", "HitPush__M06", base.name, "CCombo"));
			return;
		}
	}

	private void LateUpdate()
	{
		if (Input.GetKeyDown(PushKey))
		{
			DataPush();
		}
	}

	public void DataPush()
	{
		// The attacker-angle key is cleared before the new values are written. Each value is
		// stored as its enum name, so Front is stored as "Front" and Stunned as "Stunned".
		kvCluster.ClearData(Region_Fight__PS0014.Keys.FS_AttackerAngleString);
		kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedPart, m_for_FS_TouchedPart.ToString());
		kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedType, m_for_FS_TouchedType.ToString());
		kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_AttackerAngleString, m_for_FS_AttackerAngleString.ToString());
		kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedPowerString, m_for_FS_TouchedPowerString.ToString());
		kvCluster.Set_data(Region_Fight__PS0014.Keys.FS_TouchedWType, m_for_FS_TouchedWType.ToString());
	}
}
