/*
 * Fades a fire's sprites with its Health, which other code lowers through the property, and puts
 * the fire out once. When Health drops below 25, it adds one to the minigame's Score, stops the
 * camera's vibration, turns off its collider and sets Health to 0.
 */
using UnityEngine;

public class FiresScript : MonoBehaviour
{
    private FireFighterMinigameScript manager;

    public GameObject WaterSplash;
    public Animator[] Fire = new Animator[3];

    private float health = 100;
    private bool isExtinguish;
    private bool isCollideWithWater;

    public float Health
    {
        get { return health; }
        set { health = value; }
    }
    public bool IsExtinguish
    {
        get { return isExtinguish; }
        set { isExtinguish = value; }
    }
    public bool IsCollideWithWater
    {
        get { return isCollideWithWater; }
        set { isCollideWithWater = value; }
    }

	// Use this for initialization
	void Start ()
    {
        manager = GameObject.FindGameObjectWithTag("FireFighterMinigameManager").GetComponent<FireFighterMinigameScript>();
        WaterSplash.SetActive(false);
        for(int i=0; i<Fire.Length; i++)
        {
            // Each flame gets its own idle clip: Fire[0] plays "Idle1" and Fire[2] plays "Idle3".
            Fire[i].SetTrigger("Idle" + (i+1));
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if(health < 25 && !isExtinguish)
        {
            isExtinguish = true;
            
            manager.Score++;
            
            Camera.main.GetComponent<Animator>().ResetTrigger("Vibrate");
            Camera.main.GetComponent<Animator>().SetTrigger("NotVibrate");
            GetComponent<Collider2D>().enabled = false;
            health = 0;
            isCollideWithWater = false;
        }

        // At exactly 25, the fire is not put out above and the splash is hidden here.
        if(isCollideWithWater && health > 25)
        {
            WaterSplash.SetActive(true);
        }
        else
        {
            WaterSplash.SetActive(false);
        }

        for (int i = 0; i < Fire.Length; i++)
        {
            Color temp = Fire[i].GetComponent<SpriteRenderer>().color;
            // Alpha follows health: 60 gives 0.6, and 0 after the fire is put out makes the flames
            // invisible.
            temp.a = health / 100;
            Fire[i].GetComponent<SpriteRenderer>().color = temp;
        }
	}
}
