/*
 * Joins two child terminals. Awake registers the path with the shared manager as pending and then
 * hands the path to each terminal. Each terminal that finds its zone calls TerminalCallback, and
 * the second call moves the path to the manager's ok list, unless both terminals landed in the
 * same zone, in which case it logs an error and stays pending. OnDestroy unregisters only from a
 * manager that already exists, so teardown never creates one.
 */
using UnityEngine;

public class EscapePath__PS0020 : MonoBehaviour
{
	public EscapePathTerminal__PS0020[] Terminals;
	
	[SerializeField]
	int okTerminal;
	
	void Awake()
	{
		ZSE_Manager__PS0020.ZSE_Manager.add_noGood(this);
		set_myInfor_toTerminal();
	}
	
	void checkRequired()
	{
		if(Terminals.Length != 2)
		{
			Debug.LogError(string.Format("'{0}' 컴포넌트 ('{1}' 게임오브젝트 속)에 터미날 수가 맞지 않습니다.",typeof(EscapePath__PS0020), name));
			return;
		}
	}
	
	void set_myInfor_toTerminal()
	{
		Terminals = GetComponentsInChildren<EscapePathTerminal__PS0020>();
		foreach(EscapePathTerminal__PS0020 _term in Terminals)
		{
			_term.checkStart(this);
		}
	}
	
	public EscapePathTerminal__PS0020 get_Terminal(Zone__PS0020 _zone)
	{
		foreach(EscapePathTerminal__PS0020 _term in Terminals)
		{
			if(_term.myZone == _zone)
			{
				return _term;
			}
		}
		return null;
	}
	
	public void TerminalCallback()
	{
		okTerminal += 1;
		if(okTerminal == 2)
		{
			if(Terminals[0].myZone == Terminals[1].myZone)
			{
				Debug.LogError(string.Format("{0} 게임오브젝트 속 패스에 설정된 터미널들이 같은 존에 속해 있습니다.", name));
				return;
			}
			ZSE_Manager__PS0020.ZSE_Manager.add_okList(this);
		}
	}
	
	void OnDestroy()
	{
		if(ZSE_Manager__PS0020.isCreatedManager == false)
		{
			return;
		}
		ZSE_Manager__PS0020.ZSE_Manager.delete_Path(this);
	}
}
