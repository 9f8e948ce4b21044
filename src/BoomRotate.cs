/*
 * Reacts to collisions with Player- or Enemy-tagged colliders by working out which side of this
 * object the other one is on and briefly tilting this object's first child. SortHit turns the
 * relative position into a heading in degrees and picks one of four sides. The matching On…BeenHit
 * method starts a 0.2 second iTween rotation toward a Max value and names a Restore method as its
 * completion callback. That Restore method then rotates back over 0.1 seconds to a Default value.
 * Left and right hits change only the child's local z angle, front and behind hits only its local
 * x angle.
 */
using UnityEngine;
using System.Collections;

public class BoomRotate : MonoBehaviour {
    /// <summary>
    /// The Default angles are the local Euler targets the Restore methods tween back to, in
    /// degrees.
    /// </summary>
    public float DefaultOrginFowrdRotate;

    public float DefaultOrginLeftRotate;

    public float DefaultOrginRightRotate;

    public float DefaultOrginBehindRotate;

    /// <summary>
    /// The Max angles are the absolute local Euler targets a hit tweens to, not offsets added to
    /// the current rotation.
    /// </summary>
    public float MaxOrginFowrdRotate = 30;

    public float MaxOrginLeftRotate = -30;

    public float MaxOrginRightRotate = 30;

    public float MaxOrginBehindRotate = -30;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The side of a body that another one struck.
    /// </summary>
    public enum HitSide { Front, Right, Left, Behind }

    void OnCollisionEnter(Collision colli) {
        // The string comparison is case sensitive, so contacts with any other tag leave the child
        // untouched.
        if (colli.collider.tag == "Player" || colli.collider.tag == "Enemy") {
            switch (SortHit(this.transform, colli.collider.transform)) {
                case HitSide.Right: OnRightBeenHit(); break;
                case HitSide.Left: OnLeftBeenHit(); break;
                case HitSide.Behind: OnBehindBeenHit(); break;
                // Front is the fallback, so any heading SortHit does not assign to another side,
                // including straight ahead, tilts the child forward.
                default: OnFrontBeenHit(); break;
            }
        }

    }

    /// <summary>
    /// Sorts which side of self the other body is on.
    /// </summary>
    public static HitSide SortHit(Transform self, Transform other) {
        Vector3 norm = new Vector3(0, 1, 0);
        Vector3 relVelo = self.forward.normalized;
        // relPos keeps the height difference, so angle1 is a full 3D angle; only its sign comes
        // from turning around world up.
        Vector3 relPos = (other.position - self.position).normalized;
        float angle1 = Vector3.Angle(relVelo, relPos);
        // The y part of forward × relPos is positive when other lies to the right in Unity's
        // left-handed axes. With forward (0,0,1) and other at (1,0,0), the cross product is
        // (0,1,0), so the sign is +1 and the angle is 90 (Right). With other at (-1,0,0), the sign
        // is -1 and the angle is -90.
        float sign = Mathf.Sign(Vector3.Dot(norm, Vector3.Cross(relVelo, relPos)));
        float signedAngle2 = angle1 * sign;
        // Negative angles wrap around, so -90 becomes 270 (Left). Mathf.Sign of zero is +1, so
        // straight ahead gives 0, which wraps to 360, and straight behind gives 180.
        float angle2d = signedAngle2 <= 0 ? 360 + signedAngle2 : signedAngle2;
        // Right is [45,135), Left is (225,315] and Behind is [135,225], so both 135 and 225 count
        // as Behind. Everything else, such as 30 or 340, is Front.
        if (angle2d >= 45 && angle2d < 135) {
            return HitSide.Right;
        }
        else if (angle2d > 225 && angle2d <= 315) {
            return HitSide.Left;
        }
        else if (angle2d >= 135 && angle2d <= 225) {
            return HitSide.Behind;
        }
        else {
            return HitSide.Front;
        }
    }

    /// <summary>
    /// Tweens the first child's local z to MaxOrginLeftRotate, and when the tween ends iTween calls
    /// RestoreLeftAngle; GetChild(0) needs at least one child to exist.
    /// </summary>
    void OnLeftBeenHit() {
        Hashtable table = new Hashtable();
        // Only z is driven toward the maximum; x and y keep the child's local Euler angles.
        table.Add("rotation", new Vector3(this.transform.GetChild(0).localEulerAngles.x, this.transform.GetChild(0).localEulerAngles.y, MaxOrginLeftRotate));
        table.Add("time", 0.2f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("oncomplete", "RestoreLeftAngle");
        // The callback target is this GameObject rather than the rotated child, because the
        // Restore methods are defined on this component.
        table.Add("oncompletetarget", transform.gameObject);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    void OnRightBeenHit() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(this.transform.GetChild(0).localEulerAngles.x, this.transform.GetChild(0).localEulerAngles.y, MaxOrginRightRotate));
        table.Add("time", 0.2f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("oncomplete", "RestoreRightAngle");
        table.Add("oncompletetarget", transform.gameObject);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    /// <summary>
    /// A Player-tagged object tilts local x to MaxOrginFowrdRotate; any other object tilts to
    /// MaxOrginBehindRotate, the same target used for behind hits.
    /// </summary>
    void OnFrontBeenHit() {
        Hashtable table = new Hashtable();
        //表示是玩家被碰到。需要进行旋转。
        if (this.tag == "Player") {
            table.Add("rotation", new Vector3(MaxOrginFowrdRotate, this.transform.GetChild(0).localEulerAngles.y, this.transform.GetChild(0).localEulerAngles.z));
        }
        else {//否则碰撞到NPC进行旋转。
            table.Add("rotation", new Vector3(MaxOrginBehindRotate, this.transform.GetChild(0).localEulerAngles.y, this.transform.GetChild(0).localEulerAngles.z));
        }
        table.Add("time", 0.2f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("oncomplete", "RestoreFrontAngle");
        table.Add("oncompletetarget", transform.gameObject);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    /// <summary>
    /// Tilts local x to MaxOrginBehindRotate, then RestoreBehindAngle returns it to
    /// DefaultOrginFowrdRotate.
    /// </summary>
    void OnBehindBeenHit() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(MaxOrginBehindRotate, this.transform.GetChild(0).localEulerAngles.y, this.transform.GetChild(0).localEulerAngles.z));
        table.Add("time", 0.2f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        table.Add("oncomplete", "RestoreBehindAngle");
        table.Add("oncompletetarget", transform.gameObject);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    /// <summary>
    /// Ends the left-hit sequence with no further callback. x and y are read when this runs, after
    /// the first tween has finished.
    /// </summary>
    void RestoreLeftAngle() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(this.transform.GetChild(0).localEulerAngles.x, this.transform.GetChild(0).localEulerAngles.y, DefaultOrginLeftRotate));
        table.Add("time", 0.1f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    void RestoreRightAngle() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(this.transform.GetChild(0).localEulerAngles.x, this.transform.GetChild(0).localEulerAngles.y, DefaultOrginRightRotate));
        table.Add("time", 0.1f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    /// <summary>
    /// Ends a front hit by returning local x to DefaultOrginBehindRotate, while y and z keep their
    /// current values.
    /// </summary>
    void RestoreFrontAngle() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(DefaultOrginBehindRotate, this.transform.GetChild(0).localEulerAngles.y, this.transform.GetChild(0).localEulerAngles.z));
        table.Add("time", 0.1f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }

    void RestoreBehindAngle() {
        Hashtable table = new Hashtable();
        table.Add("rotation", new Vector3(DefaultOrginFowrdRotate, this.transform.GetChild(0).localEulerAngles.y, this.transform.GetChild(0).localEulerAngles.z));
        table.Add("time", 0.1f);
        table.Add("islocal", true);
        table.Add("easetype", iTween.EaseType.linear);
        iTween.RotateTo(this.transform.GetChild(0).gameObject, table);
    }
}
