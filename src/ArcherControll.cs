/*
 * Drives the player archer's Animator Action parameter from the aim and walking flags and the
 * spawner's arrow-thrown flag. It also tells the camera object to switch between aim and walk
 * views. FollowEffect runs a four-second slow-motion shot through a second camera. Trigger contact
 * with objects tagged head or Arm ends play for the archer, and a head contact also makes the
 * shared controller stop animations and start its ragdoll.
 */
using System.Collections;
using UnityEngine;

public class ArcherControll : MonoBehaviour
{
    public Animator anim;
    public bool mouseAim = false;
    public bool walking = false;
    public bool aim_Mode = false; //true for aim false for walking

    public SpawnScript spawn;
    public GameObject cam;
    public GameObject cam_follow;
    public bool Follow_;
    public int playerPower;

    public GameObject BloodParticleObj;
    public GameControllerAnimal Controller;
    public MouseLook mosusePosi;
    GameObject controler;
    bool gameOver = false;

    int SoundVal;

    void Start()
    {
        playerPower = 20;
        controler = GameObject.FindGameObjectWithTag("Controller");
        Controller = controler.GetComponent<GameControllerAnimal>();
    }

    public void rotationYSame()
    {
        mosusePosi.rotationLocal(transform.localEulerAngles.y);
    }

    void ThrowArrow()
    {
        spawn.Throw_Arrow();
    }
    // Update is called once per frame

    void Update()
    {
        if (!gameOver)
        {
            // Leaving the AimLoop state clears the thrown flag, so Action 3 is requested only
            // while the shot plays from that state.
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("Base Layer.AimLoop"))
            {
                spawn.isArrowThrown = false;
            }
            if (spawn.isArrowThrown)
            {
                anim.SetInteger("Action", 3);
            }
            else
            {
                if (aim_Mode)
                {
                    if(anim.GetInteger("Action")!=1)
					{
						anim.SetInteger("Action", 1);
					}


                    }
            }
            // Entering aim mode sends SetCamAim once, and walking leaves it with SetCamWalk. The
            // walking check runs last, so walking overrides aim's Action 1 in the same frame.
            // Action 0 is set only when the archer is neither aiming nor walking.
            if (mouseAim)
            {
                if (!aim_Mode)
                {
                    aim_Mode = true;
                    cam.SendMessage("SetCamAim");
                }
            }
            if (walking)
            {
                //Is Walking here
                if (aim_Mode)
                {
                    aim_Mode = false;
                    cam.SendMessage("SetCamWalk");
                }
                anim.SetInteger("Action", 2);
            }
            else
            {
                if (!aim_Mode)
                {
                    anim.SetInteger("Action", 0);
                }
            }
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so at scale 0.8 the four seconds last five real seconds.
    /// Animal_AI freezes its animators while the scale is exactly 0.8.
    /// </summary>
    IEnumerator FollowCam()
    {
        Follow_ = true;
        cam_follow.camera.enabled = true;
        cam.camera.enabled = false;
        Time.timeScale = 0.8f;
        yield return new WaitForSeconds(4.0f);
        Time.timeScale = 1.0f;
        cam_follow.camera.enabled = false;
        cam.camera.enabled = true;
        Follow_ = false;
    }

    public void FollowEffect()
    {
        StartCoroutine(FollowCam());
    }

    void OnTriggerEnter(Collider obj)
    {
        // A head contact runs even after an Arm hit. It disables the CharacterController and hands
        // this transform to the death camera.
        if (obj.gameObject.tag.Equals("head"))
        {
            gameOver = true;
            Instantiate(BloodParticleObj, new Vector3(transform.position.x, transform.position.y + 1.2f, transform.position.z - 0.8f), Quaternion.identity);
            anim.SetInteger("Action", 5);
            GetComponent<CharacterController>().enabled = false;
            aim_Mode = false;
            cam.SendMessage("SetDeathCam", transform);
            Controller.stopanim();
            Controller.ragdoll();
        }
        if (obj.gameObject.tag.Equals("Arm"))
        {
            // playerPower starts at 20, so an Arm contact leaves 19 and also ends play.
            if (!gameOver)
            {
                playerPower--;
                gameOver = true;
                Instantiate(BloodParticleObj, new Vector3(transform.position.x, transform.position.y + 1.2f, transform.position.z - 0.8f), Quaternion.identity);
                aim_Mode = false;
                anim.SetInteger("Action", 5);
            }
        }
    }
}
