/*
 * Spawns one random enemy loader every LoadDelay seconds from FirstLoadTime on, and uses a random
 * boss loader for every BossLoad-th spawn after the first.
 */
using UnityEngine;
using ZENRIVAN;
public class Survival_Loader : MonoBehaviour 
{
    public float FirstLoadTime;
    public int BossLoad = 10;
    public float LoadDelay = 20f;
    public GameObject[] EnemyLoaders;
    public GameObject[] BossLoaders;


	[SerializeField]
	float ref_runTime;

    [SerializeField]
    int ref_LoadCount;

    void LateUpdate()
    {
        Load_Entry();
    }

    void Load_Entry()
    {
        ref_runTime += Time.deltaTime;
        float blockingDelay_time = (ref_runTime -FirstLoadTime);
        if(blockingDelay_time < 0)
            return;
       
        // Example with FirstLoadTime 5 and LoadDelay 20: at 5 s the sequence is 1, so the first
        // load runs; at 25 s it is 2, so the second follows. At most one load runs per frame.
        int newLoad_seq =(int) (blockingDelay_time / LoadDelay);
        newLoad_seq++;

        if(newLoad_seq > ref_LoadCount)
        {

			Load_Enemy();
            
        }
    }

	void Load_Enemy()
	{
		GameObject[] LoaderList=null;
		// With BossLoad 10, loads 11, 21 and so on come from BossLoaders. BossLoad must be
		// nonzero, and both arrays must be non-empty.
		if(ref_LoadCount % BossLoad == 0 && ref_LoadCount > 0)
		{
			LoaderList = BossLoaders;
		}
		else
		{
			LoaderList = EnemyLoaders;
		}
		
		GameObject _loader = 
			LoaderList[  UnityEngine.Random.Range(0,LoaderList.Length)];
		
		Instantiate(_loader);
		
		ref_LoadCount++;
	}


}
