/*
 * Holds one combo's settings: name and kind, flags, four condition lists, timings, the action to
 * play, and movement, rotation, track and height options. LoadData fills each field the class
 * declares by name from a Data. get_ConditionList turns semicolon-separated text into Condition
 * objects, calling get_Key on each as it is built. Field initializers give the defaults only for
 * the parameterless constructor.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using ZENRIVAN;
using ZENRIVAN.KeyReg;
using ZENRIVAN.SSIO;

namespace ZENRIVAN.CharacterCombo
{
  public class OneCombo : Inputter
  {
    public bool onlyOneCombo;
    public bool AbsoluteTrue;
    public bool noPlay_same_Anim;
    public string Name = string.Empty;
    public string Decription = string.Empty;
    public string Kind = string.Empty;
    public List<Condition> PositiveConditions = new List<Condition>();
    public List<Condition> KeepConditions = new List<Condition>();
    public List<Condition> StartMarkConditions = new List<Condition>();
    public List<Condition> EndMarkConditions = new List<Condition>();
    public float waitTime = 1;
    public float fallBehind_Time = -1;

    public CC_Method_Action__PS0006.PlayData actionData = new CC_Method_Action__PS0006.PlayData();
    public bool isMover;
    public bool isMoverAbsolute;
    public Vector3 moveDistance = Vector3.zero;
    public bool isRotator;
    public Vector3 RotatorAngle = Vector3.zero;
    public bool isTrackMover = true;
    public bool Lock_xMove;
    public bool Lock_zMove;
    public float adjustHeight;
    public bool noGravity;

    public OneCombo()
    {
    }

    public OneCombo(Data _data)
    {
      this.LoadData(_data);
    }

    public void LoadData(Data _data)
    {
      Name = _data.get_Data("Name");
      Decription = _data.get_Data("Decription");
      Kind = _data.get_Data("Kind");
      // bool.TryParse accepts true or false in any letter case and yields false for any other
      // text.
      bool.TryParse(_data.get_Data("onlyOneCombo") , out onlyOneCombo);
      bool.TryParse(_data.get_Data("AbsoluteTrue") , out AbsoluteTrue);
      bool.TryParse(_data.get_Data("noPlay_same_Anim") , out noPlay_same_Anim);
      this.PositiveConditions = this.get_ConditionList(_data.get_Data("PositiveConditions"));
      this.KeepConditions = this.get_ConditionList(_data.get_Data("KeepConditions"));
      this.StartMarkConditions = this.get_ConditionList(_data.get_Data("StartMarkConditions"));
      this.EndMarkConditions = this.get_ConditionList(_data.get_Data("EndMarkConditions"));
      // TryParse writes 0 to its out field when parsing fails, so a missing or bad waitTime
      // becomes 0 rather than the default 1, and fallBehind_Time becomes 0 rather than -1.
      float.TryParse(_data.get_Data("waitTime") , out this.waitTime);
      float.TryParse(_data.get_Data("fallBehind_Time") , out this.fallBehind_Time);
      // A fresh PlayData is built before loading, so nothing from an earlier load carries over.
      this.actionData = new CC_Method_Action__PS0006.PlayData();
      this.actionData.LoadData(_data.get_Data("actionData"));
      bool.TryParse(_data.get_Data("isMover") , out this.isMover);
      bool.TryParse(_data.get_Data("isMoverAbsolute") , out this.isMoverAbsolute);
      this.moveDistance = Separator.to_Vector3(_data.get_Data("moveDistance"));

      bool.TryParse(_data.get_Data("isRotator") , out this.isRotator);
      this.RotatorAngle = Separator.to_Vector3(_data.get_Data("RotatorAngle"));
      // A missing or bad value sets isTrackMover to false, not to its default of true.
      bool.TryParse( _data.get_Data("isTrackMover") , out this.isTrackMover );
      bool.TryParse(_data.get_Data("Lock_xMove") , out this.Lock_xMove);
      bool.TryParse(_data.get_Data("Lock_zMove") , out this.Lock_zMove);
      float.TryParse(_data.get_Data("adjustHeight") , out this.adjustHeight);
      bool.TryParse(_data.get_Data("noGravity") , out this.noGravity);
    }

    /// <summary>
    /// Splits on semicolons; a first part that is empty or equals Separator.EmptyData yields an
    /// empty list. Otherwise every part, empty ones included, becomes a Condition, and get_Key is
    /// called on it before it is added. Example: text with two semicolon-separated parts gives two
    /// conditions.
    /// </summary>
    public List<Condition> get_ConditionList(string _data)
    {
      List<Condition> list = new List<Condition>();
      string[] conditionTexts = _data.Split(new string[]
      {
        ";"
      } , StringSplitOptions.None);
      if (conditionTexts[0] == Separator.EmptyData)
        conditionTexts[0] = string.Empty;
      if (string.IsNullOrEmpty(conditionTexts[0]))
        return list;
      foreach (string _condition in conditionTexts)
      {
        Condition condition = new Condition(_condition);
        condition.get_Key();
        list.Add(condition);
      }
      return list;
    }
  }
}
