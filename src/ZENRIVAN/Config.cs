/*
 * Turns a prefab under Resources/Config/<group> into a cached Config. The first request for a
 * group instantiates the prefab, reads its Config_Group__PS0000 into a name and a field
 * dictionary, and destroys the instance. The result is stored as a Global_Value under
 * "Config#<group>" that is not scene-only. Later requests for the same group return the stored
 * Config without loading again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZENRIVAN
{
    public class Config
    {
        public const string resourcePath = "Config/";
        public const string globalKey_Prefix = "Config#";

        /// <summary>
        /// A field missing from the group throws KeyNotFoundException. When the prefab cannot be
        /// read, nothing is stored and Data throws NullReferenceException, so the next call tries
        /// the load again.
        /// </summary>
        public static object get_Data(string _groupName, string _field)
        {
            string keyName = Create_KeyName(_groupName);
            regClass reg = new regClass(_groupName);
            Global_Value<Config> temp = new Global_Value<Config>(keyName, false, reg.return_Me);

            return temp.Data.Fields[_field];
        }

        public static Dictionary<string, object> get_Data(string _groupName)
        {
            string keyName = Create_KeyName(_groupName);
            regClass reg = new regClass(_groupName);
            Global_Value<Config> temp = new Global_Value<Config>(keyName, false, reg.return_Me);

            return temp.Data.Fields;
        }

        public static string Create_KeyName(string _groupName)
        {
            return string.Format("{0}{1}", globalKey_Prefix, _groupName);
        }

        class regClass
        {
            string key = string.Empty;
            public regClass(string _key)
            {
                key = _key;
            }

            /// <summary>
            /// isStop tells the manager to store nothing. Destroy is not allowed outside play mode,
            /// so DestroyImmediate removes the instance there.
            /// </summary>
            public object return_Me(out bool isStop)
            {
                isStop = false;
                string configPath = string.Format("{0}{1}", resourcePath, key);
                GameObject gObj = (GameObject)Resources.Load(configPath, typeof(GameObject));

                if (gObj == null)
                {
                    isStop = true;
                    return null;
                }

                GameObject newObj = (GameObject)Object.Instantiate(gObj);
                Config_Group__PS0000 cg = newObj.GetComponent<Config_Group__PS0000>();
                if (cg == null)
                {
                    if (Application.isPlaying)
                        Object.Destroy(newObj);
                    else
                        Object.DestroyImmediate(newObj);
                    isStop = true;
                    return null;
                }

                // The fields are read before the instance is destroyed. The Name comes from the
                // clone, which Unity names after the prefab with "(Clone)" appended.
                Config result = cg.get_Config();
                if (Application.isPlaying)
                {
                    Object.Destroy(newObj);
                }
                else
                    Object.DestroyImmediate(newObj);

                return result;
            }
        }

        public string Name = string.Empty;
        public Dictionary<string, System.Object> Fields = new Dictionary<string, System.Object>();
    }
}
