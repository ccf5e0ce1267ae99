/*
 * Handles bullet hits on an animal's body and, in scene 0, its flight once the shared alert flag
 * is raised. A hit passes 100 damage, a push along the bullet's heading scaled by 50 to 149, and a
 * random 0 or 1 to the root object's Status, then plays audio and defers to the base class. The
 * static killed count and saved CurrentScore are shared by every instance.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter{
    public bool isGameEnded;
    public Texture2D transparentBG;
    public Texture2D texNextWavePoint;
    public Texture2D texFinalWavePoint;
    public Texture2D GameOverBG;
    public GUISkin guiSkin;
    public GameObject ranAwayPoint1;
    public GameObject ranAwayPoint2;
    public static int total = 0;
    public static int killed = 0;
    private int scene_no;
    public bool startRunningAway = true;
    public int randRunAwayPoint = 1;
    void Start() {
        // The flag is static, so each instance's Start clears it, including an alert already
        // raised.
        AS_Bullet.stagAlerted = false;
		startRunningAway = true;
		scene_no = PlayerPrefs.GetInt("Scene_no");
		// Integer Random.Range excludes its upper bound, giving 1 or 2.
		randRunAwayPoint = Random.Range(1,3);
    }

    void Update() {
		if(scene_no == 0)
		{
			if(AS_Bullet.stagAlerted == true && startRunningAway == true)
			{
				if(GetComponent<iMove>())GetComponent<iMove>().Stop();
				GetComponent<Animation>().Play("run");
				if(randRunAwayPoint == 1)
				{
					transform.LookAt(ranAwayPoint1.transform);
					transform.position = Vector3.MoveTowards(transform.position,ranAwayPoint1.transform.position, Time.deltaTime * 3);
					// MoveTowards never overshoots, so the point is reached and the target flips,
					// making the animal run back and forth.
					if(transform.position == ranAwayPoint1.transform.position)
					{
						randRunAwayPoint = 2;
					}
				}
				else
				{
					transform.LookAt(ranAwayPoint2.transform);
					transform.position = Vector3.MoveTowards(transform.position,ranAwayPoint2.transform.position, Time.deltaTime * 3);
					if(transform.position == ranAwayPoint2.transform.position)
					{
						randRunAwayPoint = 1;
					}
				}
			}
		}
    }

    public override void OnHit(RaycastHit hit, AS_Bullet bullet)
    {
        if (RootObject.GetComponent<Status>())
        {
            RootObject.GetComponent<Status>().ApplyDamage(100, 
                bullet.transform.forward * Random.Range(50, 150), Random.Range(0, 2));
        }
   
        AddAudio(hit.point);
        base.OnHit(hit, bullet);
    }

    public void WaitnIncrementScore()
    {
		if(this.scene_no == 0)
		{
        	killed++;
        	PlayerPrefs.SetInt("CurrentScore", PlayerPrefs.GetInt("CurrentScore") + 5);
        	PlayerPrefs.Save();
        	GetComponent<AudioSource>().Play();
		}
    }

    void cancel_nextwave()
    {
        
    }

    public void OnGUI()
    {
        GUI.skin = guiSkin;
    }

    void StopRunningAway()
    {
        GameGUI.isNewWave = false;
    }
}
