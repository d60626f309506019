/*
 * Base for commands run from a text string. executeCommand splits the string on "~", loads a
 * prefab from the command folder named by the first part, and calls Run on its GlobalCommand
 * component with all the parts. Run is called on the loaded prefab asset's component without
 * instantiating it, so a command acts without being placed in the scene.
 */
using UnityEngine;

public abstract class GlobalCommand__PS0023 : MonoBehaviour
{
    private class consts
    {
        public const string resourcePath = "23. GlobalCommand"; // 커멘드들 위치.

        public const string MethodSeparator = "~";
    }

    public static void executeCommand(string[] _commands)
    {
        foreach (string _command in _commands)
        {
            executeCommand(_command);
        }
    }

    public static void executeCommand(string _command)
    {
        // StringSplitOptions.None keeps empty parts so that indexes stay fixed; for example,
        // "A~~B" yields three parts.
        string[] _parameters = _command.Split(new string[]{GlobalCommand__PS0023.consts.MethodSeparator},System.StringSplitOptions.None);

        // Example: "Test~a" loads the prefab "23. GlobalCommand/Test".
        GameObject t_prefab = Resources.Load(string.Format("{0}/{1}", GlobalCommand__PS0023.consts.resourcePath, _parameters[0]), typeof(GameObject)) as GameObject;

        if (t_prefab == null)
        {
            Debug.LogError(string.Format("{0} 커맨드는 존재하지 않습니다.", _parameters[0]));
            return;
        }

        GlobalCommand__PS0023 _gCommand = t_prefab.GetComponent<GlobalCommand__PS0023>();

        if (_gCommand == null)
        {            
            Debug.LogError(string.Format("{0} 프리팹 속에는 '{1}' 클래스를 상속한 컴포넌트가 존재하지 않습니다.", _parameters[0], "GlobalCommand__PS0023"));
            return;
        }

        _gCommand.Run(_parameters);
    }

    public abstract void Run(string[] Parameters);
    public abstract void Explanation();
}
