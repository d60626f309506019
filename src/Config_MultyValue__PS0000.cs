/*
 * A config field that stores its value as text and converts it, on every get_Data call, to the
 * type chosen in setedType.
 */
using UnityEngine;

public class Config_MultyValue__PS0000 : Config__PS0000
{
    public enum TypeKind { INT, FLOAT, BOOL, STRING }
    public TypeKind setedType = TypeKind.STRING;

    [HideInInspector]
    public string Value = string.Empty;

    public override object get_Data()
    {
        // Parsing throws FormatException when Value does not match the chosen type; STRING returns
        // the text unchanged.
        switch (setedType)
        {
            case TypeKind.BOOL: return bool.Parse(this.Value);
            case TypeKind.FLOAT: return float.Parse(this.Value);
            case TypeKind.INT: return int.Parse(this.Value);

            default: return Value;
        }
    }
}
