/*
 * Places the truck this script is attached to at a spawn pose chosen by UserPrefs.currentLevel,
 * then fixes the orientation of a separate object found by the "EmptyTruckLorry" tag. Start runs
 * both steps once when the component starts. truckPosition reads the level and picks one branch of
 * a long else-if chain. That branch applies a relative rotation to this object and overwrites its
 * world position one axis at a time. Each branch hard-codes its own x, y and z, and some levels
 * share a branch. The tagged object's rotation is then set absolutely, so it does not depend on
 * the truck's pose.
 */
using UnityEngine;
    [System.Serializable]
public class LorryTruckPostion : MonoBehaviour {
	// Use this for initialization
	public void Start () {

        // The truck is placed before the tagged object is turned. The two steps touch different
        // transforms unless the tag lookup returns this same object, in which case the absolute
        // rotation set below replaces the one truckPosition applied.
        truckPosition();
		// Euler angles in degrees: no pitch or roll, and 270 degrees of yaw about the local up
		// axis.
		Vector3 v = new Vector3 (0, 270, 0);
		// An active object tagged "EmptyTruckLorry" must exist when Start runs, because
		// FindGameObjectWithTag returns null otherwise and the .transform access throws.
		// Quaternion is a struct, so this reads a copy of the local rotation, and editing the copy
		// does nothing until it is assigned back.
		Quaternion rotation = GameObject.FindGameObjectWithTag ("EmptyTruckLorry").transform.localRotation;
		// Assigning eulerAngles replaces the whole rotation instead of adding to it, so the angles
		// the copy held before have no effect on the result.
		rotation.eulerAngles = v;
		// Writing the edited copy back is what actually turns the object. The value is relative to
		// its parent, so the direction it faces in the world also depends on the parent's
		// rotation.
		GameObject.FindGameObjectWithTag ("EmptyTruckLorry").transform.localRotation = rotation;
		
	}
	
	// Update is called once per frame
	public void Update () {


	}

    /// <summary>
    /// The chain is tested top to bottom and the first match wins, so ranges such as 1 to 5 and 6
    /// to 7 must stay disjoint from the later single-level tests. Any unmatched level, including 0,
    /// negative values and anything above 35, falls through to the final else. Rotate is
    /// cumulative, so a second call turns the truck again by the same amount instead of restoring
    /// the pose. The position is assigned, so it would come out the same.
    /// </summary>
    public void truckPosition()
    {
        // Levels 1 through 5 inclusive share one pose.
        if (UserPrefs.currentLevel >= 1 && UserPrefs.currentLevel <= 5)
        {
            // Rotate adds this turn to the current rotation in the object's own local space, the
            // default Space.Self. The final orientation therefore depends on the rotation the
            // object already had in the scene or prefab. Every branch uses 270 degrees about x and
            // zero about z, and only the y angle varies.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -56.54567f;
            // transform.position is a world-space Vector3 returned by value, so the copy is edited
            // and then assigned back. Each axis repeats this read-modify-write, which keeps the
            // other two axes at the values already set. The net effect equals one assignment of
            // new Vector3(-56.54567f, 2.202208f, -105.2126f).
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            // Height is 2.202208 for every branch up to level 24. Levels 25 and above, and the
            // fallback, use values near 2.2457.
            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -105.2126f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel >= 6 && UserPrefs.currentLevel <= 7)
        {
            // Levels 6 and 7 use a 180 degree yaw instead of 90. For example, currentLevel 7 fails
            // the first test because 7 > 5, passes this one, and ends at (12.35896, 2.202208,
            // -48.00851).
            this.gameObject.transform.Rotate(270, 180, 0);
            float myx = 12.35896f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -48.00851f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 8 || UserPrefs.currentLevel == 10)
        {
            // Levels 8 and 10 are not contiguous, so each is tested on its own, and level 9 goes
            // to the next branch. This pose matches the levels 1 to 5 pose except that z is 3
            // units larger: -102.2126 against -105.2126.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -56.54567f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -102.2126f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 9 || UserPrefs.currentLevel == 11)
        {
            // Levels 9 and 11 interleave with 8 and 10 and use a 180 degree yaw.
            this.gameObject.transform.Rotate(270, 180, 0);
            float myx = -53.85175f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -63.61232f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 12)
        {
            // Level 12 alone uses the same 90 degree yaw as the first branch, at a different spot.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -35.97374f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -52.42139f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 14)
        {
            // Levels 13 and 14 share this pose. Level 15 below reuses the same y and z of
            // -29.63954, so the two spawns differ only in x.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -13.78138f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -29.63954f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 15)
        {
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 31.12366f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -29.63954f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 16 || UserPrefs.currentLevel == 17)
        {
            // Levels 16 and 17 use a 180 degree yaw with a positive z of 18.01232.
            this.gameObject.transform.Rotate(270, 180, 0);
            float myx = -28.90468f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = 18.01232f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 18 || UserPrefs.currentLevel == 19)
        {
            // Levels 18 and 19 use this branch, the only one whose y angle is exactly 270.
            this.gameObject.transform.Rotate(270, 270, 0);
            float myx = 16.60984f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = 31.84691f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 20 || UserPrefs.currentLevel == 21)
        {
            // Levels 20 and 21 share this pose with the common 90 degree yaw.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -23.2349f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -43.69413f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 22 || UserPrefs.currentLevel == 23)
        {
            // Levels 22 and 23 share this pose; x and z are given with fewer decimals than in the
            // other branches.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 38.728f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = 30.64f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 24)
        {
            // From level 24 on, each branch holds one level, and several use fractional yaw angles
            // such as 246.28 degrees.
            this.gameObject.transform.Rotate(270, 246.28f, 0);
            float myx = 13.1185f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.202208f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = 8.300194f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 25)
        {
            // Levels 25 and 26 share the 209.1454 degree yaw, and their positions differ by a few
            // units in x and z.
            this.gameObject.transform.Rotate(270, 209.1454f, 0);
            float myx = -72.32417f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            // Heights from here on sit near 2.2457 and vary slightly from level to level in the
            // fifth decimal place.
            float myy = 2.245829f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -145.9314f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 26)
        {
            this.gameObject.transform.Rotate(270, 209.1454f, 0);
            float myx = -76.01927f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245823f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -152.5578f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 27)
        {
            // Level 27 uses a yaw of 179.6676 degrees, just short of a half turn.
            this.gameObject.transform.Rotate(270, 179.6676f, 0);
            float myx = 91.83151f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.24577f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -293.1315f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 28)
        {
            // Levels 28, 30 and 34 place the truck within half a unit of each other near (69,
            // 2.2457, -401). This branch uses a yaw of 90.01947 degrees, and the other two use
            // exactly 90.
            this.gameObject.transform.Rotate(270, 90.01947f, 0);
            float myx = 69.00584f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.24571f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -400.9948f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 29)
        {
            // Level 29 uses a yaw of 271.8536 degrees, close to three quarters of a turn.
            this.gameObject.transform.Rotate(270, 271.8536f, 0);
            float myx = 46.37641f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245701f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -413.7344f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 30)
        {
            // Level 30's pose nearly matches level 28's and differs by less than a unit.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 69.07368f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -401.2337f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 31)
        {
            // Level 31 uses a 180 degree yaw at (-81.35965, 2.245792, -343.7632).
            this.gameObject.transform.Rotate(270, 180, 0);
            float myx = -81.35965f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245792f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -343.7632f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 32)
        {
            // Levels 32 and 35 use identical values in every field. Changing the spawn for one of
            // them means editing both branches to keep them alike.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 64.50716f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -400.961f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 33)
        {
            // Level 33 has the most negative x of any branch, -123.6881.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = -123.6881f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -346.7396f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else if (UserPrefs.currentLevel == 34)
        {
            // Level 34 falls in the cluster with levels 28 and 30, with x of 68.77601 and z of
            // -401.104.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 68.77601f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -401.104f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

        else if (UserPrefs.currentLevel == 35)
        {
            // Level 35 repeats the level 32 pose exactly.
            this.gameObject.transform.Rotate(270, 90, 0);
            float myx = 64.50716f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -400.961f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }
        else
        {
            // The fallback covers every currentLevel not matched above: 0, negative values, and 36
            // or higher. It uses a yaw of 177.9398 degrees and z of -460.2073, the most negative z
            // in the chain.
            this.gameObject.transform.Rotate(270, 177.9398f, 0);
            float myx = -16.15618f;
            Vector3 vv = this.gameObject.transform.position;
            vv.x = myx;
            this.gameObject.transform.position = vv;

            // The fallback uses the same height as levels 30 and 32 to 35.
            float myy = 2.245691f;
            Vector3 vv1 = this.gameObject.transform.position;
            vv1.y = myy;
            this.gameObject.transform.position = vv1;

            float myz = -460.2073f;
            Vector3 vv2 = this.gameObject.transform.position;
            vv2.z = myz;
            this.gameObject.transform.position = vv2;
        }

    }
}
