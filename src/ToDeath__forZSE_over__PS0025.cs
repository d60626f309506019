/*
 * Writes a character's key-value entry, by default HP set to "0", once the watched ZSE mover's
 * InnerZoneList has stayed empty for deathTime seconds in a row. Each LateUpdate resets the
 * countdown while the list has entries and otherwise lowers it by the frame time. On reaching
 * zero, the value is written and the component disables itself, so the write happens once.
 */
using UnityEngine;

public class ToDeath__forZSE_over__PS0025 : MonoBehaviour {
	[SerializeField]
	Mover_ZSE__PS0020 TargetZSE;

	[SerializeField]
	CharacterCombo__PS0006 cCombo;
	[SerializeField]
	int ref_targetKey_No;
	[SerializeField]
	float deathTime = 10.0f;
	[SerializeField]
	string targetKey = "HP";
	[SerializeField]
	string targetValue = "0";
	/// <summary>
	/// Overwritten with deathTime in Start, so 20 is only the value shown before that.
	/// </summary>
	[SerializeField]
	float ref_remainingTime = 20.0f;


	// Use this for initialization
	void Start () {
		ref_remainingTime = deathTime;
		// The key name is registered once, and the returned number is used for the write.
		ref_targetKey_No = ZENRIVAN.KeyReg.Manager.keyReg( targetKey );
	}

	void checkRequired () {
		if ( TargetZSE == null ) {
			Debug.LogError( string.Format("'{0}'값을 지정하지 않았습니다.\n'{1}’게임오브젝트 속, ‘{2}’ 컴포넌트.", "TargetZSE", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "ToDeath__forZSE_over__PS0025" ) );
			return;
		}

		if ( deathTime < 2 ) {
			Debug.LogError( string.Format("'{0}'값이 너무작습니다.\n'{1}’게임오브젝트 속, ‘{2}’ 컴포넌트.", "deathTime", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "ToDeath__forZSE_over__PS0025" ) );
			return;
		}

	}
	// Update is called once per frame
	void LateUpdate () {
		toDeath();
	}

	void toDeath () {
		if ( TargetZSE.InnerZoneList.Count > 0 ) {
			ref_remainingTime = deathTime;
		}
		else {
			// Example: with deathTime 10 at 60 frames per second, about 600 consecutive frames
			// with an empty list reach zero.
			ref_remainingTime -= Time.deltaTime;
		}

		if ( ref_remainingTime <= 0 ) {

			// With no combo assigned, nothing is written, but the component still disables itself.
			if(cCombo != null){
				cCombo.kvCluster.Set_data( ref_targetKey_No , targetValue);
			}
			this.enabled = false;

		}
	}
}
