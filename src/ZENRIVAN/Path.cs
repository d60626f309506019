/*
 * Resolves folder paths stored as string fields in the "BasePath" config group. Markers in the
 * stored text are replaced with Unity's data, Resources, project or persistent folders. For
 * Resource use, the marker is stripped instead, leaving a path relative to Resources.
 * createBasePath makes several of those folders on disk.
 */
using UnityEngine;

namespace ZENRIVAN
{
    public class Path
    {
        public const string ResourceString = "[Resource]";
        public const string AssetString = "[Asset]";
        public const string UnityString = "[Unity]";
        public const string DataString = "[Data]";
        public const string AssetsName = "Assets";

        public const string MajorKey = "BasePath";

        public static string resourcePath
        {
            get
            {
                return UnityEngine.Application.dataPath + "/Resources";
            }
        }

        public enum Fields {
            AutoWork,
            Config,
            Distribute,
            Import_File,
            Module,
            Settings,
            WorkTool,
            Xmls,
            Temp,
            GameSave
        }
        public enum Types { System, Resource }
        /// <summary>
        /// The enum member's name is the field key, so Fields.Xmls reads field "Xmls" of
        /// "BasePath".
        /// </summary>
        public static string get(Fields _configField, Types _type)
        {
            return get(Path.MajorKey, _configField.ToString(), _type);
        }

        public static string get(string _groupName, string _configField, Types _type)
        {
            // The cast throws InvalidCastException if the stored field is not a string.
            string orgin = (string)ZENRIVAN.Config.get_Data(_groupName, _configField);
            string result = string.Empty;

            // A Resource path only drops the marker and one leading slash, for use with
            // Resources.Load; "[Resource]/Xmls" becomes "Xmls" and "[Resource]" the empty root.
            if (_type == Types.Resource)
            {
                result = orgin.Replace(ResourceString, string.Empty);
                if (result.StartsWith("/"))
                    result = result.Substring(1);
                
                return result;
            }

            result = orgin.Replace(ResourceString, ZENRIVAN.Path.resourcePath);
            result = result.Replace(AssetString, UnityEngine.Application.dataPath);
            // [Unity] is the folder above Assets: with dataPath "/Proj/Assets", "[Unity]/Temp"
            // becomes "/Proj/Temp".
            result = result.Replace(UnityString, UnityEngine.Application.dataPath.Replace("/" + AssetsName, string.Empty));
            result = result.Replace(DataString, UnityEngine.Application.persistentDataPath);

            return result;
        }
        /// <summary>
        /// Creates the Xmls, AutoWork, Config, Settings and Temp folders. CreateDirectory also
        /// makes missing parents and does nothing for folders that already exist.
        /// </summary>
        public static void createBasePath()
        {
            System.IO.Directory.CreateDirectory(ZENRIVAN.Path.get(Fields.Xmls, Path.Types.System));
            System.IO.Directory.CreateDirectory(ZENRIVAN.Path.get(Fields.AutoWork, Path.Types.System));
            System.IO.Directory.CreateDirectory(ZENRIVAN.Path.get(Fields.Config, Path.Types.System));
            System.IO.Directory.CreateDirectory(ZENRIVAN.Path.get(Fields.Settings, Path.Types.System));
            System.IO.Directory.CreateDirectory(ZENRIVAN.Path.get(Fields.Temp, Path.Types.System));
        }
    }
}
