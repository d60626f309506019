/*
 * Writes a fixed string into the key-value cluster owned by a CharacterCombo__PS0006. It writes
 * under a key number registered from targetKey, either when DataPush is called or, with useKey
 * set, when DataPushKey is pressed. Awake resolves the cluster and the key number once, and
 * DataPush uses both.
 */
using UnityEngine;
using ZENRIVAN;
using ZENRIVAN.KeyValue;
using ZENRIVAN.KeyReg;

public class DataPush_to_kvCluster__PS0006 : MonoBehaviour
{
  public CharacterCombo__PS0006 cCombo;
  public bool useKey;
  public string targetKey = string.Empty;
  public string pushData = string.Empty;
  public string DataPushKey = "o";
  private Cluster kvCluster;
  private int keyNo;

  public void Awake()
  {
    this.Init();
  }

  private void Init()
  {
    // Returning once the cluster is set stops repeat calls from running the combo's Awake and
    // Manager.keyReg again.
    if (this.kvCluster != null)
      return;
    // The combo's Awake is called directly before its kvCluster is read, so the read does not
    // depend on which Awake Unity runs first.
    this.cCombo.Awake();
    this.kvCluster = this.cCombo.kvCluster;
    this.keyNo = Manager.keyReg(this.targetKey);
  }
 
  /// <summary>
  /// Checks cCombo, then targetKey, then pushData, and logs only the first one that is missing or
  /// empty.
  /// </summary>
  private void checkRequired()
  {
    if (this.cCombo == null)
    {
      Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)" , "cCombo" , GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "DataPush_to_kvCluster__PS0006"));
    }
    else
    {
      if (string.IsNullOrEmpty(this.targetKey))
      {
        Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)" , "targetKey" , GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "DataPush_to_kvCluster__PS0006"));
      }
      else
      {
        if (!string.IsNullOrEmpty(this.pushData))
          return;
        Debug.LogError(string.Format("'{0}’ 값을 설정하지 않았습니다.\n(‘{1}’ 게임오브젝트 속, ‘{2}’ 컴포넌트)" , "pushData" , GameObject_Hierachy.get_ParentObjs_toString(this.gameObject) , "DataPush_to_kvCluster__PS0006"));
      }
    }
  }

  private void LateUpdate()
  {
    // GetKeyDown is true only in the frame the key goes down, so holding DataPushKey pushes once.
    if (!this.useKey || !Input.GetKeyDown(this.DataPushKey))
      return;
    this.DataPush();
  }

  public void DataPush()
  {
    this.kvCluster.Set_data(this.keyNo , this.pushData);
  }
}
