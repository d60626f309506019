/*
 * Flips one string key in a character's cluster between two values when a button is pressed.
 * Set_Data loads a Death or Resurrection preset into the key, the two values and the button. Awake
 * registers targetKey once and keeps the returned number.
 */
using ZENRIVAN.KeyReg;
using ZENRIVAN.KeyValue;
using UnityEngine;

public class OneDataPush__M06 : MonoBehaviour
{
	public enum SetDataTypeKind
	{
		Death,
		Resurrection
	}

	public CharacterCombo__PS0006 CCombo;

	[HideInInspector]
	public SetDataTypeKind Selected_SetDataType;

	public string targetKey = "Death";

	public string targetData_1 = "Yes";

	public string targetData_2 = "No";

	public string targetButton = "h";

	private Cluster kvCluster;

	private int keyNo;

	private void Awake()
	{
		CCombo.Awake();
		kvCluster = CCombo.kvCluster;
		// keyNo is fixed here, so a later change to targetKey through Set_Data does not change
		// which key gets toggled.
		keyNo = Manager.keyReg(targetKey);
	}

	private void checkRequired()
	{
		if (CCombo == null)
		{
			Debug.LogError(string.Format("{0} 컴포넌트({1} 게임오브젝트 속)에 {2} 값을 설정하지 않았습니다.", "DeathPush__M06", base.name, "CCombo"));
			return;
		}
	}

	public void Set_Data()
	{
		switch (Selected_SetDataType)
		{
		case SetDataTypeKind.Death:
			targetKey = "Death";
			targetData_1 = "Yes";
			targetData_2 = "No";
			targetButton = "h";
			break;
		case SetDataTypeKind.Resurrection:
			targetKey = "Resurrection";
			targetData_1 = "Yes";
			targetData_2 = "No";
			targetButton = "j";
			break;
		}
	}

	private void LateUpdate()
	{
		if (Input.GetKeyDown(targetButton))
		{
			Push_Data();
		}
	}

	public void Push_Data()
	{
		if (!Application.isPlaying)
		{
			return;
		}
		// Only the first stored value is compared. With the defaults, "Yes" becomes "No", and any
		// other value, including "No", becomes "Yes".
		if ((kvCluster.ref_data<string>(keyNo))[0] == targetData_1)
		{
			kvCluster.Set_data(keyNo, targetData_2);
		}
		else
		{
			kvCluster.Set_data(keyNo, targetData_1);
		}
	}
}
