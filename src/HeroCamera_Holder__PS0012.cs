/*
 * Builds a yaw arm, a pitch arm under it, the camera at cameraDistance behind, and a marker fixed
 * where the camera started. The camera is then detached. After moveQueue supplies the world system
 * and detaches the yaw arm, each LateUpdate does three things. It drags the arm to within
 * waitRadius of the hero on the xz plane and optionally limits its x offset from the map. Then it
 * moves the camera toward the marker at cameraSpeed units per second.
 */
using UnityEngine;

public class HeroCamera_Holder__PS0012 : MonoBehaviour
{
    public Camera heroCamera;

    public bool isMainCamera = true;
    public float cameraDistance = 3;
    public float cameraSpeed = 1f;

    public float angle_y;
    public float angle_x;

    private GameObject arm_y_Angler;
    private GameObject arm_x_Angler;
    private GameObject cameraMaker;

    WorldSystem_for_Action__PS0012 wSystem;

    public bool applyMaplimit = true;
    private float waitRadius = 0.5f;

    public void Awake()
    {
        // With isMainCamera false, heroCamera must already be set in the inspector.
        if (isMainCamera == true)
            heroCamera = Camera.main;

        createArm();
    }

    void createArm()
    {
        arm_y_Angler = new GameObject("y - Arm");
        arm_y_Angler.transform.parent = this.transform;
        arm_y_Angler.transform.localPosition = Vector3.zero;
        arm_y_Angler.transform.localEulerAngles = new Vector3(0, angle_y, 0);

        arm_x_Angler = new GameObject("x - Arm");
        arm_x_Angler.transform.parent = arm_y_Angler.transform;
        arm_x_Angler.transform.localPosition = Vector3.zero;
        arm_x_Angler.transform.localEulerAngles = new Vector3(angle_x, 0, 0);

        heroCamera.transform.parent = arm_x_Angler.transform;
        heroCamera.transform.localPosition = new Vector3(0, 0, cameraDistance * -1);
        heroCamera.transform.LookAt(this.transform.position);

        // The marker is parented to the camera to copy its position, then moved under the pitch
        // arm. It keeps that spot and so marks where the camera should be.
        cameraMaker = new GameObject("camera Maker");
        cameraMaker.transform.parent = heroCamera.transform;
        cameraMaker.transform.localPosition = Vector3.zero;
        cameraMaker.transform.parent = arm_x_Angler.transform;
        
        // Detached, the camera trails the marker in cameraMove instead of moving rigidly with the
        // arms.
        heroCamera.transform.parent = null;
    }

    public void moveQueue(WorldSystem_for_Action__PS0012 _wSystem)
    {
        // Once the yaw arm leaves the hero, it is moved only by cameraMakerMove. LateUpdate does
        // nothing until this call sets wSystem.
        arm_y_Angler.transform.parent = null;
        wSystem = _wSystem;
    }

    void LateUpdate()
    {
        if (wSystem == null)
            return;

        cameraMakerMove();
        cameraMove();
    }

    void cameraMakerMove()
    {
        Vector2 hero_2D = new Vector2(this.transform.position.x, this.transform.position.z);
        Vector2 arm_2D = new Vector2(arm_y_Angler.transform.position.x, arm_y_Angler.transform.position.z);
        float far = Vector2.Distance(hero_2D, arm_2D);
        
        moveCameraMaker_noSensitive(hero_2D, arm_2D, far);

        if (applyMaplimit == true)
            noLook_outside();
    }

    /// <summary>
    /// The Lerp t is waitRadius divided by the distance, and Vector2.Lerp clamps t to 0–1. For
    /// example, a distance of 2 gives t = 0.25, placing the arm 0.5 from the hero. At distance 0.5
    /// or less, t is at least 1 and the arm stays.
    /// </summary>
    void moveCameraMaker_noSensitive(Vector2 hero_2D, Vector2 arm_2D, float _dis)
    {
        float line = waitRadius / _dis;
        
        Vector2 realArmPos_2D = Vector2.Lerp(hero_2D, arm_2D, line);
        arm_y_Angler.transform.position = new Vector3(realArmPos_2D.x, arm_y_Angler.transform.position.y, realArmPos_2D.y);
    }

    /// <summary>
    /// Only the x axis is limited. The aspect ratio times orthographicSize is half the camera's
    /// view width. Example: 16:9 with size 5 gives 8.89. With realRegion.x of 40 the limit is 20 −
    /// 8.89 = 11.11. An arm 15 from the map's x is pulled to 11.11 (t = 0.74).
    /// </summary>
    void noLook_outside()
    {
        Map_wsfa__PS0012 map = wSystem.latelyMap;

        Vector2 center = new Vector2(arm_y_Angler.transform.position.x, 0);
        Vector2 map_i = new Vector2(map.transform.position.x, 0);
        float limitRadius = (float)Screen.width / (float)Screen.height * heroCamera.orthographicSize;
        
        float limit = map.realRegion.x / 2 - limitRadius;
        float far = Vector2.Distance(center, map_i);
        if (far <= limit)
            return;
        
        float line = limit / far;

        Vector2 realArmPos_2D = Vector2.Lerp(map_i, center, line);
        arm_y_Angler.transform.position = new Vector3(realArmPos_2D.x, arm_y_Angler.transform.position.y, arm_y_Angler.transform.position.z);
    }

    void cameraMove()
    {
        // The Lerp t is the step divided by the distance, so the camera moves about deltaTime ×
        // cameraSpeed units each frame. For example, cameraSpeed 1, deltaTime 0.02 and distance 2
        // give t = 0.01, a move of 0.02. Lerp clamps t, so the camera lands on the marker once it
        // is closer than one step.
        float spd = Time.deltaTime * cameraSpeed;
        float dis = Vector3.Distance(cameraMaker.transform.position, heroCamera.transform.position);

        if (dis == 0)
            return;

        float pull = spd / dis;
        heroCamera.transform.position = Vector3.Lerp(heroCamera.transform.position, cameraMaker.transform.position, pull);
    }
}
