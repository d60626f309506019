/*
 * Runs its command string once in Awake through the global command dispatcher.
 */
using UnityEngine;

public class SoundQue__PS0023 : MonoBehaviour
{
    public string EffectQue = string.Empty;

    void Awake()
    {
        GlobalCommand__PS0023.executeCommand(EffectQue);
    }
}
