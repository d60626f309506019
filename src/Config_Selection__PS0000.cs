/*
 * A config field holding a list of "name<separator>value" options; its data is the value of the
 * option at Selected_Index.
 */
using UnityEngine;

public class Config_Selection__PS0000 : Config__PS0000
{
    public int Selected_Index = 0;
    public string[] Options = new string[]{};
    public string DataSeparator = ";";

    [HideInInspector]
    public string ComponentManual = "사용설명서\n\n'DataSeparator’문자로 데이터를 구분합니다.\n변수에서 설정한 값을 이용해 옵션값들의 데이터를 배열로 만들며,\n만들어 진 배열의 첫값은 해당 옵션의 이름이고, 두번째값이 값 입니다.\n\n예) fax;02-098-7890 에서 fax는 옵션의 이름이고,\n02-098-7890이 값 입니다.\n\n구분자 없이 값을 준경우 이름과 데이터가 일치하는 것으로 판단합니다.";

    public string error_NoOption = "설정한 옵션이 하나도 없습니다.";

    /// <summary>
    /// With no options, the error_NoOption text is returned as the data instead of throwing; an
    /// index outside Options throws.
    /// </summary>
    public override object get_Data()
    {
        if (Options.Length == 0)
            return this.error_NoOption;

        return get_Value(this.Selected_Index);
    }

    public string get_SelectedName()
    {
        return get_Name(this.Selected_Index);
    }
    /// <summary>
    /// Only the part before the first separator is the name; with no separator, the whole option is
    /// the name.
    /// </summary>
    public string get_Name(int _index)
    {
        string[] Vars = Options[_index].Split(new string[] { this.DataSeparator }, System.StringSplitOptions.None);
        if (Vars.Length == 0)
            return Options[_index];
        return Vars[0];
    }

    public string get_SelectedValue()
    {
        return get_Value(this.Selected_Index);
    }
    /// <summary>
    /// For "fax;02-098-7890" this returns "02-098-7890", and for "a;b;c" it returns "b". With no
    /// separator, the whole option is also the value.
    /// </summary>
    public string get_Value(int _index)
    {
        string[] Vars = Options[_index].Split(new string[] { this.DataSeparator }, System.StringSplitOptions.None);
        if (Vars.Length < 2)
            return Options[_index];
        return Vars[1];
    }
}
