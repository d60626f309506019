using UnityEngine;

/// <summary>
/// One stat set, found by CharacterType plus OptionKeyName.
/// </summary>
public class CharacterInfor__PS0025 : MonoBehaviour {

	// 인포에 넣을 스테이터스값 리스트 (String값으로 데이터를 나누어 주세요)
	// 예시 : "Key"와 "Data" 사이를 ";"으로 나누어 주세요.
	//  - Acc;300 
	public string[] Statuses;

	// 해당 스테이터스 세트의 타입을 설정해주세요.
	// null 인 경우, 사용 불가능.
	public string CharacterType = string.Empty;

	// 각 스테이터스 데이터의 구분자를 설정해주세요.
	// 없는 경우, 데이터 사용 불가능.
	public string StatusSeparater = ";";

	// 케릭터 타입의 옵션의 키값을 설정해주세요.
	// 예시 : "성인" : "청소년"
	public string OptionKeyName = string.Empty;
}
