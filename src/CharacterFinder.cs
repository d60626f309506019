/*
 * Polls in every LateUpdate until the shared named list under Key_Hero holds an entry, then builds
 * the fight-button UI from prefab_FightButton. The UI is wired to the first hero in that list.
 * That hero's CharacterController receives this object's camera, and the press and release
 * messages of the direction, pickup and attack buttons are pointed at the hero's GameObject with
 * matching method names. The component then destroys itself, so the wiring happens once.
 */
using ZENRIVAN;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterFinder : MonoBehaviour
{
    public bool isCreateFButton;
    public string Key_Hero = "HeroCharacters";
    /// <summary>
    /// Fetched in Awake through AddList with Key_Hero; Finder only reads its entries.
    /// </summary>
    private NamedList__PS0016 HeroList;
    public string MyName = "MainUI";
    public GameObject prefab_FightButton;

    private void Awake()
    {
        this.HeroList = NamedList__PS0016.AddList(this.Key_Hero);
        // Done in Awake, so the new name is already in place before any Start runs.
        this.name = this.MyName;
    }

    private void Finder()
    {
        List<ZENRIVAN.NamedList.OneData_Infor> list = this.HeroList.get_InforList();
        // With an empty list nothing is built, and the check repeats on the next LateUpdate.
        if (list.Count != 0)
        {
            GameObject fightButtons = (GameObject) UnityEngine.Object.Instantiate(this.prefab_FightButton);
            // Only the first entry is wired; any further heroes are left alone.
            CharacterController heroController = list[0].Key.GetComponentInChildren<CharacterController>();
            heroController.interfaceCamera = GetComponentInChildren<Camera>();
            // Buttons are told apart by exact collider name; colliders with any other name are
            // left untouched.
            foreach (BoxCollider collider in fightButtons.GetComponentsInChildren<BoxCollider>())
            {
                if (collider.name == "0. DirectionButton")
                {
                    UIButtonMessage[] directionMessages = collider.GetComponentsInChildren<UIButtonMessage>();
                    // The first UIButtonMessage found under the direction button becomes the
                    // hero's DirectButton.
                    heroController.DirectButton = directionMessages[0].gameObject;
                    foreach (UIButtonMessage message in directionMessages)
                    {
                        // Only OnPress and OnRelease triggers are rewired; messages with other
                        // triggers keep their existing targets.
                        switch (message.trigger)
                        {
                            case UIButtonMessage.Trigger.OnPress:
                                message.target = heroController.gameObject;
                                message.functionName = "Press_ScreenDirection";
                                break;

                            case UIButtonMessage.Trigger.OnRelease:
                                message.target = heroController.gameObject;
                                message.functionName = "Release_ScreenDirection";
                                break;
                        }
                    }
                    continue;
                }
                if (collider.name == "1. PickupButton")
                {
                    foreach (UIButtonMessage pickupMessage in collider.GetComponentsInChildren<UIButtonMessage>())
                    {
                        switch (pickupMessage.trigger)
                        {
                            case UIButtonMessage.Trigger.OnPress:
                                pickupMessage.target = heroController.gameObject;
                                pickupMessage.functionName = "Press_ScreenDraw";
                                break;

                            case UIButtonMessage.Trigger.OnRelease:
                                pickupMessage.target = heroController.gameObject;
                                pickupMessage.functionName = "Release_ScreenDraw";
                                break;
                        }
                    }
                    continue;
                }
                if (collider.name == "2. AttackButton")
                {
                    foreach (UIButtonMessage attackMessage in collider.GetComponentsInChildren<UIButtonMessage>())
                    {
                        switch (attackMessage.trigger)
                        {
                            case UIButtonMessage.Trigger.OnPress:
                                attackMessage.target = heroController.gameObject;
                                attackMessage.functionName = "Press_ScreenPunch";
                                break;

                            case UIButtonMessage.Trigger.OnRelease:
                                attackMessage.target = heroController.gameObject;
                                attackMessage.functionName = "Release_ScreenPunch";
                                break;
                        }
                    }
                }
            }
            // Destroys only this component, not the GameObject, so LateUpdate stops and the
            // buttons are built once; the instantiated UI remains.
            UnityEngine.Object.Destroy(this);
        }
    }

    private void LateUpdate()
    {
        this.Finder();
    }
}
