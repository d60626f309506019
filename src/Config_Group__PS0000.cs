/*
 * Builds a Config named after this object, holding every Config__PS0000 on the object and its
 * children, each keyed by its GameObject's name.
 */
using UnityEngine;

public class Config_Group__PS0000 : MonoBehaviour
{
    public ZENRIVAN.Config get_Config()
    {
        ZENRIVAN.Config result = new ZENRIVAN.Config();
        result.Name = this.gameObject.name;
        Config__PS0000[] configs = this.GetComponentsInChildren<Config__PS0000>();

        foreach (Config__PS0000 one in configs) {
            // Dictionary.Add throws if two fields sit on objects with the same name.
            result.Fields.Add(one.name, one.get_Data());
        }

        return result;
    }
}
