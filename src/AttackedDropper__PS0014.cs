/*
 * Carries an item through a drop arc. StartDrop finds the item's DropMaker__PS0014 and
 * Runner__PS0013 children, places a marker at the DropMaker, casts a ray down from it for the
 * landing point, and parents the item under a new mover object. Setting runner.Owner to this
 * starts LateUpdate, which each frame advances moveDistance, lifts the mover Upper units above the
 * marker, then lerps it down to the landing point while spinning its x angle back to zero. When
 * moveDistance passes FullDistance the item is released in place and this object is destroyed,
 * taking the marker and mover with it; a failed lookup destroys it at once.
 */
using UnityEngine;

public class AttackedDropper__PS0014 : Dropper {

    [HideInInspector]
    public GameObject DropStandardMarker;
    [HideInInspector]
    public GameObject moverObj;
    private GameObject targetWeapon;
    [HideInInspector]
    public Runner__PS0013 runner;
    [HideInInspector]
    public float moveDistance;
    [HideInInspector]
    public float FullDistance;

    public float Upper = 1f;
    public float Speed = 1f;
    public float RotationCount = 3f;

    private Vector3 DropPostion = Vector3.zero;
    private Vector3 DropStartAngle = Vector3.zero;

    public override void StartDrop(GameObject _ItemObj) {
        this.targetWeapon = _ItemObj;
        this.DropPostion = Vector3.zero;

        // search_Comps must run first, because it creates the marker that get_Position casts its
        // ray from.
        if (!search_Comps(_ItemObj)) { this.FailEnd(); return; }
        if (!get_Position(out this.DropPostion, _ItemObj)) { this.FailEnd(); return; }

        moverObj = new GameObject("moveObj");
        this.moverObj.transform.eulerAngles = this.runner.transform.eulerAngles;
        this.moverObj.transform.position = this.runner.transform.position;
        targetWeapon.transform.parent = this.moverObj.transform;
        
        this.DropStartAngle = this.moverObj.transform.eulerAngles;
        // Only x keeps the mover's starting tilt, plus RotationCount whole turns, while y and z
        // start at 0: with RotationCount 3 and a starting x of 10, the spin runs from 1090 down to
        // 0.
        this.DropStartAngle = new Vector3(this.DropStartAngle.x + (360 * RotationCount) , 0 , 0);

        // A non-null Owner is what lets LateUpdate run the drop, so it is set last, once the mover
        // is ready.
        this.runner.Owner = this;
    }
    void LateUpdate() {
        if (this.runner == null || this.runner.Owner == null) { return; }
        moveItem();
        RoationItem();
        if (this.moveDistance > this.FullDistance) { EndProcess(); }
    }
    private void RoationItem() {
        float distanceRate = this.moveDistance / this.FullDistance;
        Vector3 moverObjAngle = Vector3.Lerp(this.DropStartAngle, Vector3.zero, distanceRate);
        // A rate of 0/0 gives NaN angles, which are skipped rather than applied.
        if (float.IsNaN(moverObjAngle.x) || float.IsNaN(moverObjAngle.y) || float.IsNaN(moverObjAngle.z)) { return; }
        this.moverObj.transform.eulerAngles = moverObjAngle;
    }
    private void moveItem() {
        this.moveDistance += Time.deltaTime * this.Speed;
        // FullDistance is recomputed every frame from the marker's world height: with Upper 1 and
        // the marker at y 2 it is 4, a 1-unit rise followed by a 3-unit descent.
        this.FullDistance = (Upper * 2) + this.DropStandardMarker.transform.position.y;
        if (this.moveDistance < Upper) { uppperMove(this.moveDistance); }
        else { downMove(this.moveDistance - Upper); }
    }
    private void uppperMove(float _distance) {
        // Both the end point and the rate grow with _distance, so the height above the marker is
        // _distance squared over Upper: with Upper 1, travelling 0.5 lifts 0.25 and travelling 1
        // lifts the full 1.
        float distanceRate = _distance / Upper;

        moverObj.transform.position = Vector3.Lerp(
            this.DropStandardMarker.transform.position,
            new Vector3(this.DropStandardMarker.transform.position.x,
                        this.DropStandardMarker.transform.position.y + _distance,
                        this.DropStandardMarker.transform.position.z),
            distanceRate);
    }
    private void downMove(float _distance) {
        // The descent starts where the rise ended, and its rate reaches 1 when _distance equals
        // from_y, which is the moment moveDistance reaches FullDistance.
        float from_y = this.DropStandardMarker.transform.position.y + Upper;
        float distanceRate = _distance / from_y;

        moverObj.transform.position = Vector3.Lerp(
            new Vector3(this.DropStandardMarker.transform.position.x, from_y , this.DropStandardMarker.transform.position.z),
            this.DropPostion,
            distanceRate);
    }
    private void EndProcess() {
        // Clearing Owner first stops LateUpdate from moving anything more.
        this.runner.Owner = null;
        this.moverObj.transform.parent = this.transform;
        // The item is detached to the scene root so it survives the Destroy below, which removes
        // the mover and marker along with this object.
        this.targetWeapon.transform.parent = null;
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 필요한 컴포넌트들을 찾습니다. 
    /// </summary>
    private bool search_Comps(GameObject _ItemObj) {
        DropMaker__PS0014 DM = _ItemObj.GetComponentInChildren<DropMaker__PS0014>();
        if (DM == null) { return false; }

        this.runner = _ItemObj.GetComponentInChildren<Runner__PS0013>();
        if (this.runner == null) { return false; }

        // The marker takes the DropMaker's pose and is then moved under this object; reparenting
        // keeps its world pose, so it stays where the drop began.
        this.DropStandardMarker = new GameObject("Standard Maker");
        this.DropStandardMarker.transform.parent = DM.transform;
        this.DropStandardMarker.transform.localEulerAngles = Vector3.zero;
        this.DropStandardMarker.transform.localPosition = Vector3.zero;
        this.DropStandardMarker.transform.parent = this.transform;
        return true;
    }
    /// <summary>
    /// 아래아 고정된 곳의 좌표를 찾습니다. 
    /// </summary>
    public bool get_Position(out Vector3 _Position , GameObject _ItemObj ) {
        int earthNo = LayerMask.NameToLayer (EarthLayer);
        _Position = Vector3.zero;
        // Physics.RaycastAll does not sort its hits by distance, so the first hit on the
        // EarthLayer layer in the array wins. Hits on other layers are passed over, and if none is
        // on that layer the method returns false with _Position left at zero.
        RaycastHit[] oHits = Physics.RaycastAll(this.DropStandardMarker.transform.position, Vector3.down);
        foreach (RaycastHit hit in oHits) {
            if (hit.collider.gameObject.layer != earthNo) { continue; }
            _Position = hit.point;
            return true;
        }
        return false;
    }

    private void FailEnd() { Destroy(this.gameObject); }
}
