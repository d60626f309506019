/*
 * Watches the HP key of cCombo. Once it reads 0 or less, it spawns the game-over UI, clears
 * ItemDropper__PS0025 and, after DelayTime seconds, loads the coordinator scene. ref_isDeath
 * switches the per-frame work from checking to counting down.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyReg;

public class Connector__Gameover : MonoBehaviour 
{
	public GameObject prefab_GameOverUI;
	public CharacterCombo__PS0006 cCombo;
	public float DelayTime =10;
    public string CordinatorSceneName = "GameCordinatorView";

	public string Key_HP = "HP";
	[SerializeField]
	int ref_KNO_HP;

	[SerializeField]
	bool ref_isDeath;

	[SerializeField]
	float ref_DeathTime;

	void Start()
	{
		ref_KNO_HP = Manager.keyReg(Key_HP);
	}
	void LateUpdate()
	{
		check_Death();
		to_CordinatorScene();
	}

	void check_Death()
	{
		if(ref_isDeath)
			return;
		
		string value = cCombo.kvCluster.ref_data<string>(ref_KNO_HP)[0];
		float ref_Hp =0f;
		// Text that does not parse leaves ref_Hp at 0, which counts as death.
		float.TryParse( value, out ref_Hp);
		
		if(ref_Hp > 0)
			return;
		
		Instantiate(prefab_GameOverUI);

        ItemDropper__PS0025.ClearDropper();
        ref_isDeath = true;
	}

	void to_CordinatorScene()
	{
		if(! ref_isDeath)
			return;

		this.ref_DeathTime +=Time.deltaTime;
		if(ref_DeathTime > DelayTime)
		{
			this.enabled = false;
			Destroy(this);
			Application.LoadLevel(CordinatorSceneName);
		}
	}
}
