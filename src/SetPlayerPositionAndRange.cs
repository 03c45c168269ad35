/*
 * Places the GameObject it sits on at a fixed pose chosen by chapter and stage, and writes a
 * matching pair of minimumX and maximumX limits into the FPSController on that same object. It
 * then starts the firing cycle of each active enemy tagged Enemies and calls UnusedItemsdestroyer
 * on the DestroyUsedItems of the object tagged MissionProps. SetPositionAndRange is the only entry
 * point. The pose table is a nested switch, and the enemy start and item cleanup run after it
 * whether or not the table matched. Nothing fires during the call, because each enemy waits 2.5
 * seconds before scheduling its first shooting round.
 */
using UnityEngine;
/// <summary>
/// Keeps no settings of its own: every pose and limit is written inline in the switch. Changing a
/// stage means editing its case, and each call overwrites whatever pose and limits the previous
/// call left.
/// </summary>
public class SetPlayerPositionAndRange : MonoBehaviour
{
    /// <summary>
    /// Fetched again inside every matched case instead of once, so it points at the FPSController
    /// found on this GameObject during the latest matching call. When no case matches it keeps its
    /// earlier value and is not touched.
    /// </summary>
    FPSController _fPSController;
    /// <summary>
    /// Reassigned on every call from the object tagged MissionProps and read only inside
    /// SetPositionAndRange.
    /// </summary>
    DestroyUsedItems _destroyUsedItems;
	/// <summary>
	/// Scratch reference reused for each active enemy in SetEnemiesPosition. After the loop it
	/// holds whatever GetComponent returned for the last active enemy, which may be null.
	/// </summary>
	TerroistAnimController _terroistAnimController;
    /// <summary>
    /// Expects chapter 1 to 3 and stage 1 to 15. Any other value matches no case, so the pose and
    /// the FPSController limits stay as they were, yet the enemy start and item cleanup below still
    /// run; SetPositionAndRange(4, 1), for example, only starts enemies and clears items. Within a
    /// matched case the position and rotation are written before the FPSController lookup, and the
    /// object needs an FPSController of its own for the two limit writes to succeed.
    /// </summary>
    public void SetPositionAndRange(int chapter,int stage)
    {     
        // The outer switch picks the chapter table and each inner switch picks the stage. Every
        // inner case ends in break, and each chapter's outer break after its inner switch is what
        // C# requires to end that section.
        switch (chapter)
        {
            // Chapter 1: every one of the 15 stages has its own position, rotation and limit pair.
            // Across the whole method minimumX stays below maximumX in every case. The narrowest
            // pairs are stage 9 here (-20 to 25, a span of 45) and stage 6 (-26 to 20, a span of
            // 46).
            case 1:
                switch (stage)
                {
                    case 1:
                        transform.position = new Vector3(129.2954f, -60.45929f, -158.5535f);
                        transform.rotation = Quaternion.Euler(1.031662f, -180f, 0);
                        // GetComponent searches only this GameObject, not its children or parents,
                        // so the FPSController must sit on the same object whose transform is
                        // moved above.
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        // This pair, -50 and 30, recurs in stage 3, while -55 and 50 recurs in
                        // stages 4, 10 and 11; each case still writes both values itself.
                        _fPSController.minimumX = -50;
                        _fPSController.maximumX = 30;
                        break;
                    case 2:
                        transform.position = new Vector3(-30.40998f, -60.01092f, -144.8358f);
                        transform.rotation = Quaternion.Euler(0f, 90f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 50;
                        break;

                    case 3:
                        transform.position = new Vector3(826.6652f, -48.29882f, -299.1833f);
                         transform.rotation = Quaternion.Euler(1.134406f, -101.5f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -50;
                        _fPSController.maximumX = 30;
                        break;

                    // Stage 4 uses the same x, z, rotation and limits as the pose shared by
                    // chapter 2 and 3 stages 6 to 15. Its y is -49.86667 instead of -59.86667, so
                    // it sits 10 units higher, and editing one does not change the other.
                    case 4:
                        transform.position = new Vector3(759.7657f, -49.86667f, -596.4976f);
                      transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);   
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 5:
                        transform.position = new Vector3(819.8075f, -42.90087f, -425.9959f);
                        transform.rotation = Quaternion.Euler(0.1590576f, -91.81451f, 0.601944f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -60;
                        _fPSController.maximumX = 60;
                        break;

                    case 6:
                        transform.position = new Vector3(859.3411f, -37.29f, -43.94329f);
                        transform.rotation = Quaternion.Euler(-2.251434f, -108.1f, 1.858885f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -26;
                        _fPSController.maximumX = 20;
                        break;

                    // Stage 7's minimumX of -15 is the value closest to zero anywhere in the
                    // table.
                    case 7:
                        transform.position = new Vector3(549.2936f, -61.07943f, -907.2047f);
                        transform.rotation = Quaternion.Euler(0.844986f, 143.85f, 1.945831f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -15;
                        _fPSController.maximumX = 41;
                        break;

                    // Stage 8's maximumX of 80 is the largest in the table, giving a span of 120
                    // from -40.
                    case 8:
                        transform.position = new Vector3(129.6088f, -59.52528f, -616.2231f);
                        transform.rotation = Quaternion.Euler(0f, 63.76f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 80;
                        break;

                    case 9:
                        transform.position = new Vector3(299.6183f, -29.12833f, -757.4218f);
                        transform.rotation = Quaternion.Euler(0f,  2.13793f, 0f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -20;
                        _fPSController.maximumX = 25;
                        break;

                    case 10:
                        transform.position = new Vector3(215.8314f, -40.72702f, -967.3143f);
                        transform.rotation = Quaternion.Euler( -0.693634f , 89.7286f , -0.5624084f );
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 11:
                        transform.position = new Vector3(626.3392f, -37.33781f, 0.533208f);
                        transform.rotation = Quaternion.Euler(-0.08584595f, 165.1594f, 0.05419946f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 12:
                        transform.position = new Vector3(506.4706f, -43.02481f, -364.2477f);
                        transform.rotation = Quaternion.Euler(0f, 101.3f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -45;
                        _fPSController.maximumX = 25;
                        break;

                    case 13:
                        transform.position = new Vector3(136.1606f, -59.28258f, -437.248f);
                        transform.rotation = Quaternion.Euler(0f, 61.295f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -50;
                        _fPSController.maximumX = 70;
                        break;

                    case 14:
                        transform.position = new Vector3(315.6017f, -63.87402f, -89.99086f);
                        transform.rotation = Quaternion.Euler(0.6985019f, 161.4064f, -0.1690063f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -25;
                        _fPSController.maximumX = 25;
                        break;

                    case 15:
                        transform.position = new Vector3(145.887f, -57.1604f, -428.22f);
                        transform.rotation = Quaternion.Euler(0f, 87.53001f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -36;
                        _fPSController.maximumX = 45;
                        break;
                }
                break;

                    // Chapter 2: stages 1 to 5 have distinct poses, while stages 6 to 15 all
                    // repeat one pose with limits -55 and 50. SetPositionAndRange(2, 9) therefore
                    // leaves the object at (759.7657, -59.86667, -596.4976) with those limits,
                    // exactly as (2, 6) or (2, 15) would.
                    case 2:
                switch (stage)
                {
                    // Stage 1 here and its chapter 3 copy are the only poses with a sizeable x
                    // rotation (12.57057 degrees); every other pose keeps its x rotation within
                    // about 2.3 degrees of zero.
                    case 1:
                        transform.position = new Vector3(392.8083f, -32.81267f, -507.1067f);
                        transform.rotation = Quaternion.Euler(12.57057f, -44.95529f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 50;
                        break;
                    case 2:
                        transform.position = new Vector3(652.5818f, -37.41428f, -432.8924f);
                        transform.rotation = Quaternion.Euler(0f, 0f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 50;
                        break;

                    case 3:
                        transform.position = new Vector3(500.9448f, -71.73836f, -1020.74f);
                        transform.rotation = Quaternion.Euler(0f, 90f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -25;
                        _fPSController.maximumX = 40;
                        break;

                    case 4:
                        transform.position = new Vector3(716.2932f, -50.62897f, -998.8189f);
                        transform.rotation = Quaternion.Euler(0f, -48.14999f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -60;
                        _fPSController.maximumX = 60;
                        break;

                    case 5:
                        transform.position = new Vector3(611.7293f, -51.39162f, -875.5753f);
                        transform.rotation = Quaternion.Euler(0f, 0f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 30;
                        break;

                    // From here to stage 15 every case in this chapter is identical, and chapter 3
                    // stages 6 to 15 repeat it again. A change meant for all of them has to be
                    // made in each of those 20 cases.
                    case 6:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 7:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 8:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 9:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 10:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 11:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 12:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 13:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 14:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 15:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;
                }
            break;

                    // Chapter 3: stages 1 to 5 copy chapter 2's stages 1 to 5 in x, z, rotation
                    // and limits but place the object lower, by 10 units in stages 1, 2, 4 and 5
                    // and by 5 units in stage 3. Stages 6 to 15 repeat chapter 2's shared pose
                    // exactly, including its y of -59.86667.
                    case 3:
                switch (stage)
                {
                    case 1:
                        transform.position = new Vector3(392.8083f, -42.81267f, -507.1067f);
                        transform.rotation = Quaternion.Euler(12.57057f, -44.95529f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 50;
                        break;

                    case 2:
                        transform.position = new Vector3(652.5818f, -47.41428f, -432.8924f);
                        transform.rotation = Quaternion.Euler(0f, 0f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -40;
                        _fPSController.maximumX = 50;
                        break;

                    case 3:
                        // Only this stage is lowered by 5 rather than 10: y is -76.73836 here
                        // against -71.73836 in chapter 2 stage 3.
                        transform.position = new Vector3(500.9448f, -76.73836f, -1020.74f);
                        transform.rotation = Quaternion.Euler(0f, 90f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -25;
                        _fPSController.maximumX = 40;
                        break;

                    case 4:
                        transform.position = new Vector3(716.2932f, -60.62897f, -998.8189f);
                        transform.rotation = Quaternion.Euler(0f, -48.14999f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -60;
                        _fPSController.maximumX = 60;
                        break;

                    case 5:
                        transform.position = new Vector3(611.7293f, -61.39162f, -875.5753f);
                        transform.rotation = Quaternion.Euler(0f, 0f, 0);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 30;
                        break;

                    case 6:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 7:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 8:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 9:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 10:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 11:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 12:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 13:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 14:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;

                    case 15:
                        transform.position = new Vector3(759.7657f, -59.86667f, -596.4976f);
                        transform.rotation = Quaternion.Euler(0.2638245f, -124.4154f, -2.253052f);
                        _fPSController = this.gameObject.GetComponent<FPSController>();
                        _fPSController.minimumX = -55;
                        _fPSController.maximumX = 50;
                        break;
                }
                break;
        }
        // Runs after the switch, so the enemies start only after this object's pose and limits are
        // set, and it runs even when the chapter or stage matched no case.
        SetEnemiesPosition();
        // FindGameObjectWithTag returns null when no active object carries the tag, so an object
        // tagged MissionProps must exist before this call. The check below covers only a
        // DestroyUsedItems component missing from that object.
        _destroyUsedItems = GameObject.FindGameObjectWithTag("MissionProps").GetComponent<DestroyUsedItems>();
        if (_destroyUsedItems != null)
        {
            // Runs within the same call right after the enemy loop, while each enemy is still in
            // its 2.5 second wait.
            _destroyUsedItems.UnusedItemsdestroyer();
        }
       
    }
  

    /// <summary>
    /// Moves no enemy itself. For each active object tagged Enemies that carries a
    /// TerroistAnimController, it calls PlayTerrositAnim. That call finds the object tagged Player,
    /// switches on the enemy's per-frame LookAt toward it and starts a coroutine that waits 2.5
    /// seconds before scheduling the first shooting round.
    /// </summary>
    void SetEnemiesPosition()
    {
        // FindGameObjectsWithTag returns an empty array rather than null when nothing has the tag,
        // so with no enemies the loop does nothing.
        GameObject[] _gameObjs = GameObject.FindGameObjectsWithTag("Enemies");
        foreach (GameObject _gameobj in _gameObjs)
        {
            // Only enemies active in the hierarchy are started.
            if (_gameobj.activeInHierarchy)
            {
                // One lookup per enemy; the result overwrites the field each time.
                _terroistAnimController = _gameobj.GetComponent<TerroistAnimController>();
                // Tagged objects without the controller are skipped instead of stopping the loop.
                if (_terroistAnimController != null)
                {
                    // The firing rounds use the animator and difficulty factor that the enemy's
                    // own Start sets. The first round is scheduled only after the 2.5 second wait,
                    // and each later round is rescheduled by the enemy itself.
                    _terroistAnimController.PlayTerrositAnim();
                }
            }
        }
    }
}
