/*
 * Starts Animator trigger "Idle" plus ID + 1, so ID 0 plays "Idle1".
 */
using UnityEngine;

public class SmokeScript : MonoBehaviour
{
    public int ID;

    void Start()
    {
        GetComponent<Animator>().SetTrigger("Idle"+(ID+1));
    }
}
