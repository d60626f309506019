/*
 * Lets its object set off touch triggers: the collider becomes a trigger and, by default, a
 * kinematic Rigidbody is added so trigger events are raised.
 */
using UnityEngine;

public class TriggerKey__PS0025 : MonoBehaviour {

	public bool AutoCreate_RigidBody = true;

	void Awake () {

		if ( AutoCreate_RigidBody ) createRigidBody();

		setCollider();
	}

	void checkRequired () {

		if ( collider == null ) {
			Debug.LogError( string.Format("‘{0}’ 트리거 키 작동을 위한 컬라이더가 설정되지 않았습니다.\n'{1}’ 게임오브젝트 속", "TriggerKey__PS0025", ZENRIVAN.GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ) ) );
			return;
		}

	}

	void setCollider () {
		collider.isTrigger = true;
	}

	void createRigidBody () {
		gameObject.AddComponent<Rigidbody>();
		rigidbody.isKinematic = true;
	}
}
