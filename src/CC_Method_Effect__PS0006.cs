/*
 * Runs global commands stored in the combo's key-value cluster each time a step starts. Awake
 * turns GlobalCommandKey into a registered key number once. Play reads the string array under that
 * number, fills in this object's name and hands the list to GlobalCommand__PS0023. The driver runs
 * this component last, after the step's start marks have been written to the same cluster.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyValue;
using CharacterCombo = ZENRIVAN.CharacterCombo;

public class CC_Method_Effect__PS0006 : CC_Method__PS0006
{
	public GameObject				MainObj;

	public	CharacterCombo__PS0006			cCombo;

	/// <summary>
	/// Set only in Awake, so changing GlobalCommandKey later does not change which key Play reads.
	/// </summary>
	private int						GlobalCommandKey_NO;
	public	string					GlobalCommandKey						=	"GlobalCommand";


	public CC_Method_Effect__PS0006()
		: base()
	{

	}

	private void	Awake()
	{
		GlobalCommandKey_NO			=	ZENRIVAN.KeyReg.Manager.keyReg( GlobalCommandKey );
	}

	private void	checkRequired()
	{
		if( string.IsNullOrEmpty( GlobalCommandKey ) ){ Debug.LogError( string.Format( "‘{0}’ 값을 지정하지 않았습니다.\n('{1}’ 게임오브젝트 속 ‘{2}’ 컴포넌트)", "GlobalCommandKey", GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "CC_Method_Effect__PS0006" ) );							return;	}
		if( cCombo == null ){ Debug.LogError( string.Format( "‘{0}’ 값을 지정하지 않았습니다.\n('{1}’ 게임오브젝트 속 ‘{2}’ 컴포넌트)", "cCombo", GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "CC_Method_Effect__PS0006" ) );							return;	}
		if( MainObj == null ){ Debug.LogError( string.Format( "‘{0}’ 값을 지정하지 않았습니다.\n('{1}’ 게임오브젝트 속 ‘{2}’ 컴포넌트)", "MainObj", GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "CC_Method_Effect__PS0006" ) );							return;	}
	}

	public override void	Play( string _Param, CharacterCombo.ComboSet  _comboSet, CharacterCombo.Combo _curCombo, int _Index )
	{
		string[]		commands	=	cCombo.kvCluster.get_data<string>( GlobalCommandKey_NO );

		// No commands under the key means the step has no effect here.
		if( commands == null || commands.Length == 0 )											return;

		for( int i = 0; i < commands.Length; i ++ )
			commands[ i ]		=	commands[ i ].Replace( "~~", string.Format( "~{0}~", MainObj.name ) );

		GlobalCommand__PS0023.executeCommand(	commands	);
	}

	private void	check_KeyValue()
	{
		ZENRIVAN.KeyValue.KeyValue		kv			=	cCombo.kvCluster.get_keyValue( GlobalCommandKey_NO );
		ZENRIVAN.KeyValue.Perm_KeyValue	pKv			=	kv as ZENRIVAN.KeyValue.Perm_KeyValue;

		if( kv == null ){ Debug.LogError( string.Format( "‘{0}’ 값을 가진 키밸류는 존재하지 않습니다.\n('{1}’ 게임오브젝트 속 ‘{2}’ 컴포넌트)", "GlobalCommandKey", GameObject_Hierachy.get_ParentObjs_toString( this.gameObject ), "CC_Method_Effect__PS0006" ) );							return;	}
		if( pKv == null ){ Debug.LogError( string.Format( "‘{0}’ 키밸류는 '{1}’  타입이 아닙니다.", "GlobalCommandKey", "Perm_KeyValue" ) );							return;	}
	}

	public override string	Method_Name()
	{
		return				"Effect";
	}
}
