/*
 * A debug command that logs each parameter after the command name, numbered from 1, one per line.
 */
using UnityEngine;

// 테스트를 위한 코드 입니다. 파라메터를 console 에 출력합니다.
public class TestCommand__PS0023 : GlobalCommand__PS0023
{

    public override void Run(string[] Parameters)
    {
        string MyLog = string.Empty;

        // Starting at 1 skips the command name; for example, "Test~a~b" logs "1. a" and "2. b".
        for (int i = 1; i < Parameters.Length; i++)
        {
            if (MyLog.Length != 0)
            {
                MyLog += "\n";
            }
            MyLog += string.Format("{0}. {1}", i, Parameters[i]);
        }

        Debug.Log(MyLog);
    }

    public override void Explanation()
    {
        Debug.Log("asdfas");
        
    }
}
