/*
 * A trigger that counts a shot whenever a collider carrying TriggerKey__PS0025 enters its own
 * collider.
 */
using UnityEngine;

public class Touch_Trigger__PS0025 : Trigger__PS0025 {
	[SerializeField]
	bool AutoCreate_RigidBody = false;

	// Use this for initialization
	public new void Awake () {
		base.Awake();
		createRigidBody();
		setCollider();
	}

	void checkRequired () {

	}

	void createRigidBody () {
		if ( AutoCreate_RigidBody ) {
			gameObject.AddComponent<Rigidbody>();
			rigidbody.isKinematic = true;
		}
	}

	void setCollider () {
		collider.isTrigger = true;
	}

	void OnTriggerEnter ( Collider _cor ) {

		TriggerKey__PS0025 TKey = _cor.GetComponent<TriggerKey__PS0025>();
		if ( TKey == null )
			return;

		// Each entry counts one shot, so ShotCount entries are needed before the trigger fires.
		StageCordinator__PS0025.stageCordinator.Pull_Trigger( keyName );
	}
}
