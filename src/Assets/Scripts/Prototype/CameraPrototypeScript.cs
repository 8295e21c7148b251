/*
 * Routes screen touches to scene objects and keeps the camera near the current player. On the
 * frame after Start, a coroutine picks the first active BlockManager among a fixed list of tags
 * and then sets isRun, which gates the other methods. Each frame, every touch is raycast into the
 * scene, and the hit object gets an OnTouchDown, OnTouchStay or OnTouchUp message carrying the hit
 * point. Each physics step, the camera's x is pulled to within 0.1 of the manager's current player
 * and then clamped to the MinDistance to MaxDistance range.
 */
using System.Collections;
using UnityEngine;

public class CameraPrototypeScript : MonoBehaviour {

    private BlockManager manager;

    public float MinDistance;
    public float MaxDistance;

    bool isRun = false;

    void Start()
    {
        StartCoroutine(WaitForStart());
    }

    /// <summary>
    /// Tags are checked in a fixed order and the first one whose BlockManager has IsActive wins. If
    /// several are active, later tags are ignored; if none is, manager stays null.
    /// </summary>
    private IEnumerator WaitForStart()
    {
        // Defers the lookup by one frame, so it runs later than this object's Start call.
        yield return null;

        if (GameObject.FindGameObjectWithTag("BlockAObj") && GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockAObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockBObj") && GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockBObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockCObj") && GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockCObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("BlockDObj") && GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("BlockDObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("ApartementObj") && GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("ApartementObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("SchoolHallObj") && GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("SchoolHallObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("ClassroomObj") && GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("ClassroomObj").GetComponent<BlockManager>();
        }
        else if (GameObject.FindGameObjectWithTag("DormitoryObj") && GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>().IsActive)
        {
            manager = GameObject.FindGameObjectWithTag("DormitoryObj").GetComponent<BlockManager>();
        }

        // Set even when no manager was found, so touch routing still starts; FixedUpdate also
        // checks manager before using it.
        isRun = true;
    }

    void Update()
    {
        // Until the coroutine has finished, touches are ignored.
        if (isRun && Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                // Only objects with colliders can be hit, and only the nearest hit receives the
                // message.
                RaycastHit hit; if (Physics.Raycast(ray, out hit))
                {
                    GameObject recipient = hit.transform.gameObject;

                    if (touch.phase == TouchPhase.Began)
                    {
                        recipient.SendMessage("OnTouchDown", hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                    if (touch.phase == TouchPhase.Ended)
                    {
                        recipient.SendMessage("OnTouchUp", hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                    // A held finger sends OnTouchStay every frame, which is how held buttons
                    // repeat their action; Canceled touches send nothing.
                    if (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
                    {
                        recipient.SendMessage("OnTouchStay", hit.point, SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Example: player at x=5 and camera at x=5.3 gives a difference of 0.3, above 0.1, so the
    /// camera moves to 5.1. With MaxDistance=4 it is then clamped to 4.
    /// </summary>
    void FixedUpdate()
    {
        // Minimum and max distance
        if (isRun && manager)
        {
            if (transform.position.x - manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().transform.position.x > 0.1f)
            {
                transform.position = new Vector3(manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().transform.position.x + 0.1f, transform.position.y, transform.position.z);
            }

            if (transform.position.x - manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().transform.position.x < -0.1f)
            {
                transform.position = new Vector3(manager.CurrPlayer.GetComponent<PlayerPrototypeScript>().transform.position.x - 0.1f, transform.position.y, transform.position.z);
            }

            // Runs after the follow step, so the bounds take priority over staying within 0.1 of
            // the player.
            if (transform.position.x < MinDistance)
            {
                transform.position = new Vector3(MinDistance, transform.position.y, transform.position.z);
            }
            else if (transform.position.x > MaxDistance)
            {
                transform.position = new Vector3(MaxDistance, transform.position.y, transform.position.z);
            }
        }
    }
}
